// The host's part, which Unity's scene would do: builds the game's objects in code, with the
// inspector's values and the buttons' onClick, and runs frames.
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Common.UIPackage.MainMenu;
using Assets.SimpleAndroidNotifications;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class Scene
{
    public static void Build()
    {
        Host.Reset();
        Application.version = "1.0.0";
        var game = new GameObject("Game");
        // The root stays inactive until the end of Build, so the components' Awake and Start wait
        // until every field is wired; Linker.Link and MenuManager.Instance are set only when the
        // root is switched on at the bottom.
        game.SetActive(false);
        var root = game.transform;

        var link = Add<Linker>("Linker", root);
        link.GameMg = Add<GameManager>("GameManager", root);
        link.GameMg.TutPassed = true;
        link.Server = Add<ServerManager>("Server", root);
        link.Network = Add<NetworkManager>("Network", root);
        link.Message = Add<MessageManager>("Messages", root);
        link.InviteMg = Add<InvitionManager>("Invite", root);
        link.InviteMg.SharePic = new Texture2D(512, 512);
        link.DialogBox = Add<DialogBox>("DialogBox", root);
        link.ChallengeLevelMg = Add<ChallengeLevelManager>("ChallengeLevel", root);
        // CurStepId starts at 0, so CurStepInfo is the first step added below, with base word
        // length 3, which ChallengeManager.Points maps to 10 points.
        link.ChallengeLevelMg.CurManager = new ChallengeManager { TodayChallange = new DailyChallengeClass() };
        foreach (var baseLength in new[] { 3, 4, 3 })
            link.ChallengeLevelMg.CurManager.TodayChallange.stps.Add(new DCStepInfoClass { BaseWordLength = baseLength });
        link.LoadPanel = Add<LoadPanel>("LoadPanel", root);
        // LoadPanel's Show and Hide switch this object, so LoadingText is listed by Texts only
        // while the panel is shown.
        link.LoadPanel.gameObject.SetActive(false);
        Label("LoadingText", link.LoadPanel.transform, "در حال بارگذاری");

        var menus = Add<MenuManager>("Menus", root);
        BuildMenus(link, menus);
        BuildSpecialOffer(link, root);
        var notifications = Add<NotificationHelper>("Notifications", root);
        notifications.ThreeDays = new[] { new MessageStruct { Title = "آمیرزا", Message = "کلمه‌ها منتظرت هستند" } };
        notifications.OneWeek = new[] { new MessageStruct { Title = "آمیرزا", Message = "یک هفته است بازی نکرده‌ای" } };
        notifications.OneMonth = new[] { new MessageStruct { Title = "آمیرزا", Message = "دلمان برایت تنگ شده" } };
        BuildVideos(link, root);
        BuildBanners(link, root);
        BuildDCHelp(root);

        Btn("InviteMenuBtn", root, InvitionMenu.Show);
        Btn("InviteBtn", root, () => Linker.Link.InviteMg.StartInviteByStep("MainMenu", () => Debug.Log("Invite flow done")));
        game.SetActive(true);
    }

    static void BuildMenus(Linker link, MenuManager menus)
    {
        // The menus are built as prefabs with no parent, outside the scene;
        // MenuManager.CreateInstance picks the prefab of the asked type from MenuPrefabs and
        // instantiates it under the manager.
        var invition = Prefab<InvitionMenu>("InvitionMenu");
        Label("InvitionText", invition.transform, "دوستانت را به بازی دعوت کن");
        Btn("InviteMenuClose", invition.transform, link.InviteMg.CloseMenu);
        menus.MenuPrefabs.Add(invition);

        var inviteByStep = Prefab<InviteByStepMenu>("InviteByStepMenu");
        Label("InviteByStepText", inviteByStep.transform, "دوستانت را دعوت کن و سکه بگیر");
        Btn("InviteShare", inviteByStep.transform, inviteByStep.OnOkClick);
        Btn("InviteCancel", inviteByStep.transform, inviteByStep.OnCancelClick);
        menus.MenuPrefabs.Add(inviteByStep);

        var message = Prefab<MessageMenu>("MessageMenu");
        message.MessageLabel = Label("MessageText", message.transform, "");
        message.OkBtn = Btn("MessageOk", message.transform, message.OnOkClick).gameObject;
        // Retry is wired to OnOkClick, so for a NoInternet dialog retry answers true, like OK in a
        // Message dialog.
        message.RetryBtn = Btn("MessageRetry", message.transform, message.OnOkClick).gameObject;
        message.CancelBtn = Btn("MessageCancel", message.transform, message.OnCancelClick).gameObject;
        menus.MenuPrefabs.Add(message);

        // BannerMenu is placed in the scene instead of in MenuPrefabs; its own Awake sets its
        // Instance and then hides it until a native banner is shown.
        var banner = Add<BannerMenu>("BannerMenu", menus.transform);
        banner.Banner = Add<RawImage>("BannerMenuImage", banner.transform);
        banner.Icon = Add<RawImage>("BannerMenuIcon", banner.transform);
        banner.Title = Label("BannerMenuTitle", banner.transform, "");
        banner.Description = Label("BannerMenuDesc", banner.transform, "");
        // The call-to-action label is a child of the BannerMenuAd button, so the button and its
        // text share one object tree.
        banner.BtnLabel = Label("BannerMenuCta", Btn("BannerMenuAd", banner.transform, banner.OnBannerClick).transform, "");
        Btn("BannerMenuClose", banner.transform, banner.OnCloseClick);
    }

    static void BuildSpecialOffer(Linker link, Transform root)
    {
        var offer = Add<SpecialOfferManager>("SpecialOffer", root);
        offer.Timer = offer.gameObject.AddComponent<TimerHandler>();
        // 2 hours, 5 minutes and 9 seconds: 7200 + 300 + 9 = 7509 seconds.
        offer.OfferSeconds = 2 * 3600 + 5 * 60 + 9;
        offer.Message = "پیشنهاد ویژه: سکه با نصف قیمت";
        // One timer label for each of the two modes, added to the offer's Labels and hidden at the
        // start.
        foreach (var mode in new[] { TimerMode.ThreePart, TimerMode.SpecialOfferMenu })
        {
            var label = Add<TimerLabelHandler>("Offer" + mode, root);
            label.TimerLabel = label.gameObject.AddComponent<Text>();
            label.Mode = mode;
            label.gameObject.SetActive(false);
            offer.Labels.Add(label);
        }
        link.SpecialOfferHandler = offer;
    }

    static void BuildVideos(Linker link, Transform root)
    {
        var videos = Add<VideoAdsManager>("Videos", root);
        videos.ActiveText = "دیدن ویدیو و دریافت سکه";
        // Both ad handlers sit on the Videos object; the Tapsell handler's gift reward is 20 coins
        // and its end-of-level reward 40.
        videos.TapsellHandler = videos.gameObject.AddComponent<TapsellManager>();
        videos.TapsellHandler.GiftCoinCount = 20;
        videos.TapsellHandler.EndLevelCoinCount = 40;
        videos.TaplighHandler = videos.gameObject.AddComponent<TaplighManager>();
        link.VideoAdsHandler = videos;

        var endLevel = Panel("EndLevel", root);

        // Only the daily video button is visible at the start; the end-of-level button is inside
        // the hidden EndLevel panel, and the gift button is the only one given a timer label.
        videos.Buttons.Add(VideoBtn("DailyVideo", root, AdsTypeEnum.DailyReward, true, false));
        videos.Buttons.Add(VideoBtn("EndLevelVideo", endLevel.transform, AdsTypeEnum.EndOfLevel, false, false));
        videos.Buttons.Add(VideoBtn("GiftVideo", root, AdsTypeEnum.GiftMenu, false, true));
    }

    static VideoAdsBtnHandler VideoBtn(string name, Transform parent, AdsTypeEnum type, bool shown, bool timer)
    {
        var handler = Add<VideoAdsBtnHandler>(name + "Btn", parent);
        handler.VideoAdsBt = handler.gameObject.AddComponent<Button>();
        // Click looks for a Button first, so clicking "DailyVideoBtn" calls OnVideoAdClick through
        // this listener.
        handler.VideoAdsBt.onClick.AddListener(handler.OnVideoAdClick);
        handler.BtnLabel = Label(name + "Label", handler.transform, "دیدن ویدیو");
        handler.AdsType = type;
        handler.ShowLoading = true;
        if (timer)
        {
            handler.TimerLabel = Label(name + "Timer", handler.transform, "");
            handler.TimerLabel.gameObject.SetActive(false);
        }
        // shown sets whether the button is active from the start; an inactive button cannot be
        // found by Click.
        handler.gameObject.SetActive(shown);
        return handler;
    }

    static void BuildBanners(Linker link, Transform root)
    {
        var banners = Add<TapsellBannerManager>("Banners", root);
        link.TapsellBannerHandler = banners;

        // Panel names its objects from "GiftMenu": the GiftMenuPanel, the GiftMenuBtn that opens
        // it and the GiftMenuClose inside it. The handler itself is named GiftMenu and is a child
        // of the panel.
        var giftMenu = Panel("GiftMenu", root);
        var gift = Add<NativeBannerHandler>("GiftMenu", giftMenu.transform);
        gift.Name = AdsTypeEnum.GiftMenu;
        gift.Banner = Add<RawImage>("GiftBanner", gift.transform);
        gift.Icon = Add<RawImage>("GiftIcon", gift.transform);
        gift.Background = Add<Image>("GiftBackground", gift.transform);
        gift.Title = Label("GiftTitle", gift.transform, "");
        gift.Description = Label("GiftDesc", gift.transform, "");
        gift.Btn = Btn("GiftAdBtn", gift.transform, gift.OnBannerClick).gameObject;
        gift.BtnLabel = Label("GiftAdLabel", gift.Btn.transform, "");
        banners.Stages.Add(gift);

        // MapMenu and InLevel are interval stages: each gets a TimerHandler and a hidden button on
        // the root, named for example MapMenuAdBtn with its icon MapMenuAdIcon, whose click goes
        // to OnIntervalBtnClick.
        foreach (var stage in new[] { AdsTypeEnum.MapMenu, AdsTypeEnum.InLevel })
        {
            var interval = Add<NativeBannerHandler>(stage.ToString(), root);
            interval.Name = stage;
            interval.IntervalTimer = interval.gameObject.AddComponent<TimerHandler>();
            interval.IntervalBtn = Add<BannerBtnAnimation>(stage + "AdBtn", root);
            interval.IntervalBtn.Icon = Add<RawImage>(stage + "AdIcon", interval.IntervalBtn.transform);
            interval.IntervalBtn.gameObject.AddComponent<Button>().onClick.AddListener(interval.OnIntervalBtnClick);
            interval.IntervalBtn.gameObject.SetActive(false);
            banners.Stages.Add(interval);
        }

        // The billboard stage gets no UI parts of its own; it is only added to the banner
        // manager's stages.
        var billboard = Add<NativeBannerHandler>("Billboard", root);
        billboard.Name = AdsTypeEnum.Billboard;
        banners.Stages.Add(billboard);
    }

    static void BuildDCHelp(Transform root)
    {
        var help = Add<DCStartingHelp>("DCHelp", root);
        help.Desc = Label("DCDesc", help.transform, "");
        // The tile is a prefab template that is never put in the scene.
        help.Tile = new GameObject("Tile") { isPrefab = true };
        // Four lines, each with a points label and a tile grid, both parented under that line's
        // DCLine object.
        help.Lines = new DCStartingHelp.LineStruct[4];
        for (int i = 0; i < help.Lines.Length; i++)
        {
            var line = new GameObject("DCLine" + i);
            line.transform.SetParent(help.transform);
            help.Lines[i].PointLabel = Label("DCPoints" + i, line.transform, "");
            help.Lines[i].TileGrid = new GameObject("DCTiles" + i).transform;
            help.Lines[i].TileGrid.SetParent(line.transform);
        }
        help.gameObject.SetActive(false);
    }

    /// <summary>A hidden panel, with a button that opens it and one in it that closes it.</summary>
    static GameObject Panel(string name, Transform root)
    {
        // The panel sits under the given root and starts hidden; its opener button is placed on
        // the root, so it stays visible while the panel is hidden.
        var panel = new GameObject(name + "Panel");
        panel.transform.SetParent(root);
        panel.SetActive(false);
        Btn(name + "Btn", root, () => panel.SetActive(true));
        Btn(name + "Close", panel.transform, () => panel.SetActive(false));
        return panel;
    }

    static T Add<T>(string name, Transform parent) where T : Component, new()
    {
        // The object is parented before the component is added, so a component added under the
        // inactive game root also starts inactive.
        var go = new GameObject(name);
        go.transform.SetParent(parent);
        return go.AddComponent<T>();
    }

    static T Prefab<T>(string name) where T : Component, new()
    {
        return new GameObject(name) { isPrefab = true }.AddComponent<T>();
    }

    static Text Label(string name, Transform parent, string text)
    {
        var label = Add<Text>(name, parent);
        label.text = text;
        return label;
    }

    static Button Btn(string name, Transform parent, UnityAction onClick)
    {
        var button = Add<Button>(name, parent);
        button.onClick.AddListener(onClick);
        return button;
    }

    /// <summary>Runs frames until no request or SDK answer is pending, and the tweens are done.</summary>
    public static void Settle()
    {
        var watch = System.Diagnostics.Stopwatch.StartNew();
        // Settling ends after five frames in a row without Host.Busy, or after 30 seconds of
        // wall-clock time. For example, a busy frame after two quiet ones resets the count, and
        // five more quiet frames are then needed.
        for (int quiet = 0; quiet < 5 && watch.Elapsed.TotalSeconds < 30; )
        {
            // While the host is waiting, no frame runs and the quiet count is kept; the loop
            // sleeps a millisecond and checks again.
            if (Host.Waiting)
            {
                System.Threading.Thread.Sleep(1);
                continue;
            }
            quiet = Host.Busy ? 0 : quiet + 1;
            Host.Frame();
        }
    }

    public static void Wait(float seconds)
    {
        // Frames run in FrameTime steps until the given seconds have passed; with FrameTime 0.25,
        // a 1-second wait runs 4 frames (at 0, 0.25, 0.5 and 0.75). Then Settle finishes any
        // pending work.
        for (float time = 0; time < seconds; time += Host.FrameTime)
            Host.Frame();
        Settle();
    }

    /// <summary>A click on the named object's button or pointer click handler, if it is on screen.</summary>
    public static bool Click(string name)
    {
        // GameObject.Find only finds active objects, so anything in a hidden panel or menu cannot
        // be clicked.
        var target = GameObject.Find(name);
        var button = target == null ? null : target.GetComponent<Button>();
        var pointer = target == null ? null : target.GetComponent<UnityEngine.EventSystems.IPointerClickHandler>();
        // An enabled, interactable Button wins. Otherwise a pointer click handler on the same
        // object is used. An object with neither, or with only a disabled button, returns false
        // and runs no frames.
        if (button != null && button.enabled && button.interactable)
            button.onClick.Invoke();
        else if (pointer != null)
            pointer.OnPointerClick(new UnityEngine.EventSystems.PointerEventData());
        else
            return false;
        Settle();
        return true;
    }

    /// <summary>The texts on screen, one "name: text" a line.</summary>
    public static List<string> Texts()
    {
        // FindObjectsOfType skips inactive objects, and blank or disabled texts are filtered out,
        // so only visible texts with something to show are printed.
        return Object.FindObjectsOfType<Text>().Where(t => t.enabled && t.text.Trim() != "").Select(t => t.name + ": " + t.text).ToList();
    }
}

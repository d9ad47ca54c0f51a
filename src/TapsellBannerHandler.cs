using System;
using Tapsell;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GameAnalyticsSDK;
using ArabicSupport;

public class NativeBannerHandler : MonoBehaviour
{
    public AdsTypeEnum Name;
    public RawImage Banner;
    public RawImage Icon;
    public Image Background;
    public Text Description;
    public Text Title;
    public GameObject Btn;
    public Text BtnLabel;
    
    public BannerBtnAnimation IntervalBtn;
    public TimerHandler IntervalTimer;
    
    [HideInInspector]
    public NativeBannerModeEnum Mode;
    [HideInInspector]
    public bool IsActive;
    [HideInInspector]
    public string ZoneId;
    [HideInInspector]
    public TapsellMediationNativeBannerAd Ad;
    [HideInInspector]
    public bool IsClicked;

    static private readonly int IntervalOffset = 90;

    private Image IntervalBtnIcon;
    private bool IsBannerEnable;
    static private int AdsMsgId;

    static private bool IntervalBannerIconConditionCheck
    {
        get { return Linker.Link.GameMg.TutPassed; }
    }

    private void Awake()
    {
        Active(false);
    }

    private void OnEnable()
    {
        if (Mode == NativeBannerModeEnum.StartMenu) {
            Check();
        }
    }

    private void OnDisable()
    {
        Active(false);
        IsBannerEnable = false;
    }

    private void Active(bool active)
    {
        if (Mode == NativeBannerModeEnum.Interval) return;

        if (Banner != null)
            Banner.enabled = active;
        if (Icon != null)
            Icon.enabled = active;
        if (Description != null)
            Description.enabled = active;
        if (Btn != null)
            Btn.SetActive(active);
        if (Background != null)
            Background.enabled = active;
        if (Title != null)
            Title.enabled = active;

    }

    public bool Check ()
    {
        if (!IsActive || (Name == AdsTypeEnum.InLevel && Linker.Link.ChallengeLevelMg.DcIsActive) ||
            (Mode == NativeBannerModeEnum.Interval && !IntervalBannerIconConditionCheck) ||
            (Mode == NativeBannerModeEnum.StartMenu && (Name == AdsTypeEnum.EndOfLevel || Name == AdsTypeEnum.EndOfSeason)
            && !IntervalBannerIconConditionCheck)) {
            return false;
        }

        if (IntervalBtn != null)
            IntervalBtn.Prepare(false, null);

#if UNITY_IOS
        if (Name == AdsTypeEnum.Shop)
            return false;
#endif

        IsBannerEnable = true;
        Linker.Link.TapsellBannerHandler.RequestFromNewStage(this);
        return true;
    }

    public void CheckFromMessageSystem(int id) {
        AdsMsgId = id;
        Check();
    }

    public void OnGetBannerResult(bool status, TapsellMediationNativeBannerAd ad)
    {
        if (!status) {
            if (Mode == NativeBannerModeEnum.Interval) {
                IntervalTimer.StartTimer(IntervalOffset, IntervalBannerCheck, true);
            }
            return;
        }
        
        Ad = ad;
        IsClicked = false;
        if (Mode == NativeBannerModeEnum.Interval)  {
            if (Menu<BannerMenu>.Instance.CheckAd(ad))
                IntervalBtn.Prepare(true, ad.getIcon());
            else
                IntervalTimer.StartTimer(IntervalOffset, IntervalBannerCheck, true);
        }
        else if (Mode == NativeBannerModeEnum.Billboard)
        {
            if (Menu<BannerMenu>.Instance.CheckAd(ad))
                Linker.Link.Message.AddBillboardMessage(AdsMsgId);
        }
        else
        {
            if (!IsBannerEnable)
            {
                return;
            }

            if (Icon != null)
            {
                if (ad.getIcon() == null)
                {
                    var id = !string.IsNullOrEmpty(ad.adId) ? ad.adId : "notSet";
                    GameAnalytics.NewDesignEvent(String.Format("tapsell:nativeBanner:noIcon:id_{1}:v{0}", Application.version, id));
                    return;
                }
                Icon.texture = ad.getIcon();
            }
            if (Description != null)
            {
                Description.text = ArabicFixer.Fix(ad.getDescription());
            }
            if (Title != null)
            {
                Title.text = ArabicFixer.Fix(ad.getTitle());
            }
            if (BtnLabel != null)
            {
                BtnLabel.text = ArabicFixer.Fix(ad.getCallToAction());
            }
            if (Banner != null)
            {
                var bannerImage = ad.getLandscapeBannerImage();
                if (bannerImage != null)
                {
                    Banner.texture = bannerImage;
                }
                else
                {
                    var id = !string.IsNullOrEmpty(ad.adId) ? ad.adId : "notSet";
                    GameAnalytics.NewDesignEvent(String.Format("tapsell:nativeBanner:noBanner:stg_{2}:id_{1}:v{0}", Application.version, id, name));
                    return;
                }
            }
            Active(true);
            Linker.Link.TapsellBannerHandler.OnAdsSeen(this);
        }
    }

    public void IntervalBannerCheck()
    {
        if (!Check())
            IntervalTimer.StartTimer(IntervalOffset, IntervalBannerCheck, true);
    }

    public void OnBannerClick()
    {
        if (Mode == NativeBannerModeEnum.StartMenu && Btn != null && !Btn.activeSelf)
            return;

        Linker.Link.TapsellBannerHandler.OnAdsClick(this);
        IsClicked = true;
    }

    public void OnIntervalBtnClick()
    {
        Menu<BannerMenu>.Instance.InitAndShow(this);
        Linker.Link.TapsellBannerHandler.OnAdsSeen(this);
    }

    public void OnShowBillboard() {
        Menu<BannerMenu>.Instance.Init(this);
        Linker.Link.TapsellBannerHandler.OnAdsSeen(this);
    }

    public void OnCloseBannerMenu()
    {
        if (Mode == NativeBannerModeEnum.Interval) {
            IntervalTimer.StartTimer(IntervalOffset, IntervalBannerCheck, true);
            IntervalBtn.Prepare(false, null);
        }
    }
}

public class TapsellBannerManager : MonoBehaviour
{
    public List<NativeBannerHandler> Stages = new List<NativeBannerHandler>();

    private const string TapsellKey = "YOUR_TAPSELL_KEY";
    private const string TapsellAppId = "YOUR_TAPSELL_APP_ID";
    private const string EndOfLevelZoneId = "YOUR_END_OF_LEVEL_ZONE_ID";
    private const string GiftMenuZoneId = "YOUR_GIFT_MENU_ZONE_ID";
    private const string InLevelBBZoneId = "YOUR_IN_LEVEL_ZONE_ID";
    private const string MapMenuBBZoneId = "YOUR_MAP_MENU_ZONE_ID";
    private const string EndOfSeasonZoneId = "YOUR_END_OF_SEASON_ZONE_ID";
    private const string ShopZoneId = "YOUR_SHOP_ZONE_ID";
    private const string MagicBoxBBZoneId = "YOUR_MAGIC_BOX_ZONE_ID";
    private const string BillboardBBZoneId = "YOUR_BILLBOARD_ZONE_ID";

    public void Init(AdsInfoClass adsInfo, double tehranTimeStamp)
    {
        if (adsInfo.adB == 0) return;

        Debug.Log("Banner init");

        TapsellMediation.Initialize(TapsellKey, TapsellAppId);

        for (int i = 0; i < Stages.Count; i++)
        {
            var stage = Stages[i];
            switch (stage.Name) {
            case AdsTypeEnum.EndOfLevel:
                stage.IsActive = adsInfo.stg.navbn.el.st == 1;
                stage.ZoneId = EndOfLevelZoneId;
                stage.Background.gameObject.SetActive(stage.IsActive);
                break;
            case AdsTypeEnum.GiftMenu:
                stage.IsActive = adsInfo.stg.navbn.gm.st == 1;
                stage.ZoneId = GiftMenuZoneId;
                stage.Background.gameObject.SetActive(stage.IsActive);
                break;
            case AdsTypeEnum.InLevel:
                stage.IsActive = adsInfo.stg.navbn.ba.st == 1;
                stage.Mode = NativeBannerModeEnum.Interval;
                stage.ZoneId = InLevelBBZoneId;
                break;
            case AdsTypeEnum.MapMenu:
                stage.IsActive = adsInfo.stg.navbn.ma.st == 1;
                stage.Mode = NativeBannerModeEnum.Interval;
                stage.ZoneId = MapMenuBBZoneId;
                break;
            case AdsTypeEnum.EndOfSeason:
                stage.IsActive = adsInfo.stg.navbn.es.st == 1;
                stage.ZoneId = EndOfSeasonZoneId;
                stage.Background.gameObject.SetActive(stage.IsActive);
                break;
            case AdsTypeEnum.Shop:
                stage.IsActive = adsInfo.stg.navbn.sh.st == 1;
                stage.ZoneId = ShopZoneId;
                stage.Background.gameObject.SetActive(stage.IsActive);
                break;
            case AdsTypeEnum.MagicBox:
                stage.IsActive = adsInfo.stg.navbn.mg.st == 1;
                stage.ZoneId = MagicBoxBBZoneId;
                stage.Mode = NativeBannerModeEnum.Interval;
                break;
            case AdsTypeEnum.Billboard:
                stage.IsActive = adsInfo.stg.navbn.bi.st == 1;
                stage.Mode = NativeBannerModeEnum.Billboard;
                stage.ZoneId = BillboardBBZoneId;
                break;
            }

            if (stage.Mode == NativeBannerModeEnum.Interval && stage.IsActive)
            {
                stage.IntervalBannerCheck();
            }
            else if (stage.Mode == NativeBannerModeEnum.Billboard && stage.IsActive) {
                    if (adsInfo.stg.navbn.bi.et > tehranTimeStamp)
                        stage.CheckFromMessageSystem(adsInfo.stg.navbn.bi.cnt);
                }
        }
    }

    public void OnAdsSeen(NativeBannerHandler stage)
    {
        stage.Ad.onShown();
        Linker.Link.VideoAdsHandler.AdsReport(stage.Name, AdsModeEnum.Seen,  "NativeBanner", NetworkConfig.AdsTaBSUrl);
        GameAnalytics.NewDesignEvent(String.Format("tapsell:nativeBanner:seen:stg_{1}:v{0}", Application.version, stage.Name));
    }

    public void OnAdsClick(NativeBannerHandler stage)
    {
        stage.Ad.onClicked();
        if (!stage.IsClicked)
        {
            GameAnalytics.NewDesignEvent(String.Format("tapsell:nativeBanner:clicked:stg_{1}:v{0}", Application.version, stage.Name));
            Linker.Link.VideoAdsHandler.AdsReport(stage.Name, AdsModeEnum.Click, "NativeBanner", NetworkConfig.AdsTaBCUrl);
        }
    }

    public void RequestFromNewStage(NativeBannerHandler stage)
    {
        GetNewBanner(stage.ZoneId, stage.OnGetBannerResult);
    }
    
    void GetNewBanner(string bannerZoneId, Action<bool, TapsellMediationNativeBannerAd> callback)
    {
        Debug.Log("Start getting new banner...");
        TapsellMediation.RequestNativeBannerAD(this, bannerZoneId, result => {
            Debug.Log("On Banner Callback");
            callback(true, result);
        },
        error => {
            Debug.Log("onError: " + error);
            callback(false, null);
            GameAnalytics.NewDesignEvent(String.Format("tapsell:nativeBanner:onError:err_{1}:v{0}", Application.version, error));
        },
        () =>
        {
            Debug.Log("noAdAction");
            callback(false, null);
            GameAnalytics.NewDesignEvent(String.Format("tapsell:nativeBanner:noAdAction:v{0}", Application.version));
        },
        () =>
        {
            Debug.Log("noNoNetwork");
            callback(false, null);
            GameAnalytics.NewDesignEvent(String.Format("tapsell:nativeBanner:noNoNetwork:v{0}", Application.version));
        }
        );
    }
}

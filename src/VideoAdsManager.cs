using System;
using System.Collections;
using System.Collections.Generic;
using GameAnalyticsSDK;
using UnityEngine;

/// <summary>
/// Rewarded video: routes a button's click to Tapsell or Tapligh, as the start reply names, and
/// tells the buttons through its events how the check and the show go.
/// </summary>
public class VideoAdsManager : MonoBehaviour
{
    public event Action<string> RequestAds;
    public event Action OnAdLock;
    public event Action OnUnlockAds;
    public event Action OnRejectErr;

    public string ActiveText;
    public TapsellManager TapsellHandler;
    public TaplighManager TaplighHandler;
    public List<VideoAdsBtnHandler> Buttons = new List<VideoAdsBtnHandler>();
    [HideInInspector]
    public AdsTypeEnum Stage;

    private const string TapsellZoneId = "YOUR_TAPSELL_VIDEO_ZONE_ID";
    private const string TaplighUnitId = "YOUR_TAPLIGH_VIDEO_UNIT_ID";
    private const string Tapligh = "tapligh";

    VideoAdsInfoClass Info;
    bool Checking;
    bool Showing;

    public void Init(VideoAdsInfoClass info)
    {
        Info = info;
        TaplighHandler.Init();
        foreach (var button in Buttons)
            button.Init(info.st == 1, info.lim, info.lockSec);
        Debug.Log("Video ads network: " + info.nt);
    }

    public void CheckForStartRequest(Action<bool> callBack)
    {
        Linker.Link.Network.SendStartRequest(callBack);
    }

    /// <summary>
    /// A button of this stage came up: the buttons are told whether the ads are locked.
    /// </summary>
    public void CheckVideoAd(AdsTypeEnum stage)
    {
        Stage = stage;
        var onCheck = GameManager.Profile.Gift.UnlockAdsTimestamp > ConvertToUnixTimestamp(DateTime.UtcNow) ? OnAdLock : OnUnlockAds;
        if (onCheck != null)
            onCheck();
    }

    public void OnAdsClick()
    {
        Checking = true;
        var zoneId = GetCurZoneId();
        if (RequestAds != null)
            RequestAds(zoneId);
        if (Info.nt == Tapligh)
            TaplighHandler.StartAdsCheck(zoneId);
        else
            TapsellHandler.StartAdsCheck(zoneId);
    }

    public string GetCurZoneId()
    {
        return Info.nt == Tapligh ? TaplighUnitId : TapsellZoneId;
    }

    /// <summary>
    /// True, after logging the event, when no check is under way to take the result.
    /// </summary>
    public bool IgnoreAdsCheckingResult(string eventName)
    {
        return Ignore(Checking, eventName);
    }

    /// <summary>
    /// True, after logging the event, when no show is under way to take the result.
    /// </summary>
    public bool IgnoreSeenAdsResult(string eventName)
    {
        return Ignore(Showing, eventName);
    }

    bool Ignore(bool underWay, string eventName)
    {
        if (underWay)
            return false;
        GameAnalytics.NewDesignEvent(eventName + Stage + ":v" + Application.version);
        return true;
    }

    public void OnAdsCheckingFinish()
    {
        Checking = false;
        Linker.Link.LoadPanel.Hide();
    }

    public void OnStartShow()
    {
        OnAdsCheckingFinish();
        Showing = true;
    }

    public void OnAdsShowingFinish()
    {
        Showing = false;
    }

    public void OnError(VideoAdsErrorTypeEnum error)
    {
        string text = "در حال حاضر ویدیویی برای نمایش نیست";
        if (error == VideoAdsErrorTypeEnum.NoInternet)
            text = "اتصال به اینترنت برقرار نیست";
        else if (error == VideoAdsErrorTypeEnum.NotSeenFull)
            text = "برای گرفتن جایزه ویدیو را تا آخر ببینید";
        Linker.Link.DialogBox.Show(text.faConvert(), DialogBoxTypeEnum.Message, null);
        if (OnRejectErr != null)
            OnRejectErr();
    }

    /// <summary>
    /// Grants the gift, reports the view and ends the show; after Info.lim videos the ads lock for
    /// Info.lockSec seconds.
    /// </summary>
    public void OnVideoSeen()
    {
        SoomlaAccess.SetCoin(TapsellHandler.Gift, true, true, true);
        AdsReport(Stage, AdsModeEnum.Seen, "Video", NetworkConfig.AdsVSUrl);
        OnAdsShowingFinish();
        var gift = GameManager.Profile.Gift;
        var onSeen = OnUnlockAds;
        if (++gift.SeenAdsCount >= Info.lim)
        {
            gift.SeenAdsCount = 0;
            gift.UnlockAdsTimestamp = ConvertToUnixTimestamp(DateTime.UtcNow) + Info.lockSec;
            onSeen = OnAdLock;
        }
        if (onSeen != null)
            onSeen();
    }

    public void AdsReport(AdsTypeEnum stage, AdsModeEnum mode, string adsType, string url)
    {
        Linker.Link.Server.PhpRequest<string>(url, 20, (result, status, httpError) =>
        {
            if (!status)
                Debug.Log("Ads report failed: " + url);
        }, true, new string[] { "stg", "md", "tp" }, new string[] { stage.ToString(), mode.ToString(), adsType }, true);
    }

    public static double ConvertToUnixTimestamp(DateTime date)
    {
        return (date - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
    }
}

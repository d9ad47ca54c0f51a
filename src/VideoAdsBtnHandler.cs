/*
 * Drives one video-ad button: while enabled it listens to VideoAdsHandler events and switches its
 * label and clickability to match. A lock shows a countdown to the profile's unlock timestamp, or
 * hides the button if there is no timer label, and the countdown unlocks the button again when it
 * runs out.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using Newtonsoft.Json;

public class VideoAdsBtnHandler : MonoBehaviour
{
    public Button VideoAdsBt;
    public Text BtnLabel;
    public Text TimerLabel;
    public AdsTypeEnum AdsType;
    public bool ShowLoading;

    [HideInInspector]
    public bool IsActive;
    [HideInInspector]
    public int AdsLimition;
    [HideInInspector]
    public int TimeOffset;

    bool AdVideoTimer;
    double SecondsLeft;
    double FinishTimestamp;

    void OnEnable()
    {
        Linker.Link.VideoAdsHandler.RequestAds += OnRequestAds;
        Linker.Link.VideoAdsHandler.OnAdLock += OnAdLock;
        Linker.Link.VideoAdsHandler.OnUnlockAds += OnUnlockAds;
        Linker.Link.VideoAdsHandler.OnRejectErr += OnRejectErr;
        // Each enable asks for a fresh ad check, but only when IsActive is set.
        Check();
    }

    void OnDisable()
    {
        // Unsubscribing mirrors OnEnable so a disabled button no longer reacts to handler events.
        Linker.Link.VideoAdsHandler.RequestAds -= OnRequestAds;
        Linker.Link.VideoAdsHandler.OnAdLock -= OnAdLock;
        Linker.Link.VideoAdsHandler.OnUnlockAds -= OnUnlockAds;
        Linker.Link.VideoAdsHandler.OnRejectErr -= OnRejectErr;
    }

    public void Init(bool isActive, int limit, int timeOffset)
    {
        IsActive = isActive;
        VideoAdsBt.gameObject.SetActive(isActive);
        AdsLimition = limit;
        TimeOffset = timeOffset;
        // Turning the component off also stops OnEnable from subscribing later, so an inactive
        // button gets no events.
        enabled = isActive;
    }

    public void Check()
    {
        if (IsActive)
            Linker.Link.VideoAdsHandler.CheckVideoAd(AdsType);
    }

    private void OnRequestAds(string zoneId)
    {
        // The button is made non-interactable while the check runs.
        PrepareAdBtn(Fa.faConvert("در حال بررسی ویدیو"), true);
        if (ShowLoading)
            Linker.Link.LoadPanel.Show();
    }

    void PrepareAdBtn(string labelText, bool disableBtn)
    {
        BtnLabel.text = labelText;
        VideoAdsBt.interactable = !disableBtn;
    }

    private void OnAdLock()
    {
        PrepareAdBtn(Fa.faConvert("نمایش ویدیو"), true);
        if (TimerLabel != null)
        {
            TimerLabel.gameObject.SetActive(true);
            FinishTimestamp = GameManager.Profile.Gift.UnlockAdsTimestamp;
            // Seconds remaining are counted from the profile's unlock time minus the current UTC
            // Unix time.
            SecondsLeft = FinishTimestamp - VideoAdsManager.ConvertToUnixTimestamp(System.DateTime.UtcNow);
            AdVideoTimer = true;
        } else if (AdsType != AdsTypeEnum.DailyReward)
        {
            // DailyReward buttons without a timer label stay visible but locked.
            VideoAdsBt.gameObject.SetActive(false);
        }
    }

    public void OnUnlockAds()
    {
        if (TimerLabel != null)
        {
            TimerLabel.gameObject.SetActive(false);
            AdVideoTimer = false;
        }
        else if (AdsType != AdsTypeEnum.DailyReward)
        {
            VideoAdsBt.gameObject.SetActive(true);
        }

        PrepareAdBtn(Fa.faConvert(Linker.Link.VideoAdsHandler.ActiveText), false);
    }

    private void OnRejectErr()
    {
        PrepareAdBtn(Fa.faConvert(Linker.Link.VideoAdsHandler.ActiveText), false);
    }
    
    void Update()
    {
        if (AdVideoTimer)
        {
            // The countdown stops once one second or less is left, then unlocks.
            if (SecondsLeft > 1)
            {
                SecondsLeft -= Time.deltaTime;
                TimerLabel.text = GetClockStruct();
            }
            else
            {
                OnUnlockAds();
            }
        }
    }

    string GetClockStruct()
    {
        int totalSecond = (int)SecondsLeft;
        // For example, 3725 seconds gives 1 hour, 2 minutes and 5 seconds, shown as 1:2:5 with no
        // zero padding.
        int hour = totalSecond / 3600;
        totalSecond = totalSecond - (hour * 3600);
        int min = totalSecond / 60;
        int sec = totalSecond - (min * 60);

        string clockStruct = hour.ToString() + ":";
        clockStruct += min.ToString() + ":";
        clockStruct += sec.ToString();

        return clockStruct;
    }
    #region OnClick Functions
    public void OnVideoAdClick()
    {
        if (IsActive)
            Linker.Link.VideoAdsHandler.OnAdsClick();
        else {
            // After a successful start request this reruns Check, which still only acts if
            // IsActive is set.
            Linker.Link.VideoAdsHandler.CheckForStartRequest(stat => {if (stat) Check();});
        }
    }
    #endregion

}

/*
 * Connects the Tapligh ad SDK to the game's shared video-ads handler, reached through
 * Linker.Link.VideoAdsHandler. Init registers the SDK callbacks. StartAdsCheck loads an ad for a
 * zone and shows it as soon as it loads, and it maps load errors to an error type for the handler.
 * Show results are logged as GameAnalytics design events tagged with the handler's stage and the
 * app version. Full views and clicks count as seen and start token verification, and a failed
 * verification other than an internal error calls SoomlaAccess.SetCoin with the handler's gift
 * amount.
 */
using TaplighInternal.Core;
using TaplighInternal.Common.Model.Response;
using UnityEngine;

public class TaplighManager : MonoBehaviour
{
    private string Token;

    public void Init()
    {
        // Init must run before any ad is shown, or show results, rewards and verification outcomes
        // never reach this class's handlers.
        TaplighInterface.Instance.SetTestEnable(false);
        TaplighInterface.Instance.OnTokenVerifyFinishedListener = OnTokenVerifyFinished;
        TaplighInterface.Instance.OnAdListener = OnAdResult;
        TaplighInterface.Instance.OnRewardReadyListener = OnRewardReady;
    }

    public void StartAdsCheck(string zoneId)
    {
        // Clears the token from an earlier load so it does not survive a load that fails.
        Token = null;
        TaplighInterface.Instance.LoadAd(zoneId);
        // These listeners are assigned, not added, so each StartAdsCheck call replaces the lambdas
        // from the previous call.
        TaplighInterface.Instance.OnLoadReadyListener = (unit, token) =>
        {
            // When the handler says this checking result should be ignored, the load is dropped
            // without showing anything; the string is a tag passed to the handler.
            if (Linker.Link.VideoAdsHandler.IgnoreAdsCheckingResult("tapligh:lodChkingIgn:"))
                return;
            
            Debug.Log("whattttttttttttt");
            Token = token;
            ShowAd();


        };
        TaplighInterface.Instance.OnLoadErrorListener = (unit, error) =>
        {
            if (Linker.Link.VideoAdsHandler.IgnoreAdsCheckingResult("tapligh:errChkingIgn:"))
                return;

            // Any load error other than NO_INTERNET_ACSSES is reported as NoAds.
            var errorType = VideoAdsErrorTypeEnum.NoAds;
            switch (error)
            {
                case LoadErrorStatus.NO_INTERNET_ACSSES:
                    errorType = VideoAdsErrorTypeEnum.NoInternet;
                    break;
            }


            Debug.Log("whattttttttttttt");
            // The handler is told checking has finished before it gets the error.
            Linker.Link.VideoAdsHandler.OnAdsCheckingFinish();
            Linker.Link.VideoAdsHandler.OnError(errorType);
        };
    }


    private void ShowAd()
    {
        Linker.Link.VideoAdsHandler.OnStartShow();
        // Shows using the handler's current zone id, not the zoneId passed to StartAdsCheck.
        TaplighInterface.Instance.ShowAd(Linker.Link.VideoAdsHandler.GetCurZoneId());
    }

    private void OnAdResult(AdResult result, string token)
    {
        if (Linker.Link.VideoAdsHandler.IgnoreSeenAdsResult("tapligh:AdResultCancel:"))
                return;
        // Only cases that set errorType cause the error report at the end; seen, clicked,
        // AD_AVAILABLE and LOAD_ERROR_STATUS leave it None.
        var errorType = VideoAdsErrorTypeEnum.None;
        switch (result)
        {
            case AdResult.AD_VIDEO_CLOSED_AFTER_FULL_VIEW:
                GameAnalyticsSDK.GameAnalytics.NewDesignEvent(
                    "tapligh:seen:" + Linker.Link.VideoAdsHandler.Stage + ":v" + Application.version);
                OnVideoSeen(token);
                break;
            case AdResult.AD_CLICKED:
                GameAnalyticsSDK.GameAnalytics.NewDesignEvent(
                    "tapligh:clicked:" + Linker.Link.VideoAdsHandler.Stage + ":v" + Application.version);
                // A click is treated like a full view, so it also verifies the token and marks the
                // video seen.
                OnVideoSeen(token);
                break;
            case AdResult.NO_INTERNET_ACSSES:
                errorType = VideoAdsErrorTypeEnum.NoInternet;
                GameAnalyticsSDK.GameAnalytics.NewDesignEvent(
                    "tapligh:noInternet:" + Linker.Link.VideoAdsHandler.Stage + ":v" + Application.version);
                break;
            case AdResult.BAD_TOKEN_USED:
            case AdResult.NO_AD_READY:
            case AdResult.INTERNAL_ERROR:
                errorType = VideoAdsErrorTypeEnum.NoAds;
                // The enum name is inserted, so NO_AD_READY logs
                // "tapligh:NO_AD_READY:<stage>:v<version>".
                GameAnalyticsSDK.GameAnalytics.NewDesignEvent("tapligh:" + result + ":" + Linker.Link.VideoAdsHandler.Stage + ":v" + Application.version);
                break;
            case AdResult.AD_VIDEO_CLOSED_ON_VIEW:
                errorType = VideoAdsErrorTypeEnum.NotSeenFull;
                GameAnalyticsSDK.GameAnalytics.NewDesignEvent("tapligh:closedOnView:" + Linker.Link.VideoAdsHandler.Stage + ":v" + Application.version);
                break;
            case AdResult.AD_IMAGE_CLOSED:
                errorType = VideoAdsErrorTypeEnum.NotSeenFull;
                GameAnalyticsSDK.GameAnalytics.NewDesignEvent("tapligh:imgClosed:" + Linker.Link.VideoAdsHandler.Stage + ":v" + Application.version);
                break;
            case AdResult.AD_AVAILABLE:
                GameAnalyticsSDK.GameAnalytics.NewDesignEvent("tapligh:AD_AVAILABLE:" + Linker.Link.VideoAdsHandler.Stage + ":v" + Application.version);
                break;
            case AdResult.LOAD_ERROR_STATUS:
                // This case ends the showing phase directly because errorType stays None, so
                // OnError is not called.
                Linker.Link.VideoAdsHandler.OnAdsShowingFinish();
                GameAnalyticsSDK.GameAnalytics.NewDesignEvent("tapligh:LOERRSTATUS:" + Linker.Link.VideoAdsHandler.Stage + ":v" + Application.version);
                break;
        }

        // For example, AD_IMAGE_CLOSED sets NotSeenFull, so here the showing phase ends and
        // OnError(NotSeenFull) follows.
        if (errorType != VideoAdsErrorTypeEnum.None)
        {
            Linker.Link.VideoAdsHandler.OnAdsShowingFinish();
            Linker.Link.VideoAdsHandler.OnError(errorType);
        }
    }

    public void OnVideoSeen(string token)
    {
        // The outcome comes back through the verify listener set in Init, while the handler is
        // told the video was seen right away, before verification finishes.
        TaplighInterface.Instance.VerifyToken(token);
        Linker.Link.VideoAdsHandler.OnVideoSeen();
    }

    private void OnRewardReady(string reward)
    {
        // The reward string is embedded as "coin_<reward>" in the event id.
        GameAnalyticsSDK.GameAnalytics.NewDesignEvent("tapligh:ServerReward:" + Linker.Link.VideoAdsHandler.Stage + ":coin_" +
                                                       reward + ":v" + Application.version);
    }

    /// <summary>
    ///     برای شمارش خطاهای تایید توکن تپسل
    /// </summary>
    private void OnTokenVerifyFinished(TokenResult result)
    {
        // SUCCESS returns without logging; INTERNAL_ERROR only logs verifyErr; every other result
        // also calls SetCoin and logs takeBackCoin before verifyErr.
        switch (result)
        {
            case TokenResult.SUCCESS:
                return;
            case TokenResult.INTERNAL_ERROR:
                break;
            default:
                //برگشت جایزه به دلیل ناقص بودن توکن تپسل
                SoomlaAccess.SetCoin(Linker.Link.VideoAdsHandler.TapsellHandler.Gift, true, false, true);
                GameAnalyticsSDK.GameAnalytics.NewDesignEvent("tapligh:takeBackCoin:" + result + ":coin_" +
                                                               Linker.Link.VideoAdsHandler.TapsellHandler.Gift + ":v_" + Application.version);
                break;
        }
        GameAnalyticsSDK.GameAnalytics.NewDesignEvent("tapligh:verifyErr:" + result + ":v_" +
                                                       Application.version);
    }
}

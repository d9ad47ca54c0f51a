/*
 * Runs the rewarded-video flow for one zone: StartAdsCheck requests an ad, and when the ad is
 * ready it is shown at once through ShowAd. Each request and show callback first asks
 * VideoAdsHandler whether to ignore the result, and otherwise reports it back there. Failures
 * first end the checking or showing phase, then raise the matching error and log a design event.
 */
using Tapsell;
using GameAnalyticsSDK;
using UnityEngine;

public class TapsellManager : MonoBehaviour
{
    public int GiftCoinCount;
    public int EndLevelCoinCount;
    string AdId;

    float Timer;

    /// <summary>
    /// Stage EndOfLevel pays EndLevelCoinCount; every other stage pays GiftCoinCount.
    /// </summary>
    public int Gift{ get { return Linker.Link.VideoAdsHandler.Stage != AdsTypeEnum.EndOfLevel ? GiftCoinCount : EndLevelCoinCount; } }

    public void StartAdsCheck (string zoneId)
    {
        // Cleared first so a failed or ignored request does not leave the previous ad's id behind.
        AdId = null;
        TapsellMediation.RequestAd(zoneId,
            adId =>
            {
                Debug.Log("RequestAd CALLBACK: onAdReady: " + adId);
                // A ready ad can still be dropped here, in which case it is never shown and AdId
                // stays null.
                if (Linker.Link.VideoAdsHandler.IgnoreAdsCheckingResult("tapsell:lodChkingIgn:")) return;
                AdId = adId;
                ShowAd(AdId);
            }, (code, message) =>
            {
                Debug.Log("RequestAd CALLBACK: onError: " + code + " | " + message);
                if (Linker.Link.VideoAdsHandler.IgnoreAdsCheckingResult("tapsell:errChkingIgn:onError:")) return;
                AdId = null;
                Linker.Link.VideoAdsHandler.OnAdsCheckingFinish();
                Linker.Link.VideoAdsHandler.OnError(VideoAdsErrorTypeEnum.NoAds);
                // The message is cut to at most 16 characters, so a 40-character message keeps 16
                // and a 10-character one stays whole.
                GameAnalytics.NewDesignEvent("tapsell:onError:err_" + code + ":" + message.Substring(0, Mathf.Min(message.Length, 16)) + "v_" + Application.version);
            }, () => {
                Debug.Log("RequestAd CALLBACK: onNoAdAvailable");
                if (Linker.Link.VideoAdsHandler.IgnoreAdsCheckingResult("tapsell:errChkingIgn:onNoAdAvailable:")) return;
                AdId = null;
                Linker.Link.VideoAdsHandler.OnAdsCheckingFinish();
                Linker.Link.VideoAdsHandler.OnError(VideoAdsErrorTypeEnum.NoAds);
                GameAnalytics.NewDesignEvent("tapsell:onNoAdAvailable:v_" + Application.version);
            }, () => {
                Debug.Log("RequestAd CALLBACK: onNoNetwork");
                if (Linker.Link.VideoAdsHandler.IgnoreAdsCheckingResult("tapsell:errChkingIgn:onNoNetwork:")) return;
                AdId = null;
                Linker.Link.VideoAdsHandler.OnAdsCheckingFinish();
                // Only this path reports NoInternet; the error and no-ad paths both report NoAds.
                Linker.Link.VideoAdsHandler.OnError(VideoAdsErrorTypeEnum.NoInternet);
                GameAnalytics.NewDesignEvent("tapsell:onNoNetwork:v_" + Application.version);
            });
    }

    void ShowAd(string adId)
    {
        // Called before ShowAd so the handler is in its showing phase before any callback can
        // arrive.
        Linker.Link.VideoAdsHandler.OnStartShow();
        TapsellMediation.ShowAd(adId,
            (code, message) => {
                Debug.Log("SHOW AD CALLBACK: OnError : " + code + " | " + message);
                if (Linker.Link.VideoAdsHandler.IgnoreSeenAdsResult("tapsell:AdResultErr:err_" + code)) return;
                Linker.Link.VideoAdsHandler.OnAdsShowingFinish();
                Linker.Link.VideoAdsHandler.OnError(VideoAdsErrorTypeEnum.NoAds);
                GameAnalytics.NewDesignEvent("tapsell:AdResultErr:err_" + code + Linker.Link.VideoAdsHandler.Stage + ":v" + Application.version);
            }, completed => {
                Debug.Log("SHOW AD CALLBACK: OnAdClosed : " + completed);

                if (Linker.Link.VideoAdsHandler.IgnoreSeenAdsResult("tapsell:AdResultCancel:")) return;

                // Only a completed view counts as seen; closing early ends the showing phase with
                // NotSeenFull.
                if (completed)
                {
                    Linker.Link.VideoAdsHandler.OnVideoSeen();
                    GameAnalytics.NewDesignEvent("tapsell:seen:" + Linker.Link.VideoAdsHandler.Stage + ":v" + Application.version);
                } else {
                    Linker.Link.VideoAdsHandler.OnAdsShowingFinish();
                    Linker.Link.VideoAdsHandler.OnError(VideoAdsErrorTypeEnum.NotSeenFull);
                    GameAnalytics.NewDesignEvent("tapsell:closedOnView:" + Linker.Link.VideoAdsHandler.Stage + ":v" + Application.version);
                }
            }, (id, reward) => {
                // The reward callback only logs; rewards come from the OnVideoSeen path above.
                Debug.Log("SHOW AD CALLBACK: OnReward : " + id + " | " + reward);
            });
    }
}

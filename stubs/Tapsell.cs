// Stand-in for the Tapsell ad SDK (Tapsell): the ads it has come from its caller, through Videos
// and Banners; each request takes the next one, and none left means no ad. Answers arrive on a
// later frame, as the SDK's do.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Tapsell
{
    public static class TapsellMediation
    {
        /// <summary>What each next video does: "full" (watched to the end), "closed" (closed early),
        /// "showerror", "error" (the request fails) or "offline".</summary>
        public static readonly Queue<string> Videos = new Queue<string>();
        public static readonly Queue<TapsellMediationNativeBannerAd> Banners = new Queue<TapsellMediationNativeBannerAd>();
        static readonly Dictionary<string, string> Ready = new Dictionary<string, string>();
        static int lastId;

        public static void Initialize(string appKey, string appId)
        {
            Debug.Log("Tapsell initialized: " + appId);
        }

        public static void RequestAd(string zoneId, Action<string> onAdAvailable, Action<string, string> onError, Action onNoAdAvailable, Action onNoNetwork)
        {
            var video = Videos.Count > 0 ? Videos.Dequeue() : null;
            Host.Later(() =>
            {
                if (video == null) onNoAdAvailable();
                else if (video == "offline") onNoNetwork();
                else if (video == "error") onError("500", "request failed");
                else
                {
                    var adId = zoneId + ":" + (++lastId);
                    Ready[adId] = video;
                    onAdAvailable(adId);
                }
            });
        }

        public static void ShowAd(string adId, Action<string, string> onError, Action<bool> onAdClosed, Action<string, bool> onRewarded)
        {
            Host.Later(() =>
            {
                if (!Ready.Remove(adId, out var video) || video == "showerror")
                {
                    onError("404", "no ad ready for " + adId);
                    return;
                }
                if (video == "full") onRewarded(adId, true);
                onAdClosed(video == "full");
            });
        }

        public static void RequestNativeBannerAD(MonoBehaviour caller, string zoneId, Action<TapsellMediationNativeBannerAd> onAdAvailable, Action<string> onError, Action onNoAdAvailable, Action onNoNetwork)
        {
            var ad = Banners.Count > 0 ? Banners.Dequeue() : null;
            Host.Later(() =>
            {
                if (ad == null) onNoAdAvailable();
                else onAdAvailable(ad);
            });
        }
    }

    public class TapsellMediationNativeBannerAd
    {
        public string adId, Title, Description, CallToAction;
        public Texture2D Icon, LandscapeBanner;
        public int Shown, Clicked;

        public Texture2D getIcon() { return Icon; }
        public string getTitle() { return Title; }
        public string getDescription() { return Description; }
        public string getCallToAction() { return CallToAction; }
        public Texture2D getLandscapeBannerImage() { return LandscapeBanner; }
        public void onShown() { Shown++; Debug.Log("Tapsell banner shown: " + adId); }
        public void onClicked() { Clicked++; Debug.Log("Tapsell banner clicked: " + adId); }
    }
}

// Stand-in for the Tapligh ad SDK (TaplighInternal): the ads it has come from its caller through
// Ads, one line each: "ready" and then the results its show sends, in order, with an optional
// "token=RESULT" for what verifying its token answers (else SUCCESS); or a LoadErrorStatus name
// for a load that fails. No line left means no ad. Answers arrive on a later frame.
using System;
using System.Collections.Generic;
using System.Linq;
using TaplighInternal.Common.Model.Response;
using UnityEngine;

namespace TaplighInternal.Common.Model.Response
{
    public enum AdResult { AD_VIDEO_CLOSED_AFTER_FULL_VIEW, AD_CLICKED, NO_INTERNET_ACSSES, BAD_TOKEN_USED, NO_AD_READY, INTERNAL_ERROR, AD_VIDEO_CLOSED_ON_VIEW, AD_IMAGE_CLOSED, AD_AVAILABLE, LOAD_ERROR_STATUS }
    public enum LoadErrorStatus { NO_INTERNET_ACSSES, NO_AD_READY }
    public enum TokenResult { SUCCESS, INTERNAL_ERROR, INVALID_TOKEN }
}

namespace TaplighInternal.Core
{
    public class TaplighInterface
    {
        public static readonly TaplighInterface Instance = new TaplighInterface();
        public readonly Queue<string> Ads = new Queue<string>();
        public bool TestEnabled;
        readonly Dictionary<string, string[]> loaded = new Dictionary<string, string[]>();
        readonly Dictionary<string, TokenResult> tokens = new Dictionary<string, TokenResult>();
        int lastToken;

        public Action<string, string> OnLoadReadyListener;
        public Action<string, LoadErrorStatus> OnLoadErrorListener;
        public Action<AdResult, string> OnAdListener;
        public Action<string> OnRewardReadyListener;
        public Action<TokenResult> OnTokenVerifyFinishedListener;

        public void SetTestEnable(bool enable) { TestEnabled = enable; }

        public void LoadAd(string unit)
        {
            var words = (Ads.Count > 0 ? Ads.Dequeue() : "NO_AD_READY").Split(' ');
            Host.Later(() =>
            {
                if (words[0] != "ready")
                {
                    OnLoadErrorListener(unit, Enum.Parse<LoadErrorStatus>(words[0]));
                    return;
                }
                var token = "tapligh-" + (++lastToken);
                var verify = words.FirstOrDefault(w => w.StartsWith("token="));
                tokens[token] = verify == null ? TokenResult.SUCCESS : Enum.Parse<TokenResult>(verify.Substring(6));
                loaded[unit] = words.Skip(1).Where(w => w != verify).Append(token).ToArray();
                OnLoadReadyListener(unit, token);
            });
        }

        public void ShowAd(string unit)
        {
            Host.Later(() =>
            {
                if (!loaded.Remove(unit, out var show))
                {
                    OnAdListener(AdResult.NO_AD_READY, null);
                    return;
                }
                foreach (var result in show.Take(show.Length - 1))
                    OnAdListener(Enum.Parse<AdResult>(result), show.Last());
            });
        }

        public void VerifyToken(string token)
        {
            var result = token != null && tokens.Remove(token, out var known) ? known : TokenResult.INVALID_TOKEN;
            Host.Later(() => OnTokenVerifyFinishedListener(result));
        }
    }
}

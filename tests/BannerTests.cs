/*
 * Drives native banner ads end to end. Ad builds an ad with text, a 2x1 landscape texture and an
 * optional icon, then queues it on TapsellMediation.Banners for the game to use. The tests switch
 * banners off through the start reply, show a banner in the gift menu with its reports and clicks,
 * and follow the interval banner on the map menu, which is asked for again after 90 seconds.
 */
using GameAnalyticsSDK;
using Tapsell;
using UnityEngine;
using Xunit;

public class BannerTests : GameTest
{
    static TapsellMediationNativeBannerAd Ad(bool icon = true)
    {
        var ad = new TapsellMediationNativeBannerAd { adId = "a", Title = "عنوان", Description = "متن", CallToAction = "نصب", LandscapeBanner = new Texture2D(2, 1) };
        // Passing false leaves Icon null, which the start-menu test uses to reach the no-icon
        // path.
        ad.Icon = icon ? new Texture2D(1, 1) : null;
        TapsellMediation.Banners.Enqueue(ad);
        return ad;
    }

    [Fact]
    public void NoAdsWhenAdBIsOffAndStagesFollowTheirSt()
    {
        // Setting adB to 0 in the start reply switches every banner stage off. Setting st to 0
        // inside gm switches only the first stage off, and the gift menu then does not open.
        Start("\"adB\": 1", "\"adB\": 0");
        Assert.False(Linker.Link.TapsellBannerHandler.Stages.Exists(s => s.IsActive));

        Start("\"gm\": { \"st\": 1 }", "\"gm\": { \"st\": 0 }");
        Assert.False(Linker.Link.TapsellBannerHandler.Stages[0].IsActive);
        Scene.Click("GiftMenuBtn");
        Assert.Null(Find("GiftBackground"));
    }

    [Fact]
    public void StartMenuBannerShowsReportsAndCountsOneClick()
    {
        Start();
        // This first ad has no icon, so it is logged to analytics with its id and not shown, and
        // the title stays empty.
        var ad = Ad(false);
        Scene.Click("GiftMenuBtn");
        Assert.Contains("tapsell:nativeBanner:noIcon:id_a:v1.0.0", GameAnalytics.Events);
        Assert.Equal("", TextOf("GiftTitle"));

        Scene.Click("GiftMenuClose");
        ad = Ad();
        Scene.Click("GiftMenuBtn");
        Assert.Equal("عنوان", TextOf("GiftTitle"));
        Assert.Equal("نصب", TextOf("GiftAdLabel"));
        // Showing the second ad sends exactly one seen report tagged with the GiftMenu stage.
        Assert.Equal(1, Reports("/ads/tapsell_banner_seen.php?stg=GiftMenu"));
        Scene.Click("GiftAdBtn");
        // Both clicks reach the ad, but only the first is reported to the server.
        Scene.Click("GiftAdBtn");
        Assert.Equal(2, ad.Clicked);
        Assert.Equal(1, Reports("/ads/tapsell_banner_click.php?stg=GiftMenu"));
    }

    [Fact]
    public void IntervalBannerAsksAgainAfterNinetySecondsAndSkipsInLevelDuringAChallenge()
    {
        Scene.Build();
        // This is set before the scene settles, so the in-level banner stays hidden during the
        // challenge while the map banner appears.
        Linker.Link.ChallengeLevelMg.DcIsActive = true;
        var ad = Ad();
        Ad();
        Scene.Settle();
        Assert.NotNull(Find("MapMenuAdBtn"));
        Assert.Null(Find("InLevelAdBtn"));
        Assert.Contains(Linker.Link.Message.Messages, m => m.Type == "Billboard" && m.Value == 7);

        Scene.Click("MapMenuAdBtn");
        Assert.Equal("عنوان", TextOf("BannerMenuTitle"));
        Assert.Equal(1, ad.Shown);
        Scene.Click("BannerMenuClose");
        // Closing the banner menu removes the map button, and the next banner is asked for only
        // after 90 seconds. At 89 seconds the button is still absent, and it returns one second
        // later.
        Assert.Null(Find("MapMenuAdBtn"));
        Ad();
        Scene.Wait(89);
        Assert.Null(Find("MapMenuAdBtn"));
        Scene.Wait(1);
        Assert.NotNull(Find("MapMenuAdBtn"));
    }
}

/*
 * Checks rewarded video handling. TapsellMediation.Videos and the Tapligh ad queue hold the
 * outcome of the next video, and an empty queue means no video. The tests follow coins, labels,
 * loading state, server reports and analytics events through a full view, a close, no connection,
 * no video, the lock after the limit, and Tapligh ads with a click or a bad token.
 */
using GameAnalyticsSDK;
using Tapsell;
using TaplighInternal.Core;
using Xunit;

public class VideoTests : GameTest
{
    [Fact]
    public void WatchedVideoGrantsTheStageGiftAndReports()
    {
        Start();
        TapsellMediation.Videos.Enqueue("full");
        // Tap runs no frames, so the checking label and the loading text can be seen before Settle
        // ends the check.
        Tap("GiftVideoBtn");
        Assert.Equal("در حال بررسی ویدیو", TextOf("GiftVideoLabel"));
        Assert.NotNull(Find("LoadingText"));

        Scene.Settle();
        Assert.Null(Find("LoadingText"));
        // A full view at GiftMenu adds 20 to the 250 after start, sends one seen report, and
        // resets the label.
        Assert.Equal(250 + 20, Coins);
        Assert.Equal(1, Reports("/ads/video_seen.php?stg=GiftMenu&md=Seen"));
        Assert.Equal("دیدن ویدیو و دریافت سکه", TextOf("GiftVideoLabel"));

        TapsellMediation.Videos.Enqueue("full");
        Scene.Click("EndLevelBtn");
        // The end-level video pays 40, which takes the total from 270 to 310.
        Scene.Click("EndLevelVideoBtn");
        Assert.Equal(270 + 40, Coins);
    }

    [Theory]
    [InlineData("closed", "برای گرفتن جایزه ویدیو را تا آخر ببینید")]
    [InlineData("offline", "اتصال به اینترنت برقرار نیست")]
    [InlineData(null, "در حال حاضر ویدیویی برای نمایش نیست")]
    public void FailedVideoTellsWhyAndGivesNothing(string video, string message)
    {
        Start();
        // With null nothing is queued, which leads to the no-video message.
        if (video != null)
            TapsellMediation.Videos.Enqueue(video);
        Scene.Click("GiftVideoBtn");
        Assert.Equal(message, TextOf("MessageText"));
        Assert.Equal("دیدن ویدیو و دریافت سکه", TextOf("GiftVideoLabel"));
        // Each failure shows its own message, resets the label, and leaves the 250 coins
        // untouched.
        Assert.Equal(250, Coins);
    }

    [Fact]
    public void VideosLockAfterTheLimitUntilTheTimerEnds()
    {
        // Changing lim to 1 and lockSec to 5 locks videos for 5 seconds after a single view.
        Start("\"lim\": 3, \"lockSec\": 3600", "\"lim\": 1, \"lockSec\": 5");
        Scene.Click("EndLevelBtn");
        TapsellMediation.Videos.Enqueue("full");
        Scene.Click("GiftVideoBtn");

        // During the lock the gift button shows a countdown, the end-level video button is gone,
        // and the daily one stays. After 5 seconds the timer goes and the label returns.
        Assert.Equal("0:0:4", TextOf("GiftVideoTimer"));
        Assert.Null(Find("EndLevelVideoBtn"));
        Assert.NotNull(Find("DailyVideoBtn"));
        Scene.Wait(5);
        Assert.Null(Find("GiftVideoTimer"));
        Assert.Equal("دیدن ویدیو و دریافت سکه", TextOf("GiftVideoLabel"));
    }

    [Fact]
    public void TaplighClickCountsOnceAndABadTokenTakesTheCoinsBack()
    {
        // Every occurrence of tapsell in the start reply is replaced with tapligh, so these videos
        // come from the Tapligh queue.
        Start("tapsell", "tapligh");
        TaplighInterface.Instance.Ads.Enqueue("ready AD_CLICKED AD_VIDEO_CLOSED_AFTER_FULL_VIEW");
        Scene.Click("GiftVideoBtn");
        // A click followed by a full view pays 20 once and logs AdResultCancel for GiftMenu.
        Assert.Equal(270, Coins);
        Assert.Contains("tapligh:AdResultCancel:GiftMenu:v1.0.0", GameAnalytics.Events);

        TaplighInterface.Instance.Ads.Enqueue("ready AD_VIDEO_CLOSED_AFTER_FULL_VIEW token=INVALID_TOKEN");
        Scene.Click("GiftVideoBtn");
        // With an invalid token the 20 coins are taken back, so the total stays at 270, and both
        // the take-back and the verify error are logged.
        Assert.Equal(270, Coins);
        Assert.Contains("tapligh:takeBackCoin:INVALID_TOKEN:coin_20:v_1.0.0", GameAnalytics.Events);
        Assert.Contains("tapligh:verifyErr:INVALID_TOKEN:v_1.0.0", GameAnalytics.Events);
    }
}

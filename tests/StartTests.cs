/*
 * Checks the start request. A reachable server's reply switches on every banner stage and the gift
 * video button and adds coins. An unreachable server leaves start unreceived until an inactive
 * video button sends the request again.
 */
using Xunit;

public class StartTests : GameTest
{
    [Fact]
    public void StartReplyReachesBannersVideosAndInvites()
    {
        Start();

        Assert.True(Linker.Link.Network.StartRequestRecived);
        // The build info travels URL-encoded, with %3A for each colon.
        Assert.Equal(1, Reports("/start.php?or=start&bi=Android%3ACafeBazaar%3Av1.0.0"));
        Assert.True(Linker.Link.TapsellBannerHandler.Stages.TrueForAll(s => s.IsActive));
        Assert.True(Find("GiftVideoBtn").GetComponent<VideoAdsBtnHandler>().IsActive);
        Assert.Equal("دیدن ویدیو و دریافت سکه", TextOf("GiftVideoLabel"));
        // The profile's default 100 coins plus the 50 and 100 added during start, for 250 in
        // total.
        Assert.Equal(100 + 50 + 100, Coins);
    }

    [Fact]
    public void ServerDownLeavesStartUnreceivedUntilAnInactiveVideoButtonAsksAgain()
    {
        NetworkConfig.ServerUrl = "http://localhost:1/";
        Start();

        Assert.False(Linker.Link.Network.StartRequestRecived);
        Assert.Null(Find("GiftVideoBtn"));
        // With no start reply the gift video button is absent and the daily one exists but stays
        // inactive.
        Assert.False(Find("DailyVideoBtn").GetComponent<VideoAdsBtnHandler>().IsActive);

        NetworkConfig.ServerUrl = "http://localhost:18087/";
        // Clicking the inactive daily button sends the start request again, and the video stage is
        // then DailyReward.
        Scene.Click("DailyVideoBtn");

        Assert.True(Linker.Link.Network.StartRequestRecived);
        Assert.NotNull(Find("GiftVideoBtn"));
        Assert.Equal(AdsTypeEnum.DailyReward, Linker.Link.VideoAdsHandler.Stage);
    }
}

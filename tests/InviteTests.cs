/*
 * Covers the invite flow: gifts from the start reply at a later step, registering the player
 * before the first share, and sharing through IntentManager. It also covers finishing when the app
 * resumes from a pause, looking up an inviter's code, and the retry and cancel path when
 * registering fails.
 */
using System.Collections.Generic;
using Assets.Scripts.Common;
using GameAnalyticsSDK;
using Xunit;

public class InviteTests : GameTest
{
    [Fact]
    public void GiftsAtALaterStepOnlyQueueTheirSumAndNullGivesTheDefault()
    {
        // With Stp 2 the coins stay at the default 100 and the gift of 150 is only queued as a
        // message. No InviteByStep message is added.
        Start("\"Stp\": 0", "\"Stp\": 2");
        Assert.Equal(100, Coins);
        var gift = Linker.Link.Message.Messages.Find(m => m.Type == "Gift");
        Assert.Equal(150, gift.Value);
        Assert.DoesNotContain(Linker.Link.Message.Messages, m => m.Type == "InviteByStep");

        // A null result falls back to a default with Stp 0 and adds no message, so the gift stays
        // the only one.
        Linker.Link.InviteMg.InitInviteByStep(null);
        Assert.Equal(0, Linker.Link.InviteMg.InviteByStepResult.Stp);
        Assert.Single(Linker.Link.Message.Messages);
    }

    [Fact]
    public void InviteRegistersSharesAndFinishesOnReturn()
    {
        Start();
        int done = 0;
        // Before the player is registered, the callback runs at once and no invite menu opens.
        Linker.Link.InviteMg.StartInviteByStep("Test", () => done++);
        Assert.Equal(1, done);
        Assert.Null(Find("InviteShare"));

        // The first share registers the player, then shares text containing the new invite code
        // and the game page link.
        Linker.Link.InviteMg.ShareBtnClick("Test", () => done++);
        Scene.Settle();
        var code = GameManager.Profile.Online.InvitionCode;
        Assert.True(GameManager.Profile.Online.IsRegister);
        Assert.Contains(code, IntentManager.Shared[0]);
        Assert.Contains(GiftMenu.GamePageUrl, IntentManager.Shared[0]);

        Linker.Link.InviteMg.StartInviteByStep("Test", () => done++);
        Scene.Click("InviteShare");
        Assert.Equal(2, IntentManager.Shared.Count);
        // Pausing and resuming is what finishes the share. A message with a line break follows,
        // and after OK both it and the invite menu are gone, the invite event is logged, and done
        // has reached 2.
        UnityEngine.Host.Pause(true);
        UnityEngine.Host.Pause(false);
        Scene.Settle();
        Assert.Contains("\n", TextOf("MessageText"));
        Scene.Click("MessageOk");

        Assert.Null(Find("MessageText"));
        Assert.Null(Find("InviteShare"));
        Assert.Contains("invite:Test", GameAnalytics.Events);
        Assert.Equal(2, done);

        var replies = new List<int>();
        // The code just registered gets status 1, and an unknown code gets 0.
        Linker.Link.InviteMg.RegisterByInviter(code, (reply, status, httpError) => replies.Add(reply.Status));
        Linker.Link.InviteMg.RegisterByInviter("NOCODE", (reply, status, httpError) => replies.Add(reply.Status));
        Scene.Settle();
        Assert.Equal(new[] { 1, 0 }, replies);
    }

    [Fact]
    public void FailedRegisterOffersRetryAndCancelEndsTheFlow()
    {
        Start();
        int done = 0;
        // Nothing listens on port 1, so registering fails and a retry dialog appears. Retrying
        // while still unreachable keeps the dialog and leaves the player unregistered.
        NetworkConfig.ServerUrl = "http://localhost:1/";
        Linker.Link.InviteMg.ShareBtnClick("Test", () => done++);
        Scene.Settle();
        Scene.Click("MessageRetry");
        Assert.NotNull(Find("MessageRetry"));
        Assert.False(GameManager.Profile.Online.IsRegister);

        // With the server back, one retry both registers the player and shares exactly once.
        NetworkConfig.ServerUrl = "http://localhost:18087/";
        Scene.Click("MessageRetry");
        Assert.True(GameManager.Profile.Online.IsRegister);
        Assert.Single(IntentManager.Shared);

        NetworkConfig.ServerUrl = "http://localhost:1/";
        Linker.Link.InviteMg.StartInviteByStep("Test", () => done++);
        // The player is forced back to unregistered so the share click must register again, and it
        // fails at the unreachable port.
        GameManager.Profile.Online.IsRegister = false;
        Scene.Click("InviteShare");
        // Cancelling the error dialog runs one callback while the invite menu stays open, and the
        // menu's own cancel adds no further call.
        Scene.Click("MessageCancel");
        Assert.Equal(1, done);
        Assert.True(Scene.Click("InviteCancel"));
        Assert.Equal(1, done);
    }
}

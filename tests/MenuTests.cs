/*
 * Checks the menu helpers. A menu opened by its button keeps one instance across openings and
 * closes by its close button or by Escape. The pop-up dialog answers true for share and false for
 * Escape, and it can be locked. The message box picks its buttons by dialog type.
 */
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void MenuOpensFromItsPrefabOnceAndClosesByBackOrHide()
    {
        Start();
        SimpleMenu<InvitionMenu>.Hide();

        Scene.Click("InviteMenuBtn");
        var menu = Menu<InvitionMenu>.Instance;
        Assert.Equal("دوستانت را به بازی دعوت کن", TextOf("InvitionText"));
        Scene.Click("InviteMenuClose");
        Assert.Null(Find("InvitionText"));

        Scene.Click("InviteMenuBtn");
        // Opening again reuses the instance made the first time instead of creating a new one.
        Assert.Same(menu, Menu<InvitionMenu>.Instance);
        // Escape closes the menu just as the close button did.
        UnityEngine.Host.PressKey(UnityEngine.KeyCode.Escape);
        Scene.Settle();
        Assert.Null(Find("InvitionText"));
    }

    [Fact]
    public void DialogOkCancelBackAndLock()
    {
        Start();
        var answers = new System.Collections.Generic.List<bool>();
        int closed = 0;
        // With the last argument true the dialog is locked: Escape and Cancel give no answer, and
        // Share answers true but leaves the dialog open.
        PopUpDialogBoxMenu<InviteByStepMenu>.InitAndShowMenu(answers.Add, () => closed++, false, true);
        Scene.Settle();

        UnityEngine.Host.PressKey(UnityEngine.KeyCode.Escape);
        Scene.Click("InviteCancel");
        Scene.Click("InviteShare");
        Assert.Equal(new[] { true }, answers);
        Assert.NotNull(Find("InviteShare"));

        // With the third argument true, Share answers and closes the dialog, running the close
        // callback once.
        PopUpDialogBoxMenu<InviteByStepMenu>.InitAndShowMenu(answers.Add, () => closed++, true);
        Scene.Click("InviteShare");
        Assert.Null(Find("InviteShare"));
        Assert.Equal(1, closed);

        PopUpDialogBoxMenu<InviteByStepMenu>.InitAndShowMenu(answers.Add, () => closed++, false);
        // The dialog is still animating right after it is shown. Settle lets the animation finish
        // before Escape, which then answers false and closes the dialog, running the close
        // callback a second time.
        Assert.True(Menu<InviteByStepMenu>.Instance.Tweening);
        Scene.Settle();
        UnityEngine.Host.PressKey(UnityEngine.KeyCode.Escape);
        Scene.Settle();
        Assert.Null(Find("InviteShare"));
        Assert.Equal(new[] { true, true, false }, answers);
        Assert.Equal(2, closed);
    }

    [Fact]
    public void DialogBoxOffersRetryAndCancelOrOk()
    {
        Start();
        // NoInternet shows Retry and Cancel without OK, while Message shows OK without Retry.
        Linker.Link.DialogBox.Show("خطا", DialogBoxTypeEnum.NoInternet, null);
        Assert.Equal("خطا", TextOf("MessageText"));
        Assert.NotNull(Find("MessageRetry"));
        Assert.NotNull(Find("MessageCancel"));
        Assert.Null(Find("MessageOk"));

        Scene.Click("MessageCancel");
        Linker.Link.DialogBox.Show("پیام", DialogBoxTypeEnum.Message, null);
        Assert.NotNull(Find("MessageOk"));
        Assert.Null(Find("MessageRetry"));
    }
}

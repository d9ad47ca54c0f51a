/*
 * Checks the special offer timer labels and the reminder notifications scheduled at start. It also
 * checks a few defaults: a new profile's coins and version, the build info string, and the Persian
 * line converter.
 */
using System.Collections;
using Assets.Scripts.Common.UIPackage.MainMenu;
using Assets.SimpleAndroidNotifications;
using Xunit;

public class TimerAndInfoTests : GameTest
{
    [Fact]
    public void OfferLabelsFollowTheTimerCloseAtZeroAndShowTheOffer()
    {
        Start();
        // Before the timer is restarted, the menu label shows the offer length in hours.
        Assert.Equal("فقط 2 ساعت", TextOf("OfferSpecialOfferMenu"));
        // 62 seconds appear in the three-part label as 1 minute and 2 seconds, while the menu
        // label keeps only whole minutes, 1.
        Linker.Link.SpecialOfferHandler.Timer.StartTimer(62, null, true);
        Assert.Equal("  1 دقیقه و 2 ثانیه", TextOf("OfferThreePart"));
        Assert.Equal("فقط 1 دقیقه", TextOf("OfferSpecialOfferMenu"));

        // Clicking the offer label opens the message box with the offer text.
        Scene.Click("OfferThreePart");
        Assert.Equal("پیشنهاد ویژه: سکه با نصف قیمت", TextOf("MessageText"));

        // When the timer reaches zero, both offer labels are removed.
        Scene.Wait(62);
        Assert.Null(Find("OfferThreePart"));
        Assert.Null(Find("OfferSpecialOfferMenu"));
    }

    [Fact]
    public void StartSchedulesTheThreeReminders()
    {
        Start();
        // The reminders fall at 259200, 604800 and 2592000 seconds, that is 3, 7 and 30 days.
        Assert.Equal(new[] { "in 259200s: آمیرزا | کلمه‌ها منتظرت هستند", "in 604800s: آمیرزا | یک هفته است بازی نکرده‌ای", "in 2592000s: آمیرزا | دلمان برایت تنگ شده" }, NotificationManager.Scheduled);

        Find("Notifications").GetComponent<NotificationHelper>().AddNotification(new MessageStruct { Title = "t", Message = "m" }, 60);
        // A notification added later is appended after the three scheduled at start, at index 3.
        Assert.Equal("in 60s: t | m", NotificationManager.Scheduled[3]);
    }

    [Fact]
    public void ProfileBuildInfoAndPersianLines()
    {
        Start();
        var profile = new Profile();
        Assert.NotNull(profile.Online);
        Assert.NotNull(profile.Campaign);
        Assert.Equal(100, profile.Wallet.Coin);
        Assert.Equal("1.0.0", profile.ProfileVersion);
        Assert.Equal("Android:CafeBazaar:v1.0.0", AmirzaBuildInfo.GetBuildInfo());
        // The > in the source text becomes a line break.
        Assert.Equal("یک\nدو", Fa.FaConvertWithLine("یک>دو"));
    }
}

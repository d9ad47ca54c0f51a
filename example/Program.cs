// The example host: builds the scene, runs its frames and takes typed lines from standard input,
// printing the texts on screen after each. Lines: click NAME, back, pause, resume, wait SECONDS,
// and what the ad networks have: ad tapsell full|closed|showerror|error|offline,
// ad tapligh LINE (see stubs/Tapligh.cs), ad banner [noicon|nobanner].
using System;
using Tapsell;
using TaplighInternal.Core;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// Counts the banners queued so far; the pre-increment below gives the first banner the id
    /// banner1 and the number 1 in its title and description, the second banner2, and so on.
    /// </summary>
    static int banners;

    public static void Main()
    {
        Scene.Build();
        Scene.Settle();
        Print();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // With a limit of three pieces, everything after the second word stays whole, so "ad
            // tapligh a b" gives the third word "a b" for the Tapligh queue. Blank or space-only
            // lines give no words and are skipped before anything is echoed.
            var words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) continue;
            Console.WriteLine("> " + line);
            if (!Run(words))
                Console.WriteLine("Nothing to do for: " + line);
            Print();
        }
    }

    static bool Run(string[] words)
    {
        // With no second word the argument is the empty string.
        var argument = words.Length > 1 ? words[1] : "";
        switch (words[0])
        {
            case "click":
                return Scene.Click(argument);
            case "back":
                Host.PressKey(KeyCode.Escape);
                break;
            case "pause":
            case "resume":
                Host.Pause(words[0] == "pause");
                break;
            case "wait":
                // Wait runs its own Settle, so this case returns before the shared Settle at the
                // end of the switch.
                Scene.Wait(float.Parse(argument));
                return true;
            // The when clauses need a third word for tapsell and tapligh; a bare "ad tapsell"
            // falls through to default and prints "Nothing to do".
            case "ad" when argument == "tapsell" && words.Length == 3:
                TapsellMediation.Videos.Enqueue(words[2]);
                break;
            case "ad" when argument == "tapligh" && words.Length == 3:
                TaplighInterface.Instance.Ads.Enqueue(words[2]);
                break;
            case "ad" when argument == "banner":
                var option = words.Length == 3 ? words[2] : "";
                var number = ++banners;
                TapsellMediation.Banners.Enqueue(new TapsellMediationNativeBannerAd
                {
                    adId = "banner" + number, Title = "آگهی " + number, Description = "توضیح آگهی " + number, CallToAction = "نصب",
                    Icon = option == "noicon" ? null : new Texture2D(64, 64),
                    LandscapeBanner = option == "nobanner" ? null : new Texture2D(640, 360)
                });
                break;
            default:
                return false;
        }
        // Each queued action is followed by frames until the host is quiet, so SDK answers and
        // requests are handled before the texts are printed.
        Scene.Settle();
        return true;
    }

    static void Print()
    {
        Console.WriteLine("--- on screen:");
        foreach (var text in Scene.Texts())
            Console.WriteLine("  " + text);
    }
}

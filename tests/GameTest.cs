/*
 * Provides the shared base for the game tests. One local server is started for the whole run from
 * start.json. Each test's constructor restores the start reply and empties the ad queues,
 * analytics events, shared intents and recorded requests, so one test does not see another's
 * state. Start edits the reply text, then builds and settles the scene, and the helpers find
 * objects, read labels, press buttons and count server reports.
 */
using System.IO;
using System.Linq;
using Assets.Scripts.Common;
using GameAnalyticsSDK;
using Tapsell;
using TaplighInternal.Core;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test runs on the example's scene, against the game server stand-in on this machine.
/// </summary>
public abstract class GameTest
{
    /// <summary>
    /// This is static, so the server starts once and is shared by every test class; test
    /// parallelization is off for the assembly because this shared state is global.
    /// </summary>
    protected static readonly GameServer.Server Server = StartServer();
    /// <summary>
    /// Keeps the reply as loaded, so the constructor can undo the edits a previous test made
    /// through Start.
    /// </summary>
    static readonly string StartReply = Server.StartReply;

    static GameServer.Server StartServer()
    {
        var server = new GameServer.Server("http://localhost:18087/", Path.Combine(System.AppContext.BaseDirectory, "start.json"));
        server.Start();
        return server;
    }

    protected GameTest()
    {
        // Tests point the URL at port 1 to make the server unreachable, and resetting it here
        // undoes that.
        NetworkConfig.ServerUrl = "http://localhost:18087/";
        Server.StartReply = StartReply;
        TapsellMediation.Videos.Clear();
        TapsellMediation.Banners.Clear();
        TaplighInterface.Instance.Ads.Clear();
        GameAnalytics.Events.Clear();
        IntentManager.Shared.Clear();
        // The request list is read under the same lock in Reports.
        lock (Server.Requests)
            Server.Requests.Clear();
    }

    protected static void Start(string from = null, string to = null)
    {
        // This is a plain text replace on the JSON, so Start("\"lim\": 3, \"lockSec\": 3600", ...)
        // rewrites just that fragment, and a fragment not found in the reply leaves the reply
        // unchanged.
        if (from != null)
            Server.StartReply = StartReply.Replace(from, to);
        Scene.Build();
        Scene.Settle();
    }

    protected static GameObject Find(string name)
    {
        return GameObject.Find(name);
    }

    protected static string TextOf(string name)
    {
        // Throws if the object is missing or has no Text, so use Find for absence checks.
        return Find(name).GetComponent<Text>().text;
    }

    /// <summary>A click, without running frames after it.</summary>
    protected static void Tap(string name)
    {
        Find(name).GetComponent<Button>().onClick.Invoke();
    }

    protected static int Reports(string path)
    {
        // Matches by prefix, so a path that gives only its leading query parameters still counts.
        lock (Server.Requests)
            return Server.Requests.Count(r => r.StartsWith(path));
    }

    protected static int Coins { get { return GameManager.Profile.Wallet.Coin; } }
}

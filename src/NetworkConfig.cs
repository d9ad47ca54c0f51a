/*
 * Builds each server address by appending a fixed path to ServerUrl, which is read once from
 * GAME_SERVER_URL or else takes a local default. The paths are appended with no separator, so
 * ServerUrl must end with a slash. The properties read ServerUrl on each access.
 */
using System;

/// <summary>
/// Every server address, under the one server address set by GAME_SERVER_URL.
/// </summary>
public static class NetworkConfig
{
    public static string ServerUrl = Environment.GetEnvironmentVariable("GAME_SERVER_URL") ?? "http://localhost:8087/";

    public static string StartUrl { get { return ServerUrl + "start.php"; } }
    public static string InviteUrl { get { return ServerUrl + "invite.php"; } }
    public static string AdsVSUrl { get { return ServerUrl + "ads/video_seen.php"; } }
    public static string AdsTaBSUrl { get { return ServerUrl + "ads/tapsell_banner_seen.php"; } }
    public static string AdsTaBCUrl { get { return ServerUrl + "ads/tapsell_banner_click.php"; } }
}

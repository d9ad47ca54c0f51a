using System;
using UnityEngine;

public class NetworkManager : MonoBehaviour
{
    [HideInInspector]
    public bool StartRequestRecived;

    void Start()
    {
        SendStartRequest(null);
    }

    /// <summary>
    /// Asks the server for the start settings and hands them to the banners, the video buttons and
    /// the invites; callBack gets whether they arrived.
    /// </summary>
    public void SendStartRequest(Action<bool> callBack)
    {
        Linker.Link.Server.PhpRequest<StartResponseClass>(NetworkConfig.StartUrl, 20, (result, status, httpError) =>
        {
            if (status)
            {
                StartRequestRecived = true;
                Linker.Link.TapsellBannerHandler.Init(result.ads, result.ts);
                Linker.Link.VideoAdsHandler.Init(result.ads.vid);
                Linker.Link.InviteMg.InitInviteByStep(result.inv);
            }
            if (callBack != null)
                callBack(status);
        }, true, new string[] { "or" }, new string[] { "start" }, true);
    }

    /// <summary>
    /// Stores the registration; the server's reply holds the new invitation code.
    /// </summary>
    public void OnRegister(string[] result)
    {
        GameManager.Profile.Online.InvitionCode = result[0];
        GameManager.Profile.Online.IsRegister = true;
    }
}

/*
 * Runs the invite feature: it registers the device with the invite server, applies step-based
 * invite rewards, and drives the share flow. InviteByStepClass is the serializable reward record,
 * with a step number and a list of cycle entries. StartInviteByStep opens the invite popup. Share
 * then either registers first and retries, or shares a picture and text. The app resuming after
 * that share shows a message dialog. OnInviteCancelOrFinish ends every path by running the stored
 * callback once. InviteCallback, StageNameCache and PauseForShare carry state across these
 * asynchronous steps.
 */
using Assets.Scripts.Common;
using System;
using System.Collections.Generic;
using UnityEngine;
[Serializable]
public class InviteByStepClass
{
    public int Stp = 0;
    public List<InviteByStepInfoClass> Cyc = new List <InviteByStepInfoClass>();
    public InviteByStepClass()
    {
        // A new record already holds one default cycle entry, so Cyc.Count starts at 1.
        Cyc.Add(new InviteByStepInfoClass());
    }
}

public class InvitionManager : MonoBehaviour
{
    public Texture2D SharePic;
    public string ShareText
    {
        get 
        {
            // The text is rebuilt on every read, so it always carries the current invite code.
            return "من دارم آمیرزا رو بازی می کنم.حتما بهت پیشنهاد می کنم تو هم بازی کنی،با کد دعوت " + GameManager.Profile.Online.InvitionCode + " بیا تو بازی تا جفتمون سکه جایزه بگیریم\nبازی رو از اینجا دانلود کن:"
                + GiftMenu.GamePageUrl;
        }
    }
    [HideInInspector]
    public InviteByStepClass InviteByStepResult;
    bool PauseForShare;
    Action InviteCallback;
    public void CloseMenu()//for other elemnt (buttom, etc...)
    {
        SimpleMenu<InvitionMenu>.Hide();
    }
    public void Register(Action<string[], bool, bool> callBack)
    {
        // Fields and args are parallel arrays: "or" is sent as "reg" and "dm" as the device model.
        string[] UrlFields = new string[] { "or", "dm" };
        string[] UrlArgs = new string[] { "reg", SystemInfo.deviceModel };
        Linker.Link.Server.PhpRequest<string[]>(NetworkConfig.InviteUrl, 20, callBack, true, UrlFields, UrlArgs, true);
    }
    public void RegisterByInviter(string inviterCode , Action<InviteResponseClass, bool, bool> callBack)
    {
        string[] UrlFields = new string[] { "or", "inviterCode" , "dm"};
        string[] UrlArgs = new string[] { "invite", inviterCode, SystemInfo.deviceModel };
        Linker.Link.Server.PhpRequest<InviteResponseClass>(NetworkConfig.InviteUrl, 20, callBack, true, UrlFields, UrlArgs, true);
    }

    public void InitInviteByStep(InviteByStepClass info)
    {
        // A null record falls back to Stp 0 with one default entry, which counts as step one
        // below.
        if (info != null)
            InviteByStepResult = info;
        else
            InviteByStepResult = new InviteByStepClass();

        /// if has gift---------->
        if (InviteByStepResult.Cyc.Find(x=>x.Gift != 0) != null)
        {
            // Gifts across all entries are summed, for example 50, 0 and 30 give 80.
            int TotalGift = 0;
            foreach (var item in InviteByStepResult.Cyc)
                TotalGift += item.Gift;
            
            // Only step 0 credits coins here and shows the invite-by-step message; any other step
            // just shows a gift message with the total.
            if (InviteByStepResult.Stp == 0) ////step one
            {
                SoomlaAccess.SetCoin(TotalGift, true, true, true);
                Linker.Link.Message.AddInviteByStepMessage();
            }
            else
                Linker.Link.Message.AddGiftMessage(TotalGift);
        }

        Debug.Log(string.Format("<color=red>{0}</color>", "InitInviteByStep Inited"));
    }

    public void StartInviteByStep(string stageName, Action callback, Action onClose = null)
    {
        // The flow is skipped until the start request has arrived and the player is registered, or
        // once Stp is 1; callback still runs so the caller can continue.
        if (!Linker.Link.Network.StartRequestRecived || !GameManager.Profile.Online.IsRegister || InviteByStepResult.Stp == 1)
        {
            callback();
            Debug.Log(string.Format("<color=red>{0}-stp={1}, IsRegister = {2}</color>", "StartInviteByStep ignored", InviteByStepResult.Stp, GameManager.Profile.Online.IsRegister));
            return;
        }

        // Passing false for closeOnOk keeps the dialog open after Share, leaving
        // OnInviteCancelOrFinish to close it; both answers run callback once, through InviteCallback.
        InviteCallback = callback;
        // The trailing false leaves Cancel and back enabled; both reach
        // OnInviteCancelOrFinish(false) through the popup's false answer.
        PopUpDialogBoxMenu<InviteByStepMenu>.InitAndShowMenu((stat) =>
            {
                if (stat)
                    ShareBtnClick(stageName, InviteCallback);
                else
                    OnInviteCancelOrFinish(false);
            }, onClose, false, false);
    }

    #region Share
    public void ShareBtnClick(string stageName, Action callback)
    {
        InviteCallback = callback;
        // The stage name is cached because the registration retry and the resume handler need it
        // later.
        StageNameCache = stageName;
        if (GameManager.Profile.Online.IsRegister)
        {
            // This flag marks that the next resume comes back from the share sheet.
            PauseForShare = true;
            IntentManager.SharePicture(Linker.Link.InviteMg.SharePic, SocialNetworkType.None, Linker.Link.InviteMg.ShareText, null);
        }
        else
            Linker.Link.InviteMg.Register(OnRegisterResponse);
    }

    /// <summary>
    /// On success the server result goes to Network.OnRegister and sharing is retried. On failure,
    /// a no-internet dialog lets the player retry registration or give up.
    /// </summary>
    void OnRegisterResponse(string[] result, bool status, bool httpError)
    {
        if (status)
        {
            Linker.Link.Network.OnRegister(result);
            ShareBtnClick(StageNameCache, InviteCallback);
        }
        else
            Linker.Link.DialogBox.Show(System.Collections.Fa.faConvert("خطا در برقرای ارتباط"), DialogBoxTypeEnum.NoInternet, (stat) =>
            {
                if (stat)
                    Linker.Link.InviteMg.Register(OnRegisterResponse);
                else
                    OnInviteCancelOrFinish(false);
            });
    }

    void OnApplicationPause(bool pause)
    {
        // The flag is cleared before the dialog, so later resumes do not show it again.
        if (!pause && PauseForShare)
        {
            PauseForShare = false;
            Linker.Link.DialogBox.Show(System.Collections.Fa.FaConvertWithLine("برای دریافت جایزه کافیه>دوستانت بازی را نصب کرده> و کد فرستاده شده را ابتدای> بازی وارد کنند"),  DialogBoxTypeEnum.Message, (stat) =>
            {
                // Any answer counts as a finished share, and the analytics event is tagged with
                // the cached stage name.
                OnInviteCancelOrFinish(true);
                GameAnalyticsSDK.GameAnalytics.NewDesignEvent("invite:" + StageNameCache);

            });
        }
    }

    string StageNameCache;
    void OnInviteCancelOrFinish(bool status)
    {
        // Only a finished share closes the message and invite menus here.
        if (status)
        {
            Menu<MessageMenu>.Instance.CloseMenu(null, true);
            Menu<InviteByStepMenu>.Instance.CloseMenu(null, true);
        }
        if (InviteCallback != null)
        {
            InviteCallback();
            // The callback is cleared after it runs, so one stored callback fires at most once.
            InviteCallback = null;
        }
    }
    #endregion
}

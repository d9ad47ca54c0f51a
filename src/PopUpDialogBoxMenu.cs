/*
 * Popup dialog that answers a stored callback: true for Ok, false for Cancel or back.
 * InitAndShowMenu opens the singleton and shows it in init mode. Cancel is ignored while tweening
 * or locked. Ok closes the dialog only when CloseOnOk is set; otherwise the caller must close it.
 */
using System;
using UnityEngine;

public class PopUpDialogBoxMenu<T> : PopUpMenu<T> where T : PopUpDialogBoxMenu<T>
{
    protected Action<bool> Callback;
    protected bool CloseOnOk;
    protected Action OnClose;
    [HideInInspector]
    public bool LockCancelAndBack;
    public void ShowMenu(Action<bool> callback, Action onClose, bool closeOnOk, bool lockCancelAndBack = false, bool isInit = false)
    {
        Callback = callback;
        OnClose = onClose;
        CloseOnOk = closeOnOk;
        LockCancelAndBack = lockCancelAndBack;
        if (!isInit)
            base.ShowMenu();
        else
            ShowInitMenu();
    }
    public static void InitAndShowMenu(Action<bool> callback, Action onClose, bool closeOnOk, bool lockCancelAndBack = false)
    {
        Open();
        Instance.ShowMenu(callback, onClose, closeOnOk, lockCancelAndBack, true);
    }
    public void OnOkClick()
    {
        if (Callback != null)
            Callback(true);
        if (CloseOnOk)
            CloseMenu(OnClose, false);
    }
    public void OnCancelClick()
    {
        if (Tweening || LockCancelAndBack)
            return;
        if (Callback != null)
            Callback(false);
        CloseMenu(OnClose, false);
    }
    public override void OnBackPressed()
    {
         // Back runs the same checks as Cancel, so a locked dialog ignores back too.
         OnCancelClick();
    }
}

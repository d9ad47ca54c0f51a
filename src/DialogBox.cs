using System;
using UnityEngine;

public class DialogBox : MonoBehaviour
{
    /// <summary>
    /// Shows the text in MessageMenu: NoInternet offers retry (true) and cancel (false), Message
    /// offers OK (true). Either answer closes the dialog.
    /// </summary>
    public void Show(string text, DialogBoxTypeEnum type, Action<bool> callback)
    {
        PopUpDialogBoxMenu<MessageMenu>.InitAndShowMenu(callback, null, true);
        var menu = Menu<MessageMenu>.Instance;
        menu.MessageLabel.text = text;
        menu.OkBtn.SetActive(type == DialogBoxTypeEnum.Message);
        menu.RetryBtn.SetActive(type == DialogBoxTypeEnum.NoInternet);
        menu.CancelBtn.SetActive(type == DialogBoxTypeEnum.NoInternet);
    }
}

/*
 * Message dialog holding its text and the OK, retry and cancel buttons that DialogBox switches on
 * and off.
 */
using UnityEngine;
using UnityEngine.UI;

public class MessageMenu : PopUpDialogBoxMenu<MessageMenu>
{
    public Text MessageLabel;
    public GameObject OkBtn;
    public GameObject RetryBtn;
    public GameObject CancelBtn;
}

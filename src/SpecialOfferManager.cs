using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Runs the special offer's timer for OfferSeconds, with its labels, and shows its message.
/// </summary>
public class SpecialOfferManager : MonoBehaviour
{
    public TimerHandler Timer;
    public List<TimerLabelHandler> Labels = new List<TimerLabelHandler>();
    public int OfferSeconds;
    public string Message;

    void Start()
    {
        Timer.StartTimer(OfferSeconds, null, true);
        foreach (var label in Labels)
            label.Init(Timer);
    }

    public void ShowSPMessage()
    {
        Linker.Link.DialogBox.Show(Message.faConvert(), DialogBoxTypeEnum.Message, null);
    }
}

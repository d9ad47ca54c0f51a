/*
 * Keeps a UI Text label showing a countdown from a TimerHandler, formatted according to Mode. Init
 * must run first: it stores the handler, hooks Close to OnTimeFinish and activates the object,
 * which fires OnEnable to draw the label and subscribe to OnUpdateTime. OnDisable drops that
 * subscription, and a click opens the special offer message.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
//This class is timer handler that Cost time and show message/label base on TimerMode enum.
//for example when player have open a special offer dialog then show remaining time on the menu.
public class TimerLabelHandler : MonoBehaviour, IPointerClickHandler
{
    [SerializeField] public Text TimerLabel;
    [SerializeField] public TimerMode Mode;
    TimerHandler Handler;

    /// <summary>
    /// Both lines dereference Handler, so Init must have set it before the object is first enabled.
    /// </summary>
    private void OnEnable()
    {
        OnUpdateTime();
        Handler.OnUpdateTime += OnUpdateTime;
    }

    private void OnDisable() 
    {
        Handler.OnUpdateTime -= OnUpdateTime;
    }

    private void OnUpdateTime()
    {
        TimerLabel.text = GetLabel(Mode);
    }

    public void Init(TimerHandler handler)
    {
        Handler = handler;
        // Close deactivates the object, which through OnDisable also stops further label
        // refreshes.
        Handler.OnTimeFinish += Close;
        this.gameObject.SetActive(true);
    }

    public void Close()
    {
        this.gameObject.SetActive(false);
    }

    //show special offer message
    public void OnPointerClick(PointerEventData eventData)
    {
        Linker.Link.SpecialOfferHandler.ShowSPMessage();
    }

    public string GetLabel(TimerMode mode)
    {
        // Modes without a case here leave the label empty.
        string result = string.Empty;
        switch (mode)
        {
            case TimerMode.ThreePart:
                result = GetThreePart();
                break;
            case TimerMode.SpecialOfferMenu:
                result = GetSpecialOfferMenu();
                break;
        }
        return result;
    }

    public string GetThreePart()
    {
        // Units are added only when positive, and seconds only when Day is zero. For example, Day
        // 0, Hour 2, Minute 5 and Second 9 gives the hour part, the minute part, a joining word
        // and then the seconds.
        string text = " ";
        if (Handler.LabelInfo.Day > 0)
        {
            text = string.Format(" {0} روز و", Handler.LabelInfo.Day);
        }

        if (Handler.LabelInfo.Hour > 0)
        {
            text += string.Format(" {0} ساعت و", Handler.LabelInfo.Hour);
        }

        if (Handler.LabelInfo.Minute > 0)
        {
            text += string.Format(" {0} دقیقه", Handler.LabelInfo.Minute);
        }

        if (Handler.LabelInfo.Day <= 0)
        {
            string pr = string.Empty;
            if (Handler.LabelInfo.Minute > 0) pr = " و ";
            text += string.Format(pr + "{0} ثانیه", Handler.LabelInfo.Second);
        }

        return Fa.faConvert(text);
    }

    public string GetSpecialOfferMenu()
    {
        // Only the largest nonzero unit follows the prefix word. For example, Day 0 and Hour 3
        // shows just the three hours, and seconds appear only when Day, Hour and Minute are all
        // zero.
        string text = "فقط ";
        if (Handler.LabelInfo.Day > 0)
        {
            text += Handler.LabelInfo.Day.ToString() + " روز";
        }
        else if (Handler.LabelInfo.Hour > 0)
        {
            text += Handler.LabelInfo.Hour.ToString() + " ساعت";
        }
        else if (Handler.LabelInfo.Minute > 0)
        {
            text += Handler.LabelInfo.Minute.ToString() + " دقیقه";
        }
        else
        {
            text += Handler.LabelInfo.Second.ToString() + " ثانیه";
        }

        return Fa.faConvert(text);
    }
}

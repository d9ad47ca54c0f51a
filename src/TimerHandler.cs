using System;
using UnityEngine;

/// <summary>
/// Counts a number of seconds down in Update; LabelInfo holds what is left.
/// </summary>
public class TimerHandler : MonoBehaviour
{
    public event Action OnUpdateTime;
    public event Action OnTimeFinish;
    [HideInInspector]
    public TimerLabelInfoStruct LabelInfo;

    float TimeLeft;
    bool Running;
    Action OnFinish;

    /// <summary>
    /// The coins every new wallet starts with.
    /// </summary>
    public static int GetStartingCoins()
    {
        return 100;
    }

    /// <summary>
    /// Starts counting seconds down; onFinish runs at zero. A running timer starts again only when
    /// restart is set.
    /// </summary>
    public void StartTimer(int seconds, Action onFinish, bool restart)
    {
        if (Running && !restart)
            return;
        TimeLeft = seconds;
        OnFinish = onFinish;
        Running = true;
        UpdateLabel();
    }

    void Update()
    {
        if (!Running)
            return;
        TimeLeft = Math.Max(0, TimeLeft - Time.deltaTime);
        UpdateLabel();
        if (TimeLeft > 0)
            return;
        Running = false;
        var onFinish = OnFinish;
        if (OnTimeFinish != null)
            OnTimeFinish();
        if (onFinish != null)
            onFinish();
    }

    void UpdateLabel()
    {
        int total = (int)Math.Ceiling(TimeLeft);
        var label = new TimerLabelInfoStruct { Day = total / 86400, Hour = total % 86400 / 3600, Minute = total % 3600 / 60, Second = total % 60 };
        if (label.Equals(LabelInfo))
            return;
        LabelInfo = label;
        if (OnUpdateTime != null)
            OnUpdateTime();
    }
}

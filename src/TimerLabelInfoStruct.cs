using System;

/// <summary>
/// The time a timer has left, in days, hours, minutes and seconds.
/// </summary>
[Serializable]
public struct TimerLabelInfoStruct
{
    public int Day;
    public int Hour;
    public int Minute;
    public int Second;
}

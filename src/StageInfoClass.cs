using System;

[Serializable]
public class StageInfoClass
{
    /// <summary>
    /// 1 turns the stage on.
    /// </summary>
    public int st;
}

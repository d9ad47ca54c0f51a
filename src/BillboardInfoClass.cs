using System;

/// <summary>
/// The billboard stage: shown until its end time et (Tehran timestamp), under message id cnt.
/// </summary>
[Serializable]
public class BillboardInfoClass : StageInfoClass
{
    public double et;
    public int cnt;
}

using System;

[Serializable]
public class GiftLogClass
{
    /// <summary>
    /// Videos seen since the last lock, and the unix time at which the video ads unlock again.
    /// </summary>
    public int SeenAdsCount;
    public double UnlockAdsTimestamp;
}

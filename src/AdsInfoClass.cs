/*
 * Serializable ad settings: adB, the stage settings and the video settings.
 */
using System;

[Serializable]
public class AdsInfoClass
{
    public int adB;
    public AdsStagesClass stg;
    public VideoAdsInfoClass vid;
}

/*
 * Serializable wrapper whose navbn holds the native banner stage settings.
 */
using System;

[Serializable]
public class AdsStagesClass
{
    public NativeBannerStagesClass navbn;
}

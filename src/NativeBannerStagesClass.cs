using System;

/// <summary>
/// One entry a native banner stage: end of level, gift menu, in level, map menu, end of season,
/// shop, magic box and the billboard.
/// </summary>
[Serializable]
public class NativeBannerStagesClass
{
    public StageInfoClass el, gm, ba, ma, es, sh, mg;
    public BillboardInfoClass bi;
}

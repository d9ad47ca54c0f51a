using System;

/// <summary>
/// Rewarded video settings: st 1 turns the buttons on, nt names the network ("tapsell" or
/// "tapligh"), lim videos may be seen before the ads lock for lockSec seconds.
/// </summary>
[Serializable]
public class VideoAdsInfoClass
{
    public int st;
    public string nt;
    public int lim;
    public int lockSec;
}

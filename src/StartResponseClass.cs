using System;

/// <summary>
/// The server's answer to the start request: the ads settings, the server's Tehran timestamp and
/// the invite-by-step state.
/// </summary>
[Serializable]
public class StartResponseClass
{
    public AdsInfoClass ads;
    public double ts;
    public InviteByStepClass inv;
}

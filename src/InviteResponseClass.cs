using System;

/// <summary>
/// The server's answer to a registration by an inviter's code: Status 1 when the code is known.
/// </summary>
[Serializable]
public class InviteResponseClass
{
    public int Status;
}

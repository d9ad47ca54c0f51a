using System;

/// <summary>
/// A queued message: its type and its value (the coins of a gift, the id of a billboard).
/// </summary>
[Serializable]
public class MessageClass
{
    public string Type;
    public int Value;
}

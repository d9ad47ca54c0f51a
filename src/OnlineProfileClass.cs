/*
 * Player's online data: an invitation code and whether registration is done.
 */
using System;

[Serializable]
public class OnlineProfileClass
{
    public string InvitionCode;
    public bool IsRegister;
}

/*
 * Serializable record of the message ids the player has already seen.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class MessageLogClass
{
    public List<int> SeenMessageIds=new List<int>();
}

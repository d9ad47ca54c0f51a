/*
 * Keeps the player's pending messages in a list. Each public method appends one MessageClass with
 * a fixed type string and a value, and logs it; invite-by-step entries always carry 0, and
 * repeated calls add duplicate entries.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The queue of messages waiting for the player.
/// </summary>
public class MessageManager : MonoBehaviour
{
    public List<MessageClass> Messages = new List<MessageClass>();

    public void AddInviteByStepMessage()
    {
        Add("InviteByStep", 0);
    }

    public void AddGiftMessage(int coin)
    {
        Add("Gift", coin);
    }

    public void AddBillboardMessage(int id)
    {
        Add("Billboard", id);
    }

    void Add(string type, int value)
    {
        Messages.Add(new MessageClass { Type = type, Value = value });
        Debug.Log(string.Format("Message queued: {0} {1}", type, value));
    }
}

/*
 * Serializable invite-by-step settings, holding the Gift as an integer.
 */
using System;

[Serializable]
public class InviteByStepInfoClass
{
    public int Gift;
}

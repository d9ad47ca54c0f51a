/*
 * A day's challenge as a list of steps, starting empty.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class DailyChallengeClass
{
    public List<DCStepInfoClass> stps = new List<DCStepInfoClass>();
}

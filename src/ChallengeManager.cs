using System;

[Serializable]
public class ChallengeManager
{
    /// <summary>
    /// The points a word earns, by its length.
    /// </summary>
    public static readonly int[] Points = { 0, 0, 0, 10, 20, 35, 50, 70, 90, 115, 140 };

    public DailyChallengeClass TodayChallange;
    public int CurStepId;
}

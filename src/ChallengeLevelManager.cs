using UnityEngine;

/// <summary>
/// The daily challenge being played: DcIsActive while it is on, CurStepInfo its current step.
/// </summary>
public class ChallengeLevelManager : MonoBehaviour
{
    public ChallengeManager CurManager;
    public bool DcIsActive;

    public DCStepInfoClass CurStepInfo
    {
        get { return CurManager.TodayChallange.stps[CurManager.CurStepId]; }
    }
}

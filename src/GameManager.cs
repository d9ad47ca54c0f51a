/*
 * Each Awake replaces the static Profile with a new one; TutPassed is a per-object flag.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
    public static Profile Profile;
    public bool TutPassed;

    void Awake()
    {
        Profile = new Profile();
    }
}

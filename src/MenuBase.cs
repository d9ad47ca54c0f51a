using UnityEngine;

/// <summary>
/// What MenuManager keeps of every menu: the back key goes to the top one's OnBackPressed.
/// </summary>
public abstract class Menu : MonoBehaviour
{
    public abstract void OnBackPressed();
}

/*
 * Shows or hides the loading panel by switching its own object on and off.
 */
using UnityEngine;

public class LoadPanel : MonoBehaviour
{
    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}

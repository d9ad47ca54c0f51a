using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// A menu that pops up and down over TweenTime seconds; Tweening is set meanwhile.
/// </summary>
public class PopUpMenu<T> : Menu<T> where T : PopUpMenu<T>
{
    public float TweenTime = 0.3f;
    [HideInInspector]
    public bool Tweening;

    public void ShowMenu()
    {
        Open();
        ShowInitMenu();
    }

    /// <summary>
    /// Pops up a menu that Open has already put on the screen; a close still under way is dropped.
    /// </summary>
    public void ShowInitMenu()
    {
        StopAllCoroutines();
        StartCoroutine(Tween(null));
    }

    /// <summary>
    /// Pops the menu down and then calls onClose; immediate skips the tween. A menu that is not
    /// open is left as it is.
    /// </summary>
    public void CloseMenu(Action onClose, bool immediate)
    {
        if (!MenuManager.Instance.IsOpen(this))
            return;
        if (!immediate)
        {
            StartCoroutine(Tween(() => CloseMenu(onClose, true)));
            return;
        }
        Close();
        if (onClose != null)
            onClose();
    }

    IEnumerator Tween(Action onEnd)
    {
        Tweening = true;
        for (float time = 0; time < TweenTime; time += Time.deltaTime)
            yield return null;
        Tweening = false;
        if (onEnd != null)
            onEnd();
    }
}

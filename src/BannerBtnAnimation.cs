using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The interval banner's button: it comes up with the ad's icon and goes when there is no ad.
/// </summary>
public class BannerBtnAnimation : MonoBehaviour
{
    public RawImage Icon;

    public void Prepare(bool show, Texture2D icon)
    {
        Icon.texture = icon;
        gameObject.SetActive(show);
    }
}

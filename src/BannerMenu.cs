using ArabicSupport;
using Tapsell;
using UnityEngine.UI;

/// <summary>
/// Shows a native banner ad full screen. It is in the scene from the start, so Instance is set,
/// and hides itself until it is shown.
/// </summary>
public class BannerMenu : SimpleMenu<BannerMenu>
{
    public RawImage Banner;
    public RawImage Icon;
    public Text Title;
    public Text Description;
    public Text BtnLabel;

    NativeBannerHandler Handler;

    protected override void Awake()
    {
        base.Awake();
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Only an ad with an icon and a banner image can be shown here.
    /// </summary>
    public bool CheckAd(TapsellMediationNativeBannerAd ad)
    {
        return ad.getIcon() != null && ad.getLandscapeBannerImage() != null;
    }

    public void Init(NativeBannerHandler handler)
    {
        Handler = handler;
        Banner.texture = handler.Ad.getLandscapeBannerImage();
        Icon.texture = handler.Ad.getIcon();
        Title.text = ArabicFixer.Fix(handler.Ad.getTitle());
        Description.text = ArabicFixer.Fix(handler.Ad.getDescription());
        BtnLabel.text = ArabicFixer.Fix(handler.Ad.getCallToAction());
    }

    public void InitAndShow(NativeBannerHandler handler)
    {
        Init(handler);
        Show();
    }

    public void OnBannerClick()
    {
        Handler.OnBannerClick();
    }

    public void OnCloseClick()
    {
        Hide();
        Handler.OnCloseBannerMenu();
    }

    public override void OnBackPressed()
    {
        OnCloseClick();
    }
}

using UnityEngine;

/// <summary>
/// The hub every script reads as Linker.Link; the scene's managers are set on it in the inspector.
/// </summary>
public class Linker : MonoBehaviour
{
    public static Linker Link;

    public GameManager GameMg;
    public ChallengeLevelManager ChallengeLevelMg;
    public SpecialOfferManager SpecialOfferHandler;
    public ServerManager Server;
    public MessageManager Message;
    public NetworkManager Network;
    public InvitionManager InviteMg;
    public DialogBox DialogBox;
    public TapsellBannerManager TapsellBannerHandler;
    public VideoAdsManager VideoAdsHandler;
    public LoadPanel LoadPanel;

    void Awake()
    {
        Link = this;
    }
}

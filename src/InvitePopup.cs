/*
 * Invite popup showing referral rewards and the user's referral code. Start fills the labels from
 * the first invitedate entry of the stored common user data. A later InviteData notification
 * overwrites them with the record it carries. Both share buttons post "RefferalCodeShare". The
 * claim button swaps this popup for the enter-code popup.
 */
using AssemblyCSharp;
using JsonData;
using UnityEngine;
using UnityEngine.UI;

public class InvitePopup : MonoBehaviour
{
  
    public const string InviteData = "InviteData";

    public Button FacebookButton;
    public Button RefrralClameButton;
    public Button ShareRefferalCodeButton;
    public Text OfferCoinText;
    public Text OfferHammerText;
    public Text InviteCoinText;
    public Text ReffralCodeText;
    // Start is called before the first frame update
    void Start()
    {
        RefrralClameButton.onClick.AddListener(ShowEnterCodePopup);
        // The Facebook button posts the same notification, so both buttons trigger the same share
        // handling.
        ShareRefferalCodeButton.onClick.AddListener(() => { this.PostNotification("RefferalCodeShare"); });
        FacebookButton.onClick.AddListener(() => { this.PostNotification("RefferalCodeShare"); });
        // Runs once at start. It needs invitedate to have at least one entry.
        SetInviteData();
    }
    private void OnEnable()
    {
        this.AddObserver(InviteDataReceived, InviteData);


    }
    private void OnDisable()
    {
        this.RemoveObserver(InviteDataReceived, InviteData);
        
    }
    // Update is called once per frame
    void Update()
    {

    }
    public void HideInvitePopup()
    {
        gameObject.SetActive(false);
        this.PostNotification("HideMainOverlay");
    }

    public void ShowEnterCodePopup()
    {
        // Hides directly and does not post "HideMainOverlay", so the request to show the
        // enter-code popup is the only notification.
        gameObject.SetActive(false);
        this.PostNotification("ShowEnterCodePopup");
    }
    public void InviteDataReceived(object sender, object args)
    {
        // args must be a JsonUtils.InviteData. Its four string fields go straight into the labels.
        JsonUtils.InviteData referral = (JsonUtils.InviteData)args;
        OfferCoinText.text = referral.InviteeCoins;
        OfferHammerText.text = referral.InviteeHammer;
        InviteCoinText.text = referral.InvitorCoins;
        ReffralCodeText.text = referral.RefferCode;

    }

    public void SetInviteData()
    {
        JsonUtils.CommonUserData commonData = PlayerConfig.GetCommonUserData();
        JsonUtils.InviteData referral = commonData.invitedate[0];
        OfferCoinText.text = referral.InviteeCoins;
        OfferHammerText.text = referral.InviteeHammer;
        InviteCoinText.text = referral.InvitorCoins;
        ReffralCodeText.text = referral.RefferCode;
    }
}

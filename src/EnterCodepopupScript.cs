/*
 * Popup for redeeming a referral code. EnterCodeButton posts the typed code as
 * "EnterCodeTableData" and clears the field. The outcome comes back through one of three
 * notifications, observed only while the popup is enabled. Success closes the popup; an
 * already-used or invalid code shows the Status text from the response.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnterCodepopupScript : MonoBehaviour
{
    public const string SuccessRedeem = "SuccessRedeem";
    public const string AlreadyRedeem = "AlreadyRedeem";
    public const string InvalidCode = "InvalidCode";
    public Button CloseButton;
    public Button EnterButton;


    public Text EnterCodeText;
    public Text ErrorMessageText;
    
    // Start is called before the first frame update
    void Start()
    {
        CloseButton.onClick.AddListener(() =>
        {
            SoundManager.instance.StartAudioClickSound();
            HideEnterCodepopup();
        });
        EnterButton.onClick.AddListener(EnterCodeButton);

        // Done only in Start, which runs once for this component.
        ErrorMessageText.text = string.Empty;
    }
    private void OnEnable()
    {
        this.AddObserver(RedeemSuccessfull, SuccessRedeem);
        this.AddObserver(RedeemAlreadyCode, AlreadyRedeem);
        this.AddObserver(InvalidRedeemCode, InvalidCode);
    }
    private void OnDisable()
    {
        this.RemoveObserver(RedeemSuccessfull, SuccessRedeem);
        this.RemoveObserver(RedeemAlreadyCode, AlreadyRedeem);
        this.RemoveObserver(InvalidRedeemCode, InvalidCode);
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void HideEnterCodepopup()
    {
        gameObject.SetActive(false);
        this.PostNotification("HideMainOverlay");
    }
    public void EnterCodeButton()
    {
        string ReferralCode = EnterCodeText.text;
        // An empty code posts nothing and keeps the field as it is.
        if (!string.IsNullOrEmpty(ReferralCode))
        {
            this.PostNotification("EnterCodeTableData", ReferralCode);
            EnterCodeText.text = string.Empty;
        }
        
    }

    public void RedeemSuccessfull(object sender, object args)
    {
        HideEnterCodepopup();
    }

    public void RedeemAlreadyCode(object sender, object args)
    {
        // Both failure handlers expect a RefrralCodeData and show its Status string unchanged.
        JsonData.JsonUtils.RefrralCodeData message = (JsonData.JsonUtils.RefrralCodeData)args;
        ErrorMessageText.text = message.Status;
    }
    public void InvalidRedeemCode(object sender, object args)
    {
        JsonData.JsonUtils.RefrralCodeData message = (JsonData.JsonUtils.RefrralCodeData)args;
        ErrorMessageText.text = message.Status;
    }
}

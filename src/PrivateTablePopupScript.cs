/*
 * Private table popup for joining by code or creating a table. Both actions post "ShowPopup" and
 * then call GameController.Instance. A rejected code comes back as PRIVATE_TABLE_CODE_INVALID,
 * observed only while enabled. It posts "HidePopup" and shows an error line in MessageText.
 * Closing deactivates the popup and posts "HideMainOverlay".
 */
using AssemblyCSharp;
using UnityEngine;
using UnityEngine.UI;

public class PrivateTablePopupScript : MonoBehaviour
{
    public const string PRIVATE_TABLE_CODE_INVALID = "PrivateTablePopupScript.CodeInvalid";
    public Text EnterCodeText;

    public Button EnterButton;
    public Button CreateButton;
    public Button btnClose;

    public Text MessageText;
    // Start is called before the first frame update
    void Start()
    {
        // The error line starts hidden and appears only through ShowMessage.
        HideMessage();
        btnClose.onClick.AddListener(() =>
        {
            SoundManager.instance.StartAudioClickSound();
            HidePrivateTablePopup();
        });
        EnterButton.onClick.AddListener(EnterinTable);
        CreateButton.onClick.AddListener(CreaterTable);
    }
    private void OnEnable()
    {
        this.AddObserver(CodeInvalid, PRIVATE_TABLE_CODE_INVALID);
    }
    private void OnDisable()
    {
        this.RemoveObserver(CodeInvalid, PRIVATE_TABLE_CODE_INVALID);
    }

    private void CodeInvalid(object sender, object args)
    {
        // Hides the popup shown by EnterinTable before the error text appears.
        this.PostNotification("HidePopup");
        ShowMessage("Entered code is not valid");
    }

    public void ShowPrivateTablePopup()
    {
        gameObject.SetActive(true);
    }

    public void HidePrivateTablePopup()
    {
        gameObject.SetActive(false);
        this.PostNotification("HideMainOverlay");
    }

    public void EnterinTable()
    {
        SoundManager.instance.StartAudioClickSound();
        string TableCode = EnterCodeText.text;
        // A null or empty code does nothing apart from the click sound.
        if(TableCode != null && ! TableCode.Equals(string.Empty))
        {
            // The "ShowPopup" notification is posted before the join request starts.
            this.PostNotification("ShowPopup");
            GameController.Instance.JoinPrivateTable(TableCode);
        }
    }

    public void CreaterTable()
    {
        SoundManager.instance.StartAudioClickSound();
        // Creating needs no input, so it always posts "ShowPopup" and calls CreatePrivateTable.
        this.PostNotification("ShowPopup");
        GameController.Instance.CreatePrivateTable();
    }

    public void ShowMessage()
    {
        // Shows whatever text MessageText already holds.
        MessageText.gameObject.SetActive(true);
    }

    public void ShowMessage(string Message)
    {
        MessageText.gameObject.SetActive(true);
        MessageText.text = Message;
    }

    public void HideMessage()
    {
        MessageText.gameObject.SetActive(false);
    }
}

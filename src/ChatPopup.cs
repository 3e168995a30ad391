/*
 * Chat popup that sends one text message through the SEND_MESSAGE notification and then closes.
 * Typed text and the four preset buttons share one path: presets write into the input field and
 * call GetMessageFromInputField. A message arriving on SEND_DEFAULT_MESSAGE is forwarded the same
 * way. Closing posts PopupHandler.CLOSE_OVERLAY.
 */
using AssemblyCSharp;
using JsonData;
using UnityEngine;
using UnityEngine.UI;

public class ChatPopup : MonoBehaviour
{
    public static readonly string SEND_MESSAGE = "ChatPopUp.SendMessage";
    public static readonly string SEND_DEFAULT_MESSAGE = "ChatPopUp.SendDefaultMessage";

    public Button CloseButton;

    public InputField MessageInput;
    public Button SendMessageButton;
    public Button ChatMessage1;
    public Button ChatMessage2;
    public Button ChatMessage3;
    public Button ChatMessage4;
    // Start is called before the first frame update
    void Start()
    {
        CloseButton.onClick.AddListener(HidePopup);
        SendMessageButton.onClick.AddListener(GetMessageFromInputField);
        // Each preset button passes a fixed index that SetTextOnMessage maps to a phrase.
        ChatMessage1.onClick.AddListener(() => SetTextOnMessage(0));
        ChatMessage2.onClick.AddListener(() => SetTextOnMessage(1));
        ChatMessage3.onClick.AddListener(() => SetTextOnMessage(2));
        ChatMessage4.onClick.AddListener(() => SetTextOnMessage(3));
    }
    private void OnEnable()
    {
        // The subscription exists only while the popup is active. HidePopup deactivates the
        // object, which removes it again through OnDisable.
        this.AddObserver(SendDefaultMessage, SEND_DEFAULT_MESSAGE);
    }
    private void OnDisable()
    {
        this.RemoveObserver(SendDefaultMessage, SEND_DEFAULT_MESSAGE);
    }
    // Update is called once per frame
    void Update()
    {

    }
    public void HidePopup()
    {
        gameObject.SetActive(false);
        this.PostNotification(PopupHandler.CLOSE_OVERLAY);
    }
    public void GetMessageFromInputField()
    {
        string InputFieldText = MessageInput.text;
        // Empty input sends nothing and leaves the popup open.
        if (!string.IsNullOrEmpty(InputFieldText))
        {
            this.PostNotification(SEND_MESSAGE, InputFieldText);
            // The field is cleared before hiding so the next opening starts empty.
            MessageInput.text = string.Empty;

            HidePopup();
        }
    }

    public void SetTextOnMessage(int position)
    {
        if (position == 0)
        {
            MessageInput.text = "Please play Blind";
        }
        else if (position == 1)
        {
            MessageInput.text = "Please play Fast";
        }
        else if (position == 2)
        {
            MessageInput.text = "That's how you win it";
        }
        else if (position == 3)
        {
            MessageInput.text = "I Love Unique TeenPatti";
        }
        // An index outside 0–3 leaves the field unchanged, so whatever is typed is sent, or
        // nothing if it is empty.
        GetMessageFromInputField();

    }

    public void SendDefaultMessage(object sender, object args)
    {
        // args must be a JsonUtils.ChattingMessage. Only its Message text is re-posted.
        JsonUtils.ChattingMessage messageTosend = (JsonUtils.ChattingMessage)args;
        this.PostNotification(SEND_MESSAGE, messageTosend.Message);
        HidePopup();
    }
}

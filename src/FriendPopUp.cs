/*
 * Switches a friends popup between seven sub-panels. Each show method turns one panel on and the
 * others off. The received and sent views also keep requestPanel on, acting as their container.
 * Awake stores a static instance so other code can reach the popup. Closing hides the popup, posts
 * "HideMainOverlay" and resets the request group so invite is on next time. Friend, gift and
 * search panels keep whatever state they had.
 */
using UnityEngine;
using UnityEngine.UI;

public class FriendPopUp : MonoBehaviour
{
    /// <summary>
    /// Each Awake overwrites this, so it holds the last popup that woke. It stays null until one
    /// wakes.
    /// </summary>
    public static FriendPopUp instance;
    public Button CloseBtn;
    public Button cBack;
    public GameObject friendPanel;
    public GameObject requestPanel;
    public GameObject receivedPanel;
    public GameObject sentPanel;
    public GameObject invitePanel;
    public GameObject giftPanel;
    public GameObject searchPanel;

    // Use this for initialization
    private void Awake()
    {
        instance = this;
    }
    void Start()
    {
        CloseBtn.onClick.AddListener(
       () =>
       {
           SoundManager.instance.StartAudioClickSound();
           HidePopup();
       });

        // Does the same as friendShow: it plays the click sound and returns to the friend panel.
        cBack.onClick.AddListener(
       () =>
       {
           SoundManager.instance.StartAudioClickSound();
           friendPanel.gameObject.SetActive(true);
           requestPanel.gameObject.SetActive(false);
           giftPanel.gameObject.SetActive(false);
           invitePanel.gameObject.SetActive(false);
           searchPanel.gameObject.SetActive(false);
           receivedPanel.gameObject.SetActive(false);
           sentPanel.gameObject.SetActive(false);
       });
    }

    /// <summary>
    /// Does not touch friend, gift or search panels. After a close from the friend panel, both
    /// friend and invite are active.
    /// </summary>
    public void HidePopup()
    {
        this.gameObject.SetActive(false);
        this.PostNotification("HideMainOverlay");
        invitePanel.gameObject.SetActive(true);
        requestPanel.gameObject.SetActive(false);
        receivedPanel.gameObject.SetActive(false);
        sentPanel.gameObject.SetActive(false);
    }

    public void friendShow()
    {
        SoundManager.instance.StartAudioClickSound();
        friendPanel.gameObject.SetActive(true);
        requestPanel.gameObject.SetActive(false);
        invitePanel.gameObject.SetActive(false);
        giftPanel.gameObject.SetActive(false);
        searchPanel.gameObject.SetActive(false);
        receivedPanel.gameObject.SetActive(false);
        sentPanel.gameObject.SetActive(false);
    }
    public void requestShow()
    {
        SoundManager.instance.StartAudioClickSound();
        friendPanel.gameObject.SetActive(false);
        requestPanel.gameObject.SetActive(true);
        invitePanel.gameObject.SetActive(false);
        giftPanel.gameObject.SetActive(false);
        searchPanel.gameObject.SetActive(false);
        receivedPanel.gameObject.SetActive(false);
        sentPanel.gameObject.SetActive(false);
    }
    public void inviteShow()
    {
        SoundManager.instance.StartAudioClickSound();
        friendPanel.gameObject.SetActive(false);
        requestPanel.gameObject.SetActive(false);
        invitePanel.gameObject.SetActive(true);
        giftPanel.gameObject.SetActive(false);
        searchPanel.gameObject.SetActive(false);
        receivedPanel.gameObject.SetActive(false);
        sentPanel.gameObject.SetActive(false);
    }
    public void giftShow()
    {
        SoundManager.instance.StartAudioClickSound();
        friendPanel.gameObject.SetActive(false);
        requestPanel.gameObject.SetActive(false);
        invitePanel.gameObject.SetActive(false);
        giftPanel.gameObject.SetActive(true);
        searchPanel.gameObject.SetActive(false);
        receivedPanel.gameObject.SetActive(false);
        sentPanel.gameObject.SetActive(false);
    }
    public void searchShow()
    {
        SoundManager.instance.StartAudioClickSound();
        friendPanel.gameObject.SetActive(false);
        requestPanel.gameObject.SetActive(false);
        invitePanel.gameObject.SetActive(false);
        giftPanel.gameObject.SetActive(false);
        searchPanel.gameObject.SetActive(true);
        receivedPanel.gameObject.SetActive(false);
        sentPanel.gameObject.SetActive(false);
    }
    /// <summary>
    /// Keeps requestPanel active alongside receivedPanel, so the received list appears within the
    /// request view.
    /// </summary>
    public void receivedShow()
    {
        SoundManager.instance.StartAudioClickSound();
        friendPanel.gameObject.SetActive(false);
        requestPanel.gameObject.SetActive(true);
        invitePanel.gameObject.SetActive(false);
        giftPanel.gameObject.SetActive(false);
        searchPanel.gameObject.SetActive(false);
        receivedPanel.gameObject.SetActive(true);
        sentPanel.gameObject.SetActive(false);
    }
    /// <summary>
    /// Like receivedShow, keeps requestPanel active so the sent list appears within the request
    /// view.
    /// </summary>
    public void sentShow()
    {
        SoundManager.instance.StartAudioClickSound();
        friendPanel.gameObject.SetActive(false);
        requestPanel.gameObject.SetActive(true);
        invitePanel.gameObject.SetActive(false);
        giftPanel.gameObject.SetActive(false);
        searchPanel.gameObject.SetActive(false);
        receivedPanel.gameObject.SetActive(false);
        sentPanel.gameObject.SetActive(true);
    }
}

using UnityEngine;
using UnityEngine.UI;

public class InboxPopup : MonoBehaviour
{
    public const string ListIsEmpty = "ListIsEmpty";
    public const string ListNotEmpty = "ListNotEmpty";

    public Button btnClose;
    public Button btnFaceBookSignIn;
    public Text CurrentRequestText;

    // Start is called before the first frame update
    void Start()
    {
        btnClose.onClick.AddListener(() =>
        {
            SoundManager.instance.StartAudioClickSound();
            HideInboxPopup();
        });
    }
    private void OnEnable()
    {
        this.AddObserver(GetListEmpty, ListIsEmpty);
        this.AddObserver(GetListNotEmpty, ListNotEmpty);

    }
    private void OnDisable()
    {
        this.RemoveObserver(GetListEmpty, ListIsEmpty);
        this.RemoveObserver(GetListNotEmpty, ListNotEmpty);
        
    }
    public void HideInboxPopup()
    {
        gameObject.SetActive(false);
        this.PostNotification("HideMainOverlay");
    }

    public void GetListEmpty(object sender, object args)
    {
        CurrentRequestText.gameObject.SetActive(true);
    }

    public void GetListNotEmpty(object sender, object args)
    {
        CurrentRequestText.gameObject.SetActive(false);
    }
}

/*
 * Shows a message popup whose OK button opens a web page only on Android. On other platforms the
 * button does nothing and the popup stays open. SetMessage and Show are separate, so the text is
 * set independently of showing.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpdatepopupScript : MonoBehaviour
{
    public Button OkButton;
    public Text Message;

    // Use this for initialization
    void Start()
    {
        OkButton.onClick.AddListener(
       () =>
       {
           if (UnityEngine.Application.platform == RuntimePlatform.Android)
               UnityEngine.Application.OpenURL("http://www.google.com");
       });
    }

    public void Show()
    {
        this.gameObject.SetActive(true);
    }

    public void SetMessage(string Msg)
    {
        Message.text = Msg;
    }
}

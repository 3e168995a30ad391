/*
 * Shows a message inside a popup nested under a parent overlay. Show activates the parent before
 * itself and then sets the text, and OK hides both. The object must have a parent transform.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class EventMessagePopup : MonoBehaviour
{
    public Button OkButton;
    public Text Message;

    // Use this for initialization
    void Start()
    {
        OkButton.onClick.AddListener(
         () =>
         {
             this.gameObject.SetActive(false);
             this.gameObject.transform.parent.gameObject.SetActive(false);
         });
    }

    public void Show(string message)
    {
        this.gameObject.transform.parent.gameObject.SetActive(true);
        this.gameObject.SetActive(true);
        Message.text = message;
    }
}

/*
 * Inbox popup that rebuilds its rows from notification data. Generatelist receives an InboxData
 * array on "GetNotificationList" and destroys the previous rows. It then posts ListIsEmpty or
 * ListNotEmpty, which this same component observes to show or hide CurrentRequestText.
 * HideInboxPopup deactivates it and posts "HideMainOverlay".
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class InboxPopup : MonoBehaviour
{
    public const string ListIsEmpty = "ListIsEmpty";
    public const string ListNotEmpty = "ListNotEmpty";

    public Button btnClose;
    public Button btnFaceBookSignIn;
    public Text CurrentRequestText;
    public GameObject CellPrefab;
    /// <summary>
    /// Rows created by the last Generatelist call, kept so the next call can destroy them.
    /// </summary>
    private List<GameObject> list = new List<GameObject>();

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
        this.AddObserver(Generatelist, "GetNotificationList");

    }
    private void OnDisable()
    {
        this.RemoveObserver(GetListEmpty, ListIsEmpty);
        this.RemoveObserver(GetListNotEmpty, ListNotEmpty);
        this.RemoveObserver(Generatelist, "GetNotificationList");
        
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

    // One row per notification; a tap posts SendInboxRead with it.
    public void Generatelist(object sender, object args)
    {
        foreach (GameObject obj in list)
            Destroy(obj);
        // Clears the references to the destroyed rows so the list holds only the rows of the
        // current call.
        list.Clear();
        JsonData.JsonUtils.InboxData[] data = (JsonData.JsonUtils.InboxData[])args;
        // The notification is handled by GetListEmpty or GetListNotEmpty on this object, toggling
        // the empty-state text.
        this.PostNotification(data.Length == 0 ? ListIsEmpty : ListNotEmpty);
        for (int i = 0; i < data.Length; i++)
        {
            // Copying into a loop-scoped local gives each click handler its own item instead of a
            // shared index.
            JsonData.JsonUtils.InboxData item = data[i];
            GameObject obj = Instantiate(CellPrefab);
            // Passing false keeps the prefab's local layout values under this parent rather than
            // its world position.
            obj.transform.SetParent(gameObject.transform, false);
            // The row shows i + 1 before the message, so index 0 is numbered "1.".
            obj.GetComponent<NotificationListItemScript>().SetDetailOfOffer(item, i);
            obj.GetComponent<Button>().onClick.AddListener(() => this.PostNotification("SendInboxRead", item));
            list.Add(obj);
        }
    }
}

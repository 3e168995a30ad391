/*
 * Buy popup with two close buttons. Either button hides the popup and posts HideMainOverlay. While
 * the popup is enabled it listens for dataRecive and hides its text element when that notification
 * arrives.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuyPopup : MonoBehaviour {
	#region Public Variable
	public const string dataRecive = "dataRecive";
    public Button btnClose;
    public Button btnClose1;
	public Text text;
	#endregion
	#region Register and unregister notification observers
	void OnEnable()
	{
		// Listening follows the enabled state, so a dataRecive posted while the popup is hidden
		// leaves the text visible the next time the popup is shown.
		this.AddObserver(DataGet, dataRecive);
	}

	void OnDisable()
	{
		this.RemoveObserver(DataGet, dataRecive);
	}
	#endregion

	#region Public Methods
	public void ShowSettingPopup ()
	{
        this.gameObject.SetActive (true);
	}


	public void HideBuyPopup ()
	{
		this.gameObject.SetActive (false);
		this.PostNotification ("HideMainOverlay");
	}
	#endregion
	#region Main Methods
	// Use this for initialization
	void Start () {

		// Both buttons share the same handler, so the two close paths behave the same way.
		btnClose.onClick.AddListener (HideBuyPopup);
        btnClose1.onClick.AddListener(HideBuyPopup);
    }

	// Update is called once per frame
	void Update () {
		
	}
	#endregion
	#region Other Methods
	public void DataGet(object sender, object args)
	{
		
		text.gameObject.SetActive (false);
	}
	#endregion
}

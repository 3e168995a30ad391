using UnityEngine;
using UnityEngine.UI;

public class RangePopupScript : MonoBehaviour 
{
	public Button btnClose;
	public void ShowSettingPopup ()
	{
		this.gameObject.SetActive (true);
	}


	/// <summary>
	/// Hiding posts "HideMainOverlay", while ShowSettingPopup posts nothing.
	/// </summary>
	public void HideBuyPopup ()
	{
		this.gameObject.SetActive (false);
		this.PostNotification ("HideMainOverlay");
	}
	#region Main Methods
	// Use this for initialization
	void Start () {

		btnClose.onClick.AddListener (HideBuyPopup);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	#endregion
}

/*
 * Shows and hides a panel by switching its own GameObject on and off. The close button is wired in
 * Start, and closing also posts HideMainOverlay.
 */
using UnityEngine;
using UnityEngine.UI;

public class AboutUsPopup : MonoBehaviour
{
	public Button btnClose;
	#region Public Methods
	public void ShowAboutUsPopup ()
	{
		this.gameObject.SetActive (true);
		
	}

	public void HideAboutUsPopup ()
	{
		this.gameObject.SetActive (false);
		this.PostNotification ("HideMainOverlay");
	}
	#endregion
	#region Main Methods
	// Use this for initialization
	void Start () {

		btnClose.onClick.AddListener (HideAboutUsPopup);
		
	}
	#endregion

}

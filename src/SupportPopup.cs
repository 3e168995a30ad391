/*
 * Shows or hides a support panel. Its close button plays a click sound, deactivates the panel and
 * posts HideMainOverlay.
 */
using UnityEngine;
using UnityEngine.UI;

public class SupportPopup : MonoBehaviour {
	
	public Button btnClose;

	public void ShowSupportPopup()
	{
		this.gameObject.SetActive (true);
	}

	public void HideSupportPopup()
	{
		this.gameObject.SetActive (false);
		this.PostNotification("HideMainOverlay");

	}

	void Start () {
		
		btnClose.onClick.AddListener (() => {
			
			SoundManager.instance.StartAudioClickSound();
			HideSupportPopup();
		});
		
	}
	

}

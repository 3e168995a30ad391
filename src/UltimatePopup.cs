using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Close-only popup. Its ShowSettingPopup activates this object, not the settings panel.
/// </summary>
public class UltimatePopUp : MonoBehaviour {

	public Button btnClose;



	// Use this for initialization
	void Start () {

		btnClose.onClick.AddListener (() => {
			
			SoundManager.instance.StartAudioClickSound();
			HidePopup();

		});

	}
	
	// Update is called once per frame
	void Update () {
		
		
	}

	// show the popup
	public void ShowSettingPopup()
	{
		this.gameObject.SetActive (true);
	}


	// hide the popup
	public void HidePopup()
	{
		this.gameObject.SetActive (false);
		// The main overlay is hidden with it.
		this.PostNotification("HideMainOverlay");

	}



}

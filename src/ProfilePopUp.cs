using UnityEngine;
using UnityEngine.UI;

public class ProfilePopUp : MonoBehaviour
{
	public Button btnClose;
	#region Main Methods
	// Use this for initialization
	void Start () {
		
		// The click sound plays before hiding, so SoundManager.instance must exist by then.
		btnClose.onClick.AddListener (()=>{
			SoundManager.instance.StartAudioClickSound();
			HidePopup();
		});

	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void HidePopup()
	{
		
		this.gameObject.SetActive(false);
		this.PostNotification ("HideMainOverlay");
	}
	#endregion
}

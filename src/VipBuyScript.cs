/*
 * VIP purchase panel. ShowSettingPopup activates it. ClosButton and Test are both wired in Start,
 * and each hides the panel and posts HideMainOverlay through a lambda with the same steps as
 * HideVipPopup.
 */
using UnityEngine;
using UnityEngine.UI;

public class VipBuyScript : MonoBehaviour 
{
	public Button ClosButton;
	public Button Test;
	public void ShowSettingPopup ()
	{
		this.gameObject.SetActive (true);
	}


	public void HideVipPopup ()
	{
		this.gameObject.SetActive (false);
		this.PostNotification ("HideMainOverlay");
	}
	// Use this for initialization
	void Start () 
	{
		ClosButton.onClick.AddListener (() => {
			this.gameObject.SetActive (false);
			this.PostNotification ("HideMainOverlay");
		});
		Test.onClick.AddListener (() => {
			this.gameObject.SetActive (false);
			this.PostNotification ("HideMainOverlay");
		});
	}
}

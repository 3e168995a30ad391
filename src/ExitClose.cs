/*
 * Hides this popup and asks listeners to hide the main overlay.
 */
using UnityEngine;

public class ExitClose : MonoBehaviour {
	public void HidePopup(){
		this.gameObject.SetActive (false);
		this.PostNotification("HideMainOverlay");
	}
}

/*
 * Quit closes the application. Cancel hides this dialog and posts HideMainOverlay.
 */
using UnityEngine;

public class QuitGame : MonoBehaviour {
	#region Public Methods
	public void Quit()
	{
		Application.Quit();
	}

	public void Cancel()
	{
		this.gameObject.SetActive (false);
		this.PostNotification ("HideMainOverlay");
	}
	#endregion
}

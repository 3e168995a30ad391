using UnityEngine;
using UnityEngine.UI;

public class Profil : MonoBehaviour
{
	public Button btnClose;
	#region Main Methods
	// Use this for initialization
	void Start () {
		
		btnClose.onClick.AddListener (HidePopup);

	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	/// <summary>
	/// Hides the profile and posts "HideMainOverlay" to clear the backdrop.
	/// </summary>
	public void HidePopup()
	{
		
		this.gameObject.SetActive(false);
		this.PostNotification ("HideMainOverlay");
	}
	#endregion
}

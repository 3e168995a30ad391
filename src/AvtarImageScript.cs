/*
 * Fills one avatar cell. The cell is highlighted when its image URL is the player's current
 * profile picture URL, then the image is downloaded into AvtarImage.
 */
using UnityEngine;
using UnityEngine.UI;
using JsonData;
using AssemblyCSharp;

public class AvtarImageScript : MonoBehaviour {
	#region Public Variable
	public Image AvtarImage;
	public GameObject HightLight;
	#endregion

	#region Main Methods
	// Use this for initialization
	void Start () {
		
	}
	#endregion
	public void SetDetailOfOffer(JsonUtils.AvtarPojo avatar)
	{
		PlayerDataModel playerData = PlayerConfig.GetPlayerData (); 
		// string.Equals does an exact, case-sensitive comparison, so URLs that differ only in
		// letter case do not highlight.
		if (playerData.ProfilePicUrl.Equals (avatar.Image)) 
		{
			HightLight.SetActive (true);
		} 
		else 
		{
			HightLight.SetActive (false);
		}

		// The coroutine runs on this component, so it stops if the cell is destroyed before the
		// download finishes.
		StartCoroutine (AssemblyCSharp.CommonUtils.SetImageFromURL (this, avatar.Image, AvtarImage));
	}
}

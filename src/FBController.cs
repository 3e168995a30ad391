using UnityEngine;


public class FBController : MonoBehaviour {
	
	public string AppLinkURL { get; private set; }
	
	public delegate void FacebookSuccessDelegate (string FacebookID, string Username, string Email, string ProfilePic);
	
	public delegate void FacebookFailureDelegate ();
	public GameObject Friend;

	// Use this for initialization
	public void init () {

	
	}

private void InitCallback()
 {
	

 }

	/// <summary>
	/// Setting Time.timeScale to 0 pauses scaled time for the whole game, not just this object; 1
	/// restores normal speed.
	/// </summary>
	private void OnHideUnity(bool isGameShown)
	{
			if (!isGameShown)
			{
					// Pause the game - we will need to hide
					Time.timeScale = 0;
			}
			else
			{
					// Resume the game - we're getting focus again
					Time.timeScale = 1;
			}
	}
}

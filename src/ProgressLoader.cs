/*
 * Loading indicator. Each fixed step, RotateImage turns 10 degrees, because Lerp with t = 1
 * returns the target. Every second the view shows the message followed by one to three dots. Show
 * sets the message, which defaults to the text the view had at Start, and activates the object.
 * Hide deactivates it, which stops the dot coroutine.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ProgressLoader : MonoBehaviour {
	#region Public Variable
	public UnityEngine.UI.Image RotateImage;
	public Text ProgressTextView;
	#endregion
	#region Private Variable
	private string ProgressText;
	private string InitialText;

	#endregion
	#region Main Methods
	// Use this for initialization
	void Start () {
		// A message set by Show(string) before the first Start is kept. Otherwise the view's
		// current text becomes the message.
		ProgressText = ProgressText ?? ProgressTextView.text;
		InitialText = ProgressTextView.text;
		StartCoroutine (AnimateLoadingText ());
	}

	// hiding stops the animation; once Start has run, each show starts it again
	void OnEnable () {
		// InitialText is still null on the first enable, so on that first enable only Start
		// launches the loop.
		if (InitialText != null)
			StartCoroutine (AnimateLoadingText ());
	}
	
	void FixedUpdate () {
		RotateImage.transform.rotation = Quaternion.Lerp(RotateImage.transform.rotation,Quaternion.Euler(0, 0, RotateImage.transform.rotation.eulerAngles.z - (10)), 1);
	}
	#endregion

	#region Public Methods
	public void Show()
	{
		ProgressText = InitialText;
		this.gameObject.SetActive (true);
	}



	public void Show(string Message)
	{
		ProgressText = Message;
		this.gameObject.SetActive (true);
	}

	public void Hide()
	{
		this.gameObject.SetActive (false);
	}
	#endregion

	#region Other Methods
	IEnumerator AnimateLoadingText()
	{
		int i = 1;
		while (true)
		{
			// ProgressText is read again on each pass, so a new message from Show appears within a
			// second.
			string ProgressString = ProgressText;

			// The dots cycle 1, 2, 3, 1. For example, "Loading" shows as "Loading.", "Loading..",
			// "Loading...".
			ProgressString+=new string('.', i);
			if (i == 3) 
			{
				i = 1;
			}
			else
			{
				i++;
			}

			ProgressTextView.text = ProgressString;
			yield return new WaitForSeconds(1);
		}
	}
	#endregion
}

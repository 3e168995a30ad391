/*
 * Reconnect notice. While the object is active, its Dots label cycles from one to five dots every
 * 0.2 seconds. The coroutine starts again on each enable and stops when Hide deactivates the
 * object.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ReconnectPopup : MonoBehaviour {
	#region Public Variables
	public UnityEngine.UI.Text Dots;
	#endregion

	#region Public Methods
	public void Show()
	{
		this.gameObject.SetActive (true);
	}

	public void Hide()
	{
		this.gameObject.SetActive (false);
	}
	#endregion

	#region Other Methods
	void OnEnable() 
	{
		StartCoroutine (AnimateDots());
	}

	IEnumerator AnimateDots()
	{
		int i = 1;
		while (true) 
		{
			// The wait comes first, so the label keeps its old text for 0.2 seconds after each
			// show.
			yield return new WaitForSeconds (0.2f);
			Dots.text = new string ('.', i);
			if (i == 5) 
			{
				i = 1;
			} 
			else 
			{
				i++;
			}
		}
	}
	#endregion
}

// Stand-in for the NativeShare plugin: no share sheet exists here; it records what it was asked to share.
using System.Collections.Generic;
using UnityEngine;

public class NativeShare : MonoBehaviour
{
	public List<string> Shared = new List<string> ();

	public void ShareScreenshotWithText (string text)
	{
		Shared.Add (text);
		Debug.Log ("NativeShare: " + text);
	}
}

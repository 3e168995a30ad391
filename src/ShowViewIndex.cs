/*
 * Moves this object's parent to sibling index 26, and back to the index it had when Start ran.
 */
using UnityEngine;

public class ShowViewIndex : MonoBehaviour 
{
	int SiblingIndex;

	void Start()
	{
		SiblingIndex 	= gameObject.transform.parent.gameObject.GetComponent<RectTransform>().GetSiblingIndex();
	}

	public void SetPositionOnTop()
	{
		gameObject.transform.parent.gameObject.GetComponent<RectTransform>().SetSiblingIndex(26);
	}

	/// <summary>
	/// If this runs before Start, SiblingIndex is still 0.
	/// </summary>
	public void Reset()
	{
		gameObject.transform.parent.gameObject.GetComponent<RectTransform>().SetSiblingIndex(SiblingIndex);
	}
}

/*
 * Lifts the parent UI element in front of its siblings and later puts it back. Start records the
 * parent's original sibling index, which Reset restores.
 */
using UnityEngine;

public class HammerIndex : MonoBehaviour {
	private int SiblingIndex ;

	void Start () {
		SiblingIndex = this.gameObject.transform.parent.gameObject.GetComponent<RectTransform>().GetSiblingIndex();
	}

	public void SetPositionOnTop(){
		// Index 26 is a fixed slot among the parent's siblings.
		this.gameObject.transform.parent.gameObject.GetComponent<RectTransform>().SetSiblingIndex(26);
	}

	public void Reset(){
		this.gameObject.transform.parent.gameObject.GetComponent<RectTransform>().SetSiblingIndex(SiblingIndex);
	}
}

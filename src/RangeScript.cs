/*
 * Builds a row of five cells from CellPrefab when the component starts. It destroys any earlier
 * cells and sets Content to 240 wide per cell and 667 high. It then parents each new cell under
 * this object and posts dataRecive. Clicking a cell only logs its index.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using JsonData;
using AssemblyCSharp;
public class RangeScript : MonoBehaviour {
	#region Notification Identifiers
	public const string GetBuyList = "GetBuyList";
	#endregion
	#region Public Variable
	public GameObject CellPrefab;
	public GameObject Content;
	#endregion
	#region Private Variable
	private int columCount = 3;
	private int rowCount;
	private int itemCount;
	private int ContentHeight = 667;
	private int ContentWidth;
	private List<GameObject> list = new List<GameObject>();
	#endregion
	#region Main Methods
	// Use this for initialization
	void Start () {
		Generatelist ();
	}
	#endregion
	#region Other Methods
	// Update is called once per frame
	void Update () {
		
	}
	public void Generatelist()
	{
		if (list.Count > 0) {
			for (int i = 0; i < list.Count; i++) {
				GameObject obj = list [i];
				Destroy (obj);
			}
			// Clearing after the destroy loop leaves the list holding only the cells from the
			// current build.
			list.Clear();
		}

		// The count is fixed at 5, so the width is always 1200. The else branch would apply only
		// to a count of 0 or 1.
		itemCount = 5;
		if (itemCount > 1) {
			ContentWidth = 240 * itemCount;
		} 
		else 
		{
			ContentWidth = 240;
		}
		RectTransform rect = Content.GetComponent<RectTransform>();
		if (rect != null) {
			rect.sizeDelta = new Vector2(ContentWidth,ContentHeight);
		} 
		for (int i = 0; i < itemCount; i++) 
		{

			GameObject obj = Instantiate (CellPrefab);

			AddListenerToButton (obj, i);

			obj.transform.SetParent (gameObject.transform, false);

			list.Add (obj);
		}
		this.PostNotification ("dataRecive");

	}

	public void AddListenerToButton(GameObject obj,int possition)
	{
		// possition is a parameter of this call, so each lambda keeps its own index rather than a
		// shared loop variable.
		obj.GetComponent<Button> ().onClick.AddListener (() => {
			OnClickedButton(possition);
		});
	}
	private void OnClickedButton(int i)
	{
		Debug.Log ("Clicked Button: " + i);
	}
	public void OnItemClikResponse(int Possition)
	{
		Debug.Log ("Click position= " + Possition);
	}
	#endregion
}

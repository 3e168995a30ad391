/*
 * Rebuilds an avatar grid each time the GetAvtarList notification arrives while the object is
 * enabled. It destroys the cells from the previous build and reads the avatar array from
 * PlayerConfig's common user data. It then sets the Content height for rows of three and makes one
 * cell per avatar under this object. Each cell shows its avatar and posts UpdateImage with that
 * avatar when clicked. Last, it posts dataRecive, which tells the popups that observe it that the
 * list is ready.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using JsonData;
using AssemblyCSharp;

public class AvtarListScript : MonoBehaviour {
	#region Notification Identifiers
	public const string GetAvtarList = "GetAvtarList";
	#endregion
	#region Public Variable
	public GameObject CellPrefab;
	public GameObject Content;
	#endregion
	#region Private Variable
	/// <summary>
	/// Cells per row. It is used here only to work out the Content height.
	/// </summary>
	private int columCount = 3;
	private int rowCount;
	private int itemCount;
	private int ContentHeight;
	private List<GameObject> list = new List<GameObject>();
	private List<string> avatarImageUrls = new List<string>();
	#endregion

	#region Register and unregister notification observers
	void OnEnable()
	{
		// The observer is tied to the enabled state, so a disabled list ignores GetAvtarList.
		this.AddObserver(Generatelist, GetAvtarList);
	}

	void OnDisable()
	{
		this.RemoveObserver(Generatelist, GetAvtarList);
	}
	#endregion
	#region Main Methods
	// Use this for initialization
	void Start ()
	{

	}

	// Update is called once per frame
	void Update () {

	}
	#endregion
	#region Other Methods
	public void Generatelist(object sender, object args)
	{
		if (list.Count > 0) {
			avatarImageUrls.Clear();
			for (int i = 0; i < list.Count; i++) {
				GameObject obj = list [i];
				Destroy (obj);
			}
		}
		JsonUtils.CommonUserData jsonObj = PlayerConfig.GetCommonUserData ();
		JsonData.JsonUtils.AvtarPojo[] data = jsonObj.AvatarImage;
		for (int i = 0; i < data.Length; i++) 
		{
			avatarImageUrls.Add (data [i].Image);
		}
		itemCount = data.Length;
		// Fewer than three avatars get a fixed height of 810. Otherwise each full row gets 450
		// plus 50 overall, so 6 avatars give 2 rows and a height of 950. Exactly 3 avatars give 1
		// row and 500.
		if (itemCount < columCount) {
			rowCount = 1;
			ContentHeight = 810;
		} 
		else 
		{
			rowCount = itemCount / columCount;  
			ContentHeight = 450 * rowCount + 50;
		}

		// A partial last row adds one more row. For example, 7 avatars give 7 / 3 = 2 rows, raised
		// to 3, so the height is 1400.
		if (itemCount > columCount && itemCount % columCount > 0) {
			rowCount++;
			ContentHeight = 450 * rowCount + 50;
		}
		RectTransform rect = Content.GetComponent<RectTransform>();
		if (rect != null) {
			// Only the height changes. The current width is kept, so the content grows downward.
			rect.sizeDelta = new Vector2(rect.rect.width, ContentHeight);
		} 
		for (int i = 0; i < itemCount; i++) 
		{

			GameObject obj = Instantiate (CellPrefab);

			AddListenerToButton (obj, data[i]);

			// With worldPositionStays false, the cell keeps the prefab's local position and scale
			// under its new parent.
			obj.transform.SetParent (gameObject.transform, false);

			AvtarImageScript avatarScript = obj.GetComponent<AvtarImageScript> ();

			avatarScript.SetDetailOfOffer (data[i]);

			list.Add (obj);
		}
		this.PostNotification ("dataRecive");

	}

	public void AddListenerToButton(GameObject obj,JsonUtils.AvtarPojo data)
	{
		// Each lambda captures the data parameter of its own call, so every button reports its own
		// avatar.
		obj.GetComponent<Button> ().onClick.AddListener (() => {
			OnClickedButton(data);
		});
	}
	private void OnClickedButton(JsonUtils.AvtarPojo data)
	{
		// The chosen avatar goes with the UpdateImage notification as its argument.
		this.PostNotification ("UpdateImage",data);
	}
	public void OnItemClikResponse(int Possition)
	{
		Debug.Log ("Click position= " + Possition);
	}
	#endregion
}

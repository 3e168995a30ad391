/*
 * Rebuilds the VIP purchase grid each time GetBuyList arrives while the object is enabled, using
 * the PlanPurchagePojo sent as the argument. It destroys the old cells and collects each
 * NormalPlan's StoreKey. It passes the keys and plans to IAPPurchaser, sets the Content height for
 * rows of three, and makes one BuyItemScript cell per plan. Last, it posts dataRecive. Clicking a
 * cell buys the product whose store key has that cell's index.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using JsonData;
using AssemblyCSharp;

public class VipListScript : MonoBehaviour {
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
	private int ContentHeight;
	private List<GameObject> list = new List<GameObject>();
	/// <summary>
	/// Built in the same order as the cells, so index i holds the store key for cell i. It is
	/// rebuilt on every notification.
	/// </summary>
	private List<string> PurchageListlist = new List<string>();
	#endregion

	#region Register and unregister notification observers
	void OnEnable()
	{
		this.AddObserver(Generatelist, GetBuyList);
	}

	void OnDisable()
	{
		this.RemoveObserver(Generatelist, GetBuyList);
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
			PurchageListlist.Clear();
			for (int i = 0; i < list.Count; i++) {
				GameObject obj = list [i];
				Destroy (obj);
			}
			list.Clear();
		}
		// args must be a PlanPurchagePojo. Any other type throws InvalidCastException here, before
		// anything is built.
		JsonUtils.GetBuyPlan[] data = ((JsonUtils.PlanPurchagePojo)args).NormalPlan;
		Debug.Log ("Plan Count" + data.Length);
		for (int i = 0; i < data.Length; i++) 
		{
			PurchageListlist.Add (data [i].StoreKey);
		}
		// Purchasing is set up with this call's keys before the cells are made.
		IAPPurchaser.Instance.InitializePurchasing (PurchageListlist,data);
		itemCount = data.Length;
		// Sizing works as in the avatar list. For example, 2 plans give 810. 4 plans give 4 / 3 =
		// 1 row, raised to 2 for the partial row, so the height is 950.
		if (itemCount < columCount) {
			rowCount = 1;
			ContentHeight = 810;
		} 
		else 
		{
			rowCount = itemCount / columCount;  
			ContentHeight = 450 * rowCount + 50;
		}

		if (itemCount > columCount && itemCount % columCount > 0) {
			rowCount++;
			ContentHeight = 450 * rowCount + 50;
		}
		RectTransform rect = Content.GetComponent<RectTransform>();
		if (rect != null) {
			rect.sizeDelta = new Vector2(rect.rect.width, ContentHeight);
		} 
		for (int i = 0; i < itemCount; i++) 
		{

			GameObject obj = Instantiate (CellPrefab);

			AddListenerToButton (obj, i);

			obj.transform.SetParent (gameObject.transform, false);

			BuyItemScript script = obj.GetComponent<BuyItemScript> ();

			script.SetDetailOfOffer (data[i]);

			list.Add (obj);
		}
		this.PostNotification ("dataRecive");

	}

	public void AddListenerToButton(GameObject obj,int possition)
	{
		obj.GetComponent<Button> ().onClick.AddListener (() => {
			OnClickedButton(possition);
		});
	}
	private void OnClickedButton(int i)
	{
		Debug.Log ("Clicked Button: " + i);
		// i is the cell index captured in AddListenerToButton, so it selects the matching store
		// key from this build.
		IAPPurchaser.Instance.BuyProduct (PurchageListlist[i]);
	}
	public void OnItemClikResponse(int Possition)
	{
		Debug.Log ("Click position= " + Possition);
	}
	#endregion
}

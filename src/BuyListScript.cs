/*
 * Builds a three-column grid of purchase cells from the plans sent with the GetBuyList
 * notification and hands their store keys to IAPPurchaser. Generatelist destroys earlier cells,
 * collects each plan's StoreKey in plan order, sizes Content and creates one cell per plan. A
 * button click then uses its index in both plan and PurchageListlist.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

using JsonData;

public class BuyListScript : MonoBehaviour
{
		/// <summary>
		/// The handler is registered only while this component is enabled, so plans posted while it
		/// is disabled are missed.
		/// </summary>
		public const string GetBuyList = "GetBuyList";
		public GameObject CellPrefab;
		public GameObject Content;
		int rowCount;
		int itemCount;
		int columCount = 3;
		int ContentHeight;
		private List<GameObject> list = new List<GameObject> ();
		JsonUtils.GetBuyPlan[] plan;
	
		/// <summary>
		/// IAPPurchaser keeps this same list object as its Itemlist, so clearing it here also
		/// empties that.
		/// </summary>
		private List<string> PurchageListlist =new List<string> ();



		void OnEnable ()
		{
				this.AddObserver (Generatelist, GetBuyList);
		}

		void OnDisable ()
		{
		this.RemoveObserver (Generatelist, GetBuyList);
		}

		void Start ()
		{
	
				
		}

		void Update ()
		{
	
		}

	public void Generatelist (System.Object sender, System.Object args)
		{

		
				if (list.Count > 0) {
					PurchageListlist.Clear();
						for (int i = 0; i < list.Count; i++) {
								GameObject obj = list [i];
								Destroy (obj);
						}
				}

		JsonUtils.PlanPurchagePojo data = (JsonUtils.PlanPurchagePojo)args;

		plan = data.NormalPlan;
		
		Debug.Log("Plan Count"+plan.Length);

		for (int i = 0; i < plan.Length; i++) {
			PurchageListlist.Add (plan [i].StoreKey);
		}

		
		IAPPurchaser.Instance.InitializePurchasing (PurchageListlist,plan);

				//here  get the item count.. 
				
				itemCount = plan.Length;
				
				// For example, 7 plans give 7/3 = 2 rows and a height of 950, then 7%3 = 1 adds a
				// third row for 1400. Fewer than 3 plans, including 0, use one row and a fixed
				// 810.
				if (itemCount < columCount) {
						rowCount = 1;
						ContentHeight = 810;
				} else {
						rowCount = itemCount / columCount;
						ContentHeight = 450 * rowCount + 50;
				}
				
				if (itemCount >= columCount && itemCount % columCount > 0) {
						rowCount++;
						ContentHeight = 450 * rowCount + 50;
				}


				RectTransform rect = Content.GetComponent<RectTransform> ();

				if (rect != null) {
						rect.sizeDelta = new Vector2 (rect.rect.width, ContentHeight);
				}		
					
				
				//here generate the list buy game objects..
				for (int i = 0; i < itemCount; i++) {
						GameObject go = Instantiate (CellPrefab);
						// The index is passed in per call, so each button keeps its own position
						// rather than the loop's final value.
						AddListenerToButton (go, i);
						go.transform.SetParent (this.gameObject.transform, false);
						VipBuyItemScript cell = go.GetComponent<VipBuyItemScript> ();
						cell.SetDetailOfOffer (plan [i]);
						list.Add (go);
				}

				this.PostNotification ("dataRecive");
		}
		
		
		
		
		public void AddListenerToButton (GameObject obj, int possition)
		{
				Button listObj = obj.GetComponent<Button> ();
				listObj.onClick.AddListener (() => {
						OnClickedButton (possition);
				});
		}
		
		private void OnClickedButton (int i)
		{
				Debug.Log ("Clicked Button: " + i);	
		// Posts the plan's id before starting the store purchase for the store key at the same
		// index.
		this.PostNotification ("BeforPurchageClick", plan [i].PlanId);
				IAPPurchaser.Instance.BuyProduct (PurchageListlist [i]);
		}
		
		public void OnItemClikResponse (int Possition)
		{
				Debug.Log ("Click position= " + Possition);
		}
		

		
}

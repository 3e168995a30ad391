/*
 * Fills one purchase-plan cell's labels from a GetBuyPlan. VipListScript calls SetDetailOfOffer
 * for each cell it makes.
 */
using UnityEngine;
using UnityEngine.UI;
using JsonData;

public class BuyItemScript : MonoBehaviour {
	#region Public Variable
	public Text OfferText;
	public Text CoinText;
	public Text HammerText;
	public Text PurchageAmount;
	#endregion
	#region Main Methods
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	#endregion
	#region Other Method
	public void SetDetailOfOffer(JsonUtils.GetBuyPlan plane)
	{
		// Values are shown as text, unchanged. For example, Extra 20 and PlanPrice 99 show "20%
		// Extra" and "Buy For Rs. 99".
		OfferText.text = plane.Extra + "% Extra";
		CoinText.text = plane.TotalCoins;
		HammerText.text = plane.TotalHammer;
		PurchageAmount.text = "Buy For Rs. " + plane.PlanPrice;

	}
	#endregion
}

/*
 * Fills a VIP plan cell's coin, hammer and price labels from a GetBuyPlan. The price gets the
 * prefix "Rs. ", so PlanPrice 499 shows "Rs. 499".
 */
using UnityEngine;
using UnityEngine.UI;
using JsonData;

public class VipBuyItemScript : MonoBehaviour {
	#region Public Variable
	public Text CoinText;
	public Text HammerText;
	public Text AmountText;
	#endregion
	#region Main Methods
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	#endregion

	#region OtherMethods
	public void SetDetailOfOffer(JsonUtils.GetBuyPlan plane)
	{
		CoinText.text = plane.TotalCoins;
		HammerText.text = plane.TotalHammer;
		AmountText.text = "Rs. "+plane.PlanPrice;
	}
	#endregion
}

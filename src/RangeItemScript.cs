using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Only holds text references for one range cell, and nothing here sets them.
/// </summary>
public class RangeItemScript : MonoBehaviour {
	#region Public Variable
	public Text RangeStage;
	public Text RangeName;
	public Text CoinRange;
	public Text Extra;
	public Text DailyBonus;
	public Text CoinTransfer;
	#endregion
	#region Main Methods
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	#endregion
}

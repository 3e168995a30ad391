/*
 * Table-rules popup that fills four labels: boot amount, max blind, max chaal and max pot. The
 * parameterless SetValues reads PlayerConfig.getTableRules() and changes nothing if it is null.
 * The GameType overload reads the tablerules array from the common data and picks an entry by
 * table type. Where the code checks for "-1", that value is shown as "No Limit" instead of a
 * formatted amount.
 */
using AssemblyCSharp;
using JsonData;
using UnityEngine;
using UnityEngine.UI;

public class InfoPopup : MonoBehaviour
{
	public Button CloseButton;

	public Text BootAmountText;
	public Text MaxBlindText;
	public Text MaxChaalText;
	public Text MaxPotText;
	// Use this for initialization
	void Start()
	{
		CloseButton.onClick.AddListener(HidePopup);
	}


	// Update is called once per frame
	void Update()
	{

	}
	public void HidePopup()
	{
		gameObject.SetActive(false);
		this.PostNotification(PopupHandler.CLOSE_OVERLAY);
	}

	public void SetValues()
	{
		TableRules tableRules = PlayerConfig.getTableRules();

		if(tableRules == null)
        {
            return;
        }

		// Amounts go through CommonUtils.FormatScore, but MaxBlind is shown as is.
		BootAmountText.text = "Boot Amount : " + CommonUtils.FormatScore(tableRules.BootAmt);
		MaxBlindText.text = "Max Blind : " + tableRules.MaxBlind;
		Debug.Log("----Booot NormalTab---" + BootAmountText.text);
		if (tableRules.MaxChaal.Equals("-1"))
		{
			MaxChaalText.text = "Max Chaal : No Limit";
		}
		else
		{
			MaxChaalText.text = "Max Chaal : " + CommonUtils.FormatScore(tableRules.MaxChaal);
		}
		// The value is turned into a string before comparing, so this check matches however MaxPot
		// is typed.
		if (tableRules.MaxPot.ToString().Equals("-1"))
		{
			MaxPotText.text = "Max Pot : No Limit";
		}
		else
		{
			MaxPotText.text = "Max Pot : " + CommonUtils.FormatScore(tableRules.MaxPot);
		}
	}
	public void SetValues(GameType Type)
	{
		JsonUtils.CommonUserDataPojo CommonData = PlayerConfig.GetCommonData();
		// Entries are chosen by fixed index: 0 for normal, 1 for open, 3 for joker. Any other
		// GameType leaves the labels unchanged.
		var tableRules = CommonData.tablerules;
		// Table Initializing
		switch (Type)
		{
			case GameType.NORMAL_TABLE:

				BootAmountText.text = "Boot Amount : " + CommonUtils.FormatScore(tableRules[0].BootAmount);
				Debug.Log("----Booot NormalTab---" + BootAmountText.text);
				MaxBlindText.text = "Max Blind : " + tableRules[0].MaxBlind;
				// Unlike the other two cases, the normal table has no "-1" check, so a -1 value is
				// passed to FormatScore.
				MaxChaalText.text = "Max Chaal : " + CommonUtils.FormatScore(tableRules[0].MaxChaal);
				MaxPotText.text = "Max Pot : " + CommonUtils.FormatScore(tableRules[0].MaxPot);
				break;
			case GameType.OPEN_TABLE:
				BootAmountText.text = "Boot Amount : " + CommonUtils.FormatScore(tableRules[1].BootAmount);
				Debug.Log("----Booot NormalTab--01---" + BootAmountText.text);
				MaxBlindText.text = "Max Blind : " + tableRules[1].MaxBlind;
				if (tableRules[1].MaxChaal.Equals("-1"))
				{
					MaxChaalText.text = "Max Chaal : No Limit";
				}
				else
				{
					MaxChaalText.text = "Max Chaal : " + CommonUtils.FormatScore(tableRules[1].MaxChaal);
				}
				if (tableRules[1].MaxPot.Equals("-1"))
				{
					MaxPotText.text = "Max Pot : No Limit";
				}
				else
				{
					MaxPotText.text = "Max Pot : " + CommonUtils.FormatScore(tableRules[1].MaxPot);
				}
				break;
			// The joker table reads index 3; index 2 is not read here.
			case GameType.JOKER_TABLE:
				BootAmountText.text = "Boot Amount : " + CommonUtils.FormatScore(tableRules[3].BootAmount);

				MaxBlindText.text = "Max Blind : " + tableRules[3].MaxBlind;
				if (tableRules[3].MaxChaal.Equals("-1"))
				{
					MaxChaalText.text = "Max Chaal : No Limit";
				}
				else
				{
					MaxChaalText.text = "Max Chaal : " + CommonUtils.FormatScore(tableRules[3].MaxChaal);
				}
				if (tableRules[3].MaxPot.Equals("-1"))
				{
					MaxPotText.text = "Max Pot : No Limit";
				}
				else
				{
					MaxPotText.text = "Max Pot : " + CommonUtils.FormatScore(tableRules[3].MaxPot);
				}
				break;
		}

	}
}

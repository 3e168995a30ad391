/*
 * Fills a table of three VIP plans from a "GetBuyList" notification. The observer is added on
 * enable and removed on disable, so only an active popup receives the data. Generatelist casts the
 * payload to PlanPurchagePojo. For each of three plans it copies the first three PlanDetail
 * amounts into its month, six-month and year texts, plus the coin limit and contact number.
 */
using UnityEngine;
using UnityEngine.UI;
using AssemblyCSharp;
using static JsonData.JsonUtils;

public class VipClubScript : MonoBehaviour
{
    /// <summary>
    /// The same name is used to add and remove the observer, so the two calls stay paired.
    /// </summary>
    public const string GetBuyList = "GetBuyList";
    public Button btnClose;

    public Text TextMonth1;
    public Text TextSixMonth1;
    public Text TextYear1;
    public Text TextCoinLimt1;
    public Text TextMobile1;
    public Text TextMonth2;
    public Text TextSixMonth2;
    public Text TextYear2;
    public Text TextCoinLimt2;
    public Text TextMobile2;
    public Text TextMonth3;
    public Text TextSixMonth3;
    public Text TextYear3;
    public Text TextCoinLimt3;
    public Text TextMobile3;


    private void OnEnable()
    {
        this.AddObserver(Generatelist, GetBuyList);
    }

    private void OnDisable()
    {
        this.RemoveObserver(Generatelist, GetBuyList);
    }

    public void ShowSettingPopup()
    {
        this.gameObject.SetActive(true);
    }

    public void HideBuyPopup()
    {
        this.gameObject.SetActive(false);
        this.PostNotification("HideMainOverlay");
    }


    void Start()
    {
        btnClose.onClick.AddListener(HideBuyPopup);
    }

    /// <summary>
    /// Needs at least three plans, each with at least three details; fewer throws
    /// IndexOutOfRangeException, and extra entries are ignored. A payload of another type throws
    /// InvalidCastException.
    /// </summary>
    public void Generatelist(object sender, object args)
    {
        PlanPurchagePojo VipData = (PlanPurchagePojo)args;
        VipClubPojo[] PlanDetailArray = VipData.VipPlan;

        TextMonth1.text = PlanDetailArray[0].PlanDetail[0].Amt;
        TextSixMonth1.text = PlanDetailArray[0].PlanDetail[1].Amt;
        TextYear1.text = PlanDetailArray[0].PlanDetail[2].Amt;
        TextCoinLimt1.text = PlanDetailArray[0].CoinLimit;
        TextMobile1.text = PlanDetailArray[0].ContactNo;

        TextMonth2.text = PlanDetailArray[1].PlanDetail[0].Amt;
        TextSixMonth2.text = PlanDetailArray[1].PlanDetail[1].Amt;
        TextYear2.text = PlanDetailArray[1].PlanDetail[2].Amt;
        TextCoinLimt2.text = PlanDetailArray[1].CoinLimit;
        TextMobile2.text = PlanDetailArray[1].ContactNo;

        TextMonth3.text = PlanDetailArray[2].PlanDetail[0].Amt;
        TextSixMonth3.text = PlanDetailArray[2].PlanDetail[1].Amt;
        TextYear3.text = PlanDetailArray[2].PlanDetail[2].Amt;
        TextCoinLimt3.text = PlanDetailArray[2].CoinLimit;
        TextMobile3.text = PlanDetailArray[2].ContactNo;
    }
}

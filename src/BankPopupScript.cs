/*
 * Lets the player move part of a coin ceiling into their pocket with a percentage slider. OnEnable
 * reads the saved player data, shows the bank balance, resets the slider to 25 and builds
 * FinalCoin, the ceiling. ValueChangeCheck recomputes and shows the pocket amount on each slider
 * change. The OK button repeats that calculation, stores the bank balance minus the pocket amount
 * as Difference, and saves. Only if the pocket amount is positive does it post "LoadNext" and
 * close. The slider handlers read PlayerData and FinalCoin, so OnEnable has to fill them first.
 */
using UnityEngine;
using UnityEngine.UI;
using AssemblyCSharp;
using System;

public class BankPopupScript : MonoBehaviour
{
    public Button okButton;
    public Button btnClose;
    public Scrollbar ScrollBar;
    public Text BankCoinText;
    public Text PoketCoinText;
    public Slider mainSlider;

    private decimal FinalCoin;
    private decimal Diffrence;
    PlayerDataModel PlayerData;

    public void ShowSettingPopup()
    {
        this.gameObject.SetActive(true);
    }

    public void HideBuyPopup()
    {
        this.gameObject.SetActive(false);
        this.PostNotification("HideMainOverlay");
    }

    private void OnEnable()
    {
        PlayerData = PlayerConfig.GetPlayerData();
        PoketCoinText.text = "Poket Coin : 0";
        BankCoinText.text = "Bank Coin : " + CommonUtils.getCoinsInWord(Convert.ToDecimal(PlayerData.Score));
        mainSlider.value = 25;
        string BaseString = "999999999999999999999999999999999999999";
        // TableCoin gives the digit count of the ceiling, so "3" yields "999". int.Parse throws on
        // non-numeric text, and Substring throws if the count is negative or longer than the base
        // string. Counts of 29 or more exceed the decimal range, so Convert.ToDecimal overflows.
        string GotString = BaseString.Substring(0, (int.Parse(PlayerData.TableCoin)));
        FinalCoin = Convert.ToDecimal(GotString);
        ValueChangeCheck();
    }

    void Start()
    {
        btnClose.onClick.AddListener(HideBuyPopup);

        mainSlider.onValueChanged.AddListener((float val) =>
        {
            ValueChangeCheck();
        });

        okButton.onClick.AddListener(
        () =>
        {
            decimal percent = Convert.ToDecimal(mainSlider.value);
            // With the slider at 25 and FinalCoin at 999, this gives 249.75.
            decimal pocketCoin = (FinalCoin * percent) / 100;
            Diffrence = Convert.ToDecimal(PlayerData.Score) - pocketCoin;
            string[] parts = pocketCoin.ToString().Split('.');
            Debug.Log(parts[0]);
            string[] diffparts = Diffrence.ToString().Split('.');
            // Only the integer part is stored: Score 1000 minus 249.75 gives 750.25, saved as
            // "750".
            PlayerData.Difference = diffparts[0];
            print("**************************14");
            PlayerConfig.SavePlayerData(PlayerData);
            if (pocketCoin > 0)
            {
                this.PostNotification("LoadNext");
                HideBuyPopup();
            }
        });
    }

    public void ValueChangeCheck()
    {
        decimal percent = Convert.ToDecimal(mainSlider.value);
        decimal pocketCoin = (FinalCoin * percent) / 100;
        Diffrence = Convert.ToDecimal(PlayerData.Score) - pocketCoin;
        string[] parts = pocketCoin.ToString().Split('.');
        // The integer text "249" is converted back to a decimal before it is formatted as words.
        PoketCoinText.text = "Poket Coin : " + CommonUtils.getCoinsInWord(Convert.ToDecimal(parts[0]));
        Debug.Log(parts[0]);
    }
}

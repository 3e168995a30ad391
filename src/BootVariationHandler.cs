/*
 * Wires a dialog of variation buttons. A click reads that button's BootVariationButton type,
 * stores it on GameController, passes it to ChooseGameSceneScript for validation, and hides both
 * this dialog and main. Start also hides main.
 */
using UnityEngine;
using UnityEngine.UI;
using AssemblyCSharp;

public class BootVariationHandler : MonoBehaviour
{
    public GameObject main;
     public Button[] ButtonBootVariation;

    public Button ButtonClose;

    private void OnEnable()
    {
    }
    void Start()
    {
        foreach (Button button in ButtonBootVariation)
        {
            // Since C# 5, foreach gives each iteration its own loop variable, so each lambda
            // reports the button it was attached to.
            button.onClick.AddListener(() =>
            {
                // GetComponent returns null for a button without a BootVariationButton component,
                // and reading variationType from it then throws.
                OnClickedButton(button.GetComponent<BootVariationButton>().variationType);
            });
        }

        ButtonClose.onClick.AddListener(CloseDialog);
        main.SetActive(false);
    }

    public void CloseDialog()
    {
        this.gameObject.SetActive(false);
    }

    void OnClickedButton(VariationType variationType)
    {
        GameController.Instance.GameVariationType = variationType;
        // The enum is passed as its underlying int value.
        ChooseGameSceneScript.Instance.ValidateSelatedVariation((int)variationType);

       

        Debug.Log(variationType);
        this.gameObject.SetActive(false);
        main.SetActive(false);
    }

    /// <summary>
    /// Reads the current player data and only logs the user id.
    /// </summary>
    public void showturnamentamount()
    {
        print("======----------000000000000000000000000");
        PlayerDataModel playerData = PlayerConfig.GetPlayerData();
        
        string idshow = playerData.UserID;
        print("playeridshow------------" + idshow);

    }

}

/*
 * In-game menu with close, switch table, store, settings and exit-to-lobby buttons. Start stores
 * this component in the static instance and wires every button. The player data and user id are
 * captured once there, so the exit handler uses the values read at start. Store and settings hide
 * the menu without posting CLOSE_OVERLAY, then ask for their own popup.
 */
using System.Data.SqlClient;
using AssemblyCSharp;
using UnityEngine;
using UnityEngine.UI;

public class MenuPopup : MonoBehaviour
{
	public static MenuPopup instance;
	public const string EXIT_LOBBY = "MenuPopup.Exit_Lobby";
	public const string SWITCH_TABLE = "MenuPopup.Switch_Table";
	public const string DISABLE_SWITCH_TABLE = "MenuPopup.Disable_Switch_Table";
	public Button CloseButton;
	public Button SwitchTableButton;
	public Button StoreButton;
	public Button SettingsButton;
	public Button ExitLobbyButton;

	string _conString = DatabaseSettings.ConnectionString;
	// Use this for initialization
	void Start()
	{
		instance = this;
		CloseButton.onClick.AddListener(() =>
		{
			
            HidePopup();
            SoundManager.instance.StartAudioClickSound();
        });
		// Read once here and reused by the exit handler below when it saves player data.
		PlayerDataModel PlayerData = PlayerConfig.GetPlayerData();
		print(PlayerData.UserEmail);
		string userId = PlayerData.UserID;
		print("fffff" + userId);
		ExitLobbyButton.onClick.AddListener(() =>
        {
            SoundManager.instance.StartAudioClickSound();
            HidePopup();
			using SqlConnection connection = new SqlConnection(_conString);
			connection.Open();
			string qry = "delete from Clienttable where UserId=@UserId";
			SqlCommand cmd = new SqlCommand(qry, connection);
			// A null user id is sent as an empty string, which deletes only rows whose UserId is
			// empty.
			cmd.Parameters.AddWithValue("@UserId", userId ?? string.Empty);
			cmd.ExecuteNonQuery();
			print("sucessfully table 888888888888888888888888888888888888");
			connection.Close();
			// EXIT_LOBBY is posted only after the delete returns; an exception from the database
			// skips everything after it.
			this.PostNotification(EXIT_LOBBY);
			print("%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%" + PlayerPrefs.GetString("scoreash"));
			string scores = PlayerPrefs.GetString("scoreash");
			print("scorescorescorescorescorescorescoresco" + scores);
			PlayerConfig.SavePlayerData(PlayerData);
			// false.ToString() stores the text "False".
			PlayerPrefs.SetString("status", false.ToString());
			TableController.instance.PlusAmountButton.enabled = false;

		});

		SwitchTableButton.onClick.AddListener(() =>
        {
            SoundManager.instance.StartAudioClickSound();
            HidePopup();
            this.PostNotification(SWITCH_TABLE);
        });

		StoreButton.onClick.AddListener(() => {
            SoundManager.instance.StartAudioClickSound();
            // Uses SetActive directly instead of HidePopup, so CLOSE_OVERLAY is not posted before
            // the store popup is requested.
            gameObject.SetActive(false);
			this.PostNotification("ShowStorePopup");
		});

		SettingsButton.onClick.AddListener(() => {
            SoundManager.instance.StartAudioClickSound();
            gameObject.SetActive(false);
			this.PostNotification("ShowSettingPopup");
		});
	}

	public void HidePopup()
	{
		gameObject.SetActive(false);
		this.PostNotification(PopupHandler.CLOSE_OVERLAY);
	}

	public void DisableSwitchTable()
	{
		// Only blocks clicks; the button's listener stays registered.
		SwitchTableButton.interactable = false;
	}
}

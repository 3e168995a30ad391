/*
 * Shows the pot of a game won by the stored user, and the name of the user recorded in that game's
 * UserId column. The data is read from tbl_GameMaster and then from UserProfileTbl when the panel
 * starts. Close and HidePopup both hide the panel and post HideMainOverlay.
 */
using UnityEngine;
using UnityEngine.UI;
using AssemblyCSharp;
using JsonData;
using System.Linq;
using System.Data.SqlClient;

public class Player_Score : MonoBehaviour {

	public Text playerName;
	public Text coin;

	string _conString = DatabaseSettings.ConnectionString;
	// Use this for initialization
	void Start () {

		// Start runs once per component, so reopening the panel later does not refresh the values.
		Scroe ();
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void Close ()
	{
		HidePopup ();
		this.gameObject.SetActive (false);
	}

	public void HidePopup ()
	{
		this.gameObject.SetActive (false);
		this.PostNotification ("HideMainOverlay");
	}




	public void Scroe(){
	
		PlayerDataModel PlayerData = PlayerConfig.GetPlayerData(); 

		string playerUserId = PlayerData.UserID;

		using SqlConnection winnerPotConnection = new SqlConnection (_conString);
		using SqlConnection profileConnection = new SqlConnection (_conString);
		string pot = string.Empty;
		string username = string.Empty;
		string userid = string.Empty;

		winnerPotConnection.Open ();

		SqlCommand winnerPotCommand;
		SqlDataReader winnerPotReader;


		winnerPotCommand = new SqlCommand ("SELECT PotValue,UserId from tbl_GameMaster where WinnerUserId=@UserId ", winnerPotConnection);
		winnerPotCommand.Parameters.AddWithValue ("@UserId", playerUserId ?? string.Empty);
		winnerPotReader = winnerPotCommand.ExecuteReader ();

		// If the user won several games, each row overwrites the values. The last row read
		// supplies both the pot label and the user id used in the next query.
		while (winnerPotReader.Read ()) {
		
			pot = winnerPotReader ["PotValue"].ToString ();
			coin.text = pot;
			userid = winnerPotReader ["UserId"].ToString ();
		}

		winnerPotConnection.Close ();



		profileConnection.Open ();

		SqlCommand profileCommand;
		SqlDataReader profileReader;




		profileCommand = new SqlCommand ("SELECT * from UserProfileTbl where UserId=@UserId", profileConnection);
		// If no won game was found, userid is still empty. No profile row then matches, and
		// playerName keeps its text.
		profileCommand.Parameters.AddWithValue ("@UserId", userid ?? string.Empty);
		profileReader = profileCommand.ExecuteReader ();

		while (profileReader.Read ()) {
			username = profileReader ["Name"].ToString ();

			playerName.text = username;

		}

		profileConnection.Close ();
		Debug.Log ("Pots" + pot);
		Debug.Log ("user name " + username);
	}
}

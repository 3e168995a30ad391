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
		NotificationExtensions.PostNotification (this, "HideMainOverlay");
	}




	public void Scroe(){
	
		PlayerDataModel PlayerData = PlayerConfig.GetPlayerData(); 

		string UserIdinsert = PlayerData.UserID;

		using SqlConnection cuConn = new SqlConnection (_conString);
		using SqlConnection cuConn1 = new SqlConnection (_conString);
		string pot = string.Empty;
		string username = string.Empty;
		string userid = string.Empty;

		cuConn.Open ();

		SqlCommand command11som12 = new SqlCommand ();
		SqlDataReader reader11som12;


		command11som12 = new SqlCommand ("SELECT PotValue,UserId from tbl_GameMaster where WinnerUserId=@UserId ", cuConn);
		command11som12.Parameters.AddWithValue ("@UserId", UserIdinsert ?? string.Empty);
		reader11som12 = command11som12.ExecuteReader ();

		while (reader11som12.Read ()) {
		
			pot = reader11som12 ["PotValue"].ToString ();
			coin.text = pot;
			userid = reader11som12 ["UserId"].ToString ();
		}

		cuConn.Close ();



		cuConn1.Open ();

		SqlCommand command11som13 = new SqlCommand ();
		SqlDataReader reader11som13;




		command11som13 = new SqlCommand ("SELECT * from UserProfileTbl where UserId=@UserId", cuConn1);
		command11som13.Parameters.AddWithValue ("@UserId", userid ?? string.Empty);
		reader11som13 = command11som13.ExecuteReader ();

		while (reader11som13.Read ()) {
			username = reader11som13 ["Name"].ToString ();

			playerName.text = username;

		}

		cuConn1.Close ();
		Debug.Log ("Pots" + pot);
		Debug.Log ("user name " + username);
	}
}

using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using AssemblyCSharp;
using UnityEngine.SceneManagement;
using JsonData;
using UnityEngine.Analytics;
using System.Data.SqlClient;


public class Player_Picture : MonoBehaviour
{
    public static Player_Picture instance;

    public RawImage img;
    public Text usertext;
    public Text userpoints;
	public Text playerID;

	public Text totalWin;

	public Text totalVariation;


	string Winner;
	int levelProgress;
	public Slider change;
	public Text levelcheck;

	string _conString = DatabaseSettings.ConnectionString;

	void Awake()
	{
		instance = this;
		img = gameObject.GetComponent<RawImage> ();
	}

    // Use this for initialization
    IEnumerator Start()
    {
		PlayerDataModel PlayerData = PlayerConfig.GetPlayerData(); 
		string userId = PlayerData.UserID;
		userpoints.text = System.Convert.ToString (PlayerData.Score);
		string PlayerId = string.Empty ;

		using SqlConnection cuConn = new SqlConnection(_conString);
		using SqlConnection cuConn1 = new SqlConnection(_conString);
		using SqlConnection cuConn2 = new SqlConnection(_conString);


		using SqlConnection cuConn21 = new SqlConnection(_conString);
		string picUrl = string.Empty;
		string urname = string.Empty;

		cuConn.Open();

		SqlCommand profileCommand = new SqlCommand();
		SqlDataReader profileReader;


		profileCommand = new SqlCommand("SELECT * from UserProfileTbl where UserId=@UserId", cuConn);
		profileCommand.Parameters.AddWithValue("@UserId", userId ?? string.Empty);
		profileReader = profileCommand.ExecuteReader();

		while (profileReader.Read())
		{
			picUrl = profileReader["Pic"].ToString();

		
			PlayerId = profileReader ["PlayerId"].ToString (); 
			playerID.text = PlayerId;

			urname = profileReader["Name"].ToString();
			Debug.Log ("userna"+urname);
			usertext.text = urname;
		}

		cuConn.Close();



		WWW www = new WWW(picUrl);
		yield return www;
		// assign texture

		img.texture = www.texture;




		string totalWins = string.Empty;

		cuConn1.Open();

		SqlCommand winsCommand = new SqlCommand();
		SqlDataReader winsReader;




		winsCommand = new SqlCommand("SELECT count(WinnerUserId) as WinnerUserId from tbl_GameMaster where WinnerUserId=@UserId", cuConn1);
		winsCommand.Parameters.AddWithValue("@UserId", userId ?? string.Empty);
		winsReader = winsCommand.ExecuteReader();

		while (winsReader.Read())
		{
			totalWins = winsReader["WinnerUserId"].ToString();
			totalWin.text = totalWins;
		}

		cuConn1.Close();




		string normalGameType = "normal_table11";

		cuConn2.Open();

		SqlCommand variationWinsCommand = new SqlCommand();
		SqlDataReader variationWinsReader;




		variationWinsCommand = new SqlCommand("SELECT count(WinnerUserId) as WinnerUserId from tbl_GameMaster where WinnerUserId=@UserId and GameType<>@GameType", cuConn2);
		variationWinsCommand.Parameters.AddWithValue("@UserId", userId ?? string.Empty);
		variationWinsCommand.Parameters.AddWithValue("@GameType", normalGameType);
		variationWinsReader = variationWinsCommand.ExecuteReader();

		while (variationWinsReader.Read())
		{
			string variationWins = variationWinsReader["WinnerUserId"].ToString();
			totalVariation.text =variationWins;
			Debug.Log ("gkjfdhgfdglk"+variationWins);
		}

		cuConn2.Close();

		cuConn21.Open();
		int count = 0;
		int winCount = 0;

		SqlCommand levelCommand = new SqlCommand();
		SqlDataReader levelReader;




		levelCommand = new SqlCommand("SELECT count(WinnerUserId) as WinnerUserId from tbl_GameMaster where WinnerUserId=@UserId ", cuConn21);
		levelCommand.Parameters.AddWithValue("@UserId", userId ?? string.Empty);
		levelReader = levelCommand.ExecuteReader();


		while (levelReader.Read())
		{
			Winner = levelReader["WinnerUserId"].ToString();

			for (int i = 1; i <= System.Convert.ToInt32(Winner); i++) {
				if (winCount % 100 == 0) {
					count++;
					levelProgress = 0;
					change.value = 0;
				}

				if (winCount % 20 == 0) {

					levelProgress++;
				}

				levelcheck.text = "Bronze";


				winCount++;
				
			}



			change.value = levelProgress;

			change.value = levelProgress;
		}

		cuConn21.Close();
    }

}

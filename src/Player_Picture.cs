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
	int str2;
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
		string UserIdinsert = PlayerData.UserID;
		string userpoints1 =  System.Convert.ToString (PlayerData.Score);
		userpoints.text = userpoints1;
		string PlayerId = string.Empty ;

		using SqlConnection cuConn = new SqlConnection(_conString);
		using SqlConnection cuConn1 = new SqlConnection(_conString);
		using SqlConnection cuConn2 = new SqlConnection(_conString);


		using SqlConnection cuConn21 = new SqlConnection(_conString);
		string usrpic = string.Empty;
		string urname = string.Empty;

		cuConn.Open();

		SqlCommand command11som1 = new SqlCommand();
		SqlDataReader reader11som1;


		command11som1 = new SqlCommand("SELECT * from UserProfileTbl where UserId=@UserId", cuConn);
		command11som1.Parameters.AddWithValue("@UserId", UserIdinsert ?? string.Empty);
		reader11som1 = command11som1.ExecuteReader();

		while (reader11som1.Read())
		{
			usrpic = reader11som1["Pic"].ToString();

		
			PlayerId = reader11som1 ["PlayerId"].ToString (); 
			playerID.text = PlayerId;

			urname = reader11som1["Name"].ToString();
			Debug.Log ("userna"+urname);
			usertext.text = urname;
		}

		cuConn.Close();



		WWW www = new WWW(usrpic);
		yield return www;
		// assign texture

		img.texture = www.texture;




		string totawingame = string.Empty;

		cuConn1.Open();

		SqlCommand command11som2 = new SqlCommand();
		SqlDataReader reader11som2;




		command11som2 = new SqlCommand("SELECT count(WinnerUserId) as WinnerUserId from tbl_GameMaster where WinnerUserId=@UserId", cuConn1);
		command11som2.Parameters.AddWithValue("@UserId", UserIdinsert ?? string.Empty);
		reader11som2 = command11som2.ExecuteReader();

		while (reader11som2.Read())
		{
			totawingame = reader11som2["WinnerUserId"].ToString();
			totalWin.text = totawingame;
		}

		cuConn1.Close();




		string notnormaltable = "normal_table11";

		cuConn2.Open();

		SqlCommand command11som3 = new SqlCommand();
		SqlDataReader reader11som3;




		command11som3 = new SqlCommand("SELECT count(WinnerUserId) as WinnerUserId from tbl_GameMaster where WinnerUserId=@UserId and GameType<>@GameType", cuConn2);
		command11som3.Parameters.AddWithValue("@UserId", UserIdinsert ?? string.Empty);
		command11som3.Parameters.AddWithValue("@GameType", notnormaltable);
		reader11som3 = command11som3.ExecuteReader();

		while (reader11som3.Read())
		{
			string a = reader11som3["WinnerUserId"].ToString();
			totalVariation.text =a;
			Debug.Log ("gkjfdhgfdglk"+a);
		}

		cuConn2.Close();

		cuConn21.Open();
		int count = 0;
		int count1 = 0;

		SqlCommand command11som31 = new SqlCommand();
		SqlDataReader reader11som31;




		command11som31 = new SqlCommand("SELECT count(WinnerUserId) as WinnerUserId from tbl_GameMaster where WinnerUserId=@UserId ", cuConn21);
		command11som31.Parameters.AddWithValue("@UserId", UserIdinsert ?? string.Empty);
		reader11som31 = command11som31.ExecuteReader();


		while (reader11som31.Read())
		{
			Winner = reader11som31["WinnerUserId"].ToString();

			for (int i = 1; i <= System.Convert.ToInt32(Winner); i++) {
				if (System.Convert.ToInt64 (count1) % 100 == 0) {
					count++;
					str2 = 0;
					change.value = 0;
				}

				if (System.Convert.ToInt64 (count1) % 20 == 0) {

					str2++;
				}

				levelcheck.text = "Bronze";


				count1++;
				
			}



			change.value = str2;

			change.value = str2;
		}

		cuConn21.Close();
    }

}

/*
 * Fills a profile panel from a SQL database when the panel starts. First it reads the profile row
 * for the stored user id, which gives the picture URL, player id and name. Next it downloads the
 * picture into the RawImage. Then three count queries on tbl_GameMaster give the total wins, the
 * wins outside the normal_table11 game type, and a level value for the slider. The queries run one
 * after another and block the main thread; only the picture download yields a frame. Awake puts
 * this component in the static field and takes the RawImage from this GameObject, replacing any
 * value set in the inspector.
 */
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
    /// <summary>
    /// Set in Awake. If several instances exist, it points to the last one that woke.
    /// </summary>
    public static Player_Picture instance;

    public RawImage img;
    public Text usertext;
    public Text userpoints;
	public Text playerID;

	public Text totalWin;

	public Text totalVariation;


	string Wins;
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
		userpoints.text = PlayerData.Score;
		string PlayerId = string.Empty ;

		using SqlConnection profileConnection = new SqlConnection(_conString);
		using SqlConnection winsConnection = new SqlConnection(_conString);
		using SqlConnection variationWinsConnection = new SqlConnection(_conString);


		using SqlConnection levelConnection = new SqlConnection(_conString);
		string picUrl = string.Empty;
		string userName = string.Empty;

		profileConnection.Open();

		SqlCommand profileCommand;
		SqlDataReader profileReader;


		profileCommand = new SqlCommand("SELECT * from UserProfileTbl where UserId=@UserId", profileConnection);
		// A null user id is sent as an empty string. If no profile row matches, the labels keep
		// their previous text and picUrl stays empty.
		profileCommand.Parameters.AddWithValue("@UserId", userId ?? string.Empty);
		profileReader = profileCommand.ExecuteReader();

		// If several profile rows match, the last row read sets the picture URL and the labels.
		while (profileReader.Read())
		{
			picUrl = profileReader["Pic"].ToString();

		
			PlayerId = profileReader ["PlayerId"].ToString (); 
			playerID.text = PlayerId;

			userName = profileReader["Name"].ToString();
			Debug.Log ("userna"+userName);
			usertext.text = userName;
		}

		profileConnection.Close();



		// The coroutine waits here until the download ends, so the win queries below run on a
		// later frame.
		WWW www = new WWW(picUrl);
		yield return www;
		// assign texture

		img.texture = www.texture;




		string totalWins = string.Empty;

		winsConnection.Open();

		SqlCommand winsCommand;
		SqlDataReader winsReader;




		// COUNT returns one row, so the loop body runs once with the number of games this user
		// won.
		winsCommand = new SqlCommand("SELECT count(WinnerUserId) as WinnerUserId from tbl_GameMaster where WinnerUserId=@UserId", winsConnection);
		winsCommand.Parameters.AddWithValue("@UserId", userId ?? string.Empty);
		winsReader = winsCommand.ExecuteReader();

		while (winsReader.Read())
		{
			totalWins = winsReader["WinnerUserId"].ToString();
			totalWin.text = totalWins;
		}

		winsConnection.Close();




		string normalGameType = "normal_table11";

		variationWinsConnection.Open();

		SqlCommand variationWinsCommand;
		SqlDataReader variationWinsReader;




		// The same count, limited to game types other than normal_table11. It is shown as the
		// variation total.
		variationWinsCommand = new SqlCommand("SELECT count(WinnerUserId) as WinnerUserId from tbl_GameMaster where WinnerUserId=@UserId and GameType<>@GameType", variationWinsConnection);
		variationWinsCommand.Parameters.AddWithValue("@UserId", userId ?? string.Empty);
		variationWinsCommand.Parameters.AddWithValue("@GameType", normalGameType);
		variationWinsReader = variationWinsCommand.ExecuteReader();

		while (variationWinsReader.Read())
		{
			string variationWins = variationWinsReader["WinnerUserId"].ToString();
			totalVariation.text =variationWins;
			Debug.Log ("gkjfdhgfdglk"+variationWins);
		}

		variationWinsConnection.Close();

		levelConnection.Open();
		int winCount = 0;

		SqlCommand levelCommand;
		SqlDataReader levelReader;




		// Repeats the total-wins count. This time the result drives the level slider.
		levelCommand = new SqlCommand("SELECT count(WinnerUserId) as WinnerUserId from tbl_GameMaster where WinnerUserId=@UserId ", levelConnection);
		levelCommand.Parameters.AddWithValue("@UserId", userId ?? string.Empty);
		levelReader = levelCommand.ExecuteReader();


		while (levelReader.Read())
		{
			Wins = levelReader["WinnerUserId"].ToString();

			// winCount steps from 0, once per win. Progress resets at each multiple of 100 and
			// goes up at each multiple of 20. For example, 45 wins hit 0, 20 and 40, giving 3. For
			// 130 wins, it resets at 100 and then counts 100 and 120, giving 2.
			for (int i = 1; i <= System.Convert.ToInt32(Wins); i++) {
				if (winCount % 100 == 0) {
					levelProgress = 0;
					change.value = 0;
				}

				if (winCount % 20 == 0) {

					levelProgress++;
				}

				// The label is set only inside the loop, so with zero wins it keeps its previous
				// text.
				levelcheck.text = "Bronze";


				winCount++;
				
			}



			// The slider shows progress inside the current block of 100 wins: 1 to 5 once any win
			// exists. With zero wins, the field's current value is used.
			change.value = levelProgress;

			change.value = levelProgress;
		}

		levelConnection.Close();
    }

}

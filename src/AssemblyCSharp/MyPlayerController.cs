/*
 * Lets the local player see their own cards, and saves chip and hammer changes. Start wires the
 * see-card button to post CARD_SEE, while the SHOW_CARD_NUMBERE notification loads the three card
 * sprites by ShowCardWithNumber. The static instance points at whichever object ran Awake last.
 * SetScore writes tournament scores to a SQL table keyed by player and entry amount, then always
 * defers to the base class. SetHammers stores the count in the saved player data.
 */
using System.Data.SqlClient;
using UnityEngine;
using UnityEngine.UI;


namespace AssemblyCSharp{
	public class MyPlayerController : PlayerController {

		public const string CARD_SEE = "PlayerController.CardSee";
		public static MyPlayerController instance;
		string _conString = DatabaseSettings.ConnectionString;

		/// <summary>
		/// Paired with OnDisable so a disabled controller stops reacting to card-number
		/// notifications.
		/// </summary>
		void OnEnable(){
			this.AddObserver (ShowCardWithNumber, ShowCardNoAnimation.SHOW_CARD_NUMBERE);
		}

		void OnDisable(){
			this.RemoveObserver (ShowCardWithNumber, ShowCardNoAnimation.SHOW_CARD_NUMBERE);
		}

		public void Awake(){
			instance = this;
		}

		public override void Start () {
			VLog.d ("MyPlayerController:Start");
			base.Start ();

			SeeCardButton.onClick.AddListener(() => {
				this.PostNotification(CARD_SEE);
			});
		}

		public override void SeeCard () {
			// Only this path sets CardShowRunning; the joker variant leaves it unchanged.
			CardShowRunning = true;
			SetJokerImage ();
			HideSeeCardsButton ();
			ChaalType = (int)AssemblyCSharp.ChaalType.Chaal;
			StartSeeCardAnimation ();
		}

		public override void SeeCardJoker () {
			SetJokerImage ();
			HideSeeCardsButton ();
			ChaalType = (int)AssemblyCSharp.ChaalType.Chaal;
			StartSeeCardJokerAnimation ();
		}

		/// <summary>
		/// Needs Cards to hold at least three entries. Each sprite is loaded from Resources under
		/// "cards/" followed by the card type, an underscore and the number; a path with no
		/// matching sprite gives a null sprite.
		/// </summary>
		public void ShowCardWithNumber(object sender,object args){
			string CardPath1 = "cards/" + Cards[0].cardType + "_" + Cards[0].cardNumber;
			string CardPath2 = "cards/" + Cards[1].cardType + "_" + Cards[1].cardNumber;
			string CardPath3 = "cards/" + Cards[2].cardType + "_" + Cards[2].cardNumber;

			VLog.d("ShowCardWithNumber","Card1",CardPath1,"Card2",CardPath2,"Card3",CardPath3);

			Card1.sprite = Resources.Load<Sprite>(CardPath1);
			Card2.sprite = Resources.Load<Sprite>(CardPath2);
			Card3.sprite = Resources.Load<Sprite>(CardPath3);
		}

		public override void SetScore(decimal Score) {
			// Outside tournaments nothing is written to the database.
			if (Tour_game_handler.instance.GameType_name == "Tournament") {
				PlayerDataModel Player = PlayerConfig.GetPlayerData ();
				string Playerid = Player.UserID;
				using SqlConnection connection = new SqlConnection (_conString);
				// Only amounts 5, 10, 20 and 50 update a row, each matched on realamount; any
				// other amount skips the write but still reaches base.SetScore.
				if (Tour_game_handler.instance.Game_amount == 5) {
					connection.Open ();
					string query = "update tblusertasschi set chipamount=@chipamount where playerid=@playerid and realamount=5";
					SqlCommand cmd = new SqlCommand (query, connection);
					// The decimal score is sent as its string form, and a null UserID becomes an
					// empty string.
					cmd.Parameters.AddWithValue ("@chipamount", Score.ToString ());
					cmd.Parameters.AddWithValue ("@playerid", Playerid ?? "");
					cmd.ExecuteNonQuery ();
					connection.Close ();
				} else if (Tour_game_handler.instance.Game_amount == 10) {
					connection.Open ();
					string query = "update tblusertasschi set chipamount=@chipamount where playerid=@playerid and realamount=10";
					SqlCommand cmd = new SqlCommand (query, connection);
					cmd.Parameters.AddWithValue ("@chipamount", Score.ToString ());
					cmd.Parameters.AddWithValue ("@playerid", Playerid ?? "");
					cmd.ExecuteNonQuery ();
					connection.Close ();
				} else if (Tour_game_handler.instance.Game_amount == 20) {
					connection.Open ();
					string query = "update tblusertasschi set chipamount=@chipamount where playerid=@playerid and realamount=20";
					SqlCommand cmd = new SqlCommand (query, connection);
					cmd.Parameters.AddWithValue ("@chipamount", Score.ToString ());
					cmd.Parameters.AddWithValue ("@playerid", Playerid ?? "");
					cmd.ExecuteNonQuery ();
					connection.Close ();
				}else if (Tour_game_handler.instance.Game_amount == 50) {
					connection.Open ();
					string query = "update tblusertasschi set chipamount=@chipamount where playerid=@playerid and realamount=50";
					SqlCommand cmd = new SqlCommand (query, connection);
					cmd.Parameters.AddWithValue ("@chipamount", Score.ToString ());
					cmd.Parameters.AddWithValue ("@playerid", Playerid ?? "");
					cmd.ExecuteNonQuery ();
					connection.Close ();
				}
				base.SetScore (Score);
			} else {
				base.SetScore (Score);
			}
		}

		public override void SetHammers(long Hammers) {
			// The base update runs first; the new count is then saved into the persisted player
			// data as a string.
			base.SetHammers (Hammers);
			PlayerDataModel pm = PlayerConfig.GetPlayerData ();
			pm.Hammer = Hammers.ToString();
			PlayerConfig.SavePlayerData (pm);
		}

		public override void Vibrate () {
			SoundManager.instance.vibrate ();
		}

		public override void TimeRunningOut ()
		{
			SoundManager.instance.StartAudioTimeUpSound ();
		}

	}
}

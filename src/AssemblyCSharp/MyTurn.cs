/*
 * Drives the table while it is the current player's turn. Enter finds the turn player and the
 * player before them, decides whether the show/side-show and hammer controls appear, and gets the
 * allowed stake range from SetChaalAmount. It then starts the turn-timer wave or takes the
 * auto-chaal and auto-pack shortcuts. Button and player notifications arrive through the observers
 * registered in AddListeners, and the click handlers share the AllowButtonClick flag so that only
 * one action per turn reaches Controller. The Play* coroutines write the resulting bet into the
 * shared Game chip total, previous stake and previous chaal type, which the next SetChaalAmount
 * reads back. Stop cancels the turn animations and is called from Exit, from PlayerLeft and from
 * each Play* coroutine.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using UnityEngine;
using UnityEngine.UI;

namespace AssemblyCSharp
{
	public class MyTurn : BaseGameState
	{
		/// <summary>
		/// Posted by WaitForTurnTime ten seconds after it starts.
		/// </summary>
		public const string MY_TURN_TIME_COMPLETE = "MyTurn.TimeComplete";
		/// <summary>
		/// Observed by ChallLimtCross, which disables the chaal, hammer and show buttons for the
		/// rest of the turn.
		/// </summary>
		public const string MY_TURN_CHALL_LIMIT_CROSS = "MyTurn.ChallLimitCross";

		/// <summary>
		/// Stop stops whichever of these three handles is non-null; Enter sets WaveCoroutine for
		/// the turn timer.
		/// </summary>
		private Coroutine WaveCoroutine;
		private Coroutine NamePlateMoveCoroutine;
		private Coroutine RotateCoroutine;

		/// <summary>
		/// Used only by the blind-after-blind branch of SetChaalAmount to read the player's row
		/// from Clienttable.
		/// </summary>
		string _conString = DatabaseSettings.ConnectionString;

		/// <summary>
		/// Enter sets this true, and the first accepted action (or the wave timeout) sets it false,
		/// so later clicks in the same turn are ignored.
		/// </summary>
		private bool AllowButtonClick;
		/// <summary>
		/// Seat whose turn it is, stored by Enter; -1 until then, and Stop skips the wave view
		/// while it is -1.
		/// </summary>
		private int PlayerPosition = -1;
		/// <summary>
		/// Target seat for show, side show and hammer; recomputed in Enter, Exit, SeeCard and
		/// PlayerLeft, and may be -1.
		/// </summary>
		private int PreviousPlayerPosition = -1;

		/// <summary>
		/// True when the show button was offered under the three-player rule, which makes ShowEvent
		/// send a side show instead of a show.
		/// </summary>
		private bool ForcedSideShow = false;

		public MyTurn()
		{

		}

		/// <summary>
		/// Disables all three betting actions; Exit re-enables chaal and hammer, while the show
		/// button follows Exit's own rule.
		/// </summary>
		public void ChallLimtCross(System.Object sender, System.Object args)
		{
			TableController.DisableChaalButton();
			TableController.DisableHammer();
			TableController.DisableShowButton();
		}

		public override void Enter()
		{
			base.Enter();
			VLog.d("MyTurn", "Enter");
			// Per-turn state is reset here because the same state object is re-entered on every
			// turn.
			SoundManager.instance.vibrate();
			AllowButtonClick = true;
			ForcedSideShow = false;

			// The pre-select checkboxes are locked during the turn and unlocked again in Exit.
			this.TableController.DisablePackChaalCheckbox();
			this.TableController.DisableShowCheckbox();

			int pos = Game.GetPlayerTurnPosition();
			this.PlayerPosition = pos;
			PlayerController CurrentPlayer = this.PlayerContainer.Get(pos);
			// FindPreviousPlayer can return -1; PrevPlayer is only read after the -1 check below,
			// because && short-circuits.
			int PrePlayerPos = this.PlayerContainer.FindPreviousPlayer(pos);
			this.PreviousPlayerPosition = PrePlayerPos;
			PlayerController PrevPlayer = this.PlayerContainer.Get(PrePlayerPos);

			CurrentPlayer.ResetBackgroundImage();

			List<PlayerController> ActivePlayers = this.PlayerContainer.GetActivePlayers();

			//check if the show button is to be shown
			if (ActivePlayers.Count >= 3 && PrePlayerPos != -1 && PrePlayerPos != pos && CurrentPlayer.ChaalType == (int)ChaalType.Chaal && PrevPlayer.ChaalType == (int)ChaalType.Chaal)
			{
				// Requires at least three active players, a previous player distinct from the
				// current one, and both players on seen (Chaal). For example, three seen players
				// enable the side-show variant of the show button and the hammer view with the
				// current hammer count.
				this.ForcedSideShow = true;
				print("<color>1</color>");
				this.TableController.ShowShowButton(true);

				this.TableController.ShowHammerView();
				this.TableController.SetHammersValue(CurrentPlayer.Hammers);
			}
			else {
				this.TableController.HideHammerView();
				this.TableController.HideShowButton();
			}

			// With exactly two players the show button is shown with false, overriding the hide
			// above; ForcedSideShow stays false because the three-player test failed.
			if (this.PlayerContainer.GetActivePlayers().Count == 2)
			{
				this.TableController.ShowShowButton(false);
			}

			if (pos != -1)
			{
				// The wave runs for the server-given turn time. When it ends it raises
				// WAVE_ANIM_END, which packs through WaveAnimEnd, so it is skipped when auto-pack
				// will pack anyway.
				if (!this.TableController.IsAutoPack())
				{
					CurrentPlayer.ShowWaveView();
					WaveCoroutine = StartCoroutine(CurrentPlayer.RunWaveAnim(Game.PlayerTurnData.Time));
				}

				// Any chaal type other than Chaal or Blind gets the third label.
				if (CurrentPlayer.ChaalType == (int)ChaalType.Chaal)
				{
					this.TableController.SetChaalButtonText("Chaal");
				}
				else if (CurrentPlayer.ChaalType == (int)ChaalType.Blind)
				{
					this.TableController.SetChaalButtonText("Blind");
				}
				else {
					this.TableController.SetChaalButtonText("Stupid");
				}
			}

			// The chaal type comes from the local player's seat, while the score below comes from
			// the turn player.
			long MyChaalType = this.PlayerContainer.GetPlayerUsingLocal((int)PlayerReference.Me).ChaalType;
			decimal MinChaalValue = 0;
			decimal MaxChaalValue = 0;
			bool ChaalAvail = true;

			// SetChaalAmount also pushes the range into the table's amount view.
			this.SetChaalAmount(MyChaalType, pos, out MinChaalValue, out MaxChaalValue);

			decimal MyScore = CurrentPlayer.GetScore();
			// The chaal is unavailable when the score cannot cover the minimum; for example, score
			// 40 against Min 50 disables the buttons below.
			if (MyScore < MinChaalValue)
			{
				ChaalAvail = false;
			}

			// A blind player past the blind limit is made to see cards. This state observes the
			// notification itself (CardSeeEvent), which recomputes the range as Chaal.
			if (CurrentPlayer.ChaalType == (int)ChaalType.Blind && Game.MaxBlindLimitCrossed())
			{
				this.PostNotification(PlayerController.CARD_SEE_EVENT);
			}

			// Auto-chaal plays through the normal click handler, so it consumes AllowButtonClick
			// and any later manual click is ignored.
			if (this.TableController.IsAutoChaal() && ChaalAvail)
			{
				this.ChaalButtonClick(null, this.TableController.GetCurrentChaal().ToString());
			}

			if (this.TableController.IsAutoPack())
			{
				// Packs after a 0.5 second delay.
				StartCoroutine(this.AutoPackCoroutine());
			}

			if (ChaalAvail == false)
			{
				this.TableController.DisableChaalButton();
				this.TableController.DisableHammer();
				this.TableController.DisableShowButton();
			}
		}

		public override void Exit()
		{

			base.Exit();
			VLog.d("MyTurn", "Exit");

			// Exit restores the controls that Enter and the click handlers changed, whatever path
			// ended the turn.
			this.TableController.EnablePackChaalCheckbox();
			this.TableController.EnableShowCheckbox();
			this.TableController.ShowChaalAmountView();
			this.TableController.HideShowButton();
			this.TableController.HideHammerView();
			this.Stop();
			this.TableController.EnableChaalButton();
			this.TableController.EnableHammer();

			// Relies on the PlayerPosition stored by Enter.
			PlayerController CurrentPlayer = this.PlayerContainer.Get(this.PlayerPosition);
			int PrePlayerPos = this.PlayerContainer.FindPreviousPlayer(this.PlayerPosition);
			this.PreviousPlayerPosition = PrePlayerPos;
			List<PlayerController> ActivePlayers = this.PlayerContainer.GetActivePlayers();

			// The show button stays hidden for a blind player at a table of three or more;
			// otherwise it is re-enabled.
			if (CurrentPlayer.ChaalType == (int)ChaalType.Blind && ActivePlayers.Count >= 3)
			{
				this.TableController.HideShowButton();
			}
			else
			{
				this.TableController.EnableShowButton();
			}
		}

		/// <summary>
		/// Each AddObserver here has a matching RemoveObserver with the same handler and name in
		/// RemoveListeners, and the two lists must be kept in step.
		/// </summary>
		protected override void AddListeners()
		{
			base.AddListeners();
			this.AddObserver(this.ChaalButtonClick, TableController.CHAAL_BUTTON_CLICK);
			this.AddObserver(this.WaveAnimEnd, PlayerController.WAVE_ANIM_END);
			this.AddObserver(this.CardSeeEvent, PlayerController.CARD_SEE_EVENT);
			this.AddObserver(this.PackButtonClick, TableController.PACK_BUTTON_CLICK);
			this.AddObserver(this.ShowEvent, TableController.SHOW_BUTTON_CLICK);
			this.AddObserver(this.HammerButtonClick, TableController.HAMMER_CLICK);
			this.AddObserver(this.ChallLimtCross, MY_TURN_CHALL_LIMIT_CROSS);
		}

		protected override void RemoveListeners()
		{
			base.RemoveListeners();
			this.RemoveObserver(this.ChaalButtonClick, TableController.CHAAL_BUTTON_CLICK);
			this.RemoveObserver(this.WaveAnimEnd, PlayerController.WAVE_ANIM_END);
			this.RemoveObserver(this.CardSeeEvent, PlayerController.CARD_SEE_EVENT);
			this.RemoveObserver(this.PackButtonClick, TableController.PACK_BUTTON_CLICK);
			this.RemoveObserver(this.ShowEvent, TableController.SHOW_BUTTON_CLICK);
			this.RemoveObserver(this.HammerButtonClick, TableController.HAMMER_CLICK);
			this.RemoveObserver(this.ChallLimtCross, MY_TURN_CHALL_LIMIT_CROSS);
		}

		/// <summary>
		/// Repeats Enter's show-button rule after the turn player's chaal type may have changed.
		/// Unlike Enter, the failing case only hides the hammer view and leaves the show button as
		/// it is, and the two-player case clears ForcedSideShow explicitly.
		/// </summary>
		public void SeeCard()
		{
			PlayerController CurrentPlayer = this.PlayerContainer.Get(this.PlayerPosition);
			int PrePlayerPos = this.PlayerContainer.FindPreviousPlayer(this.PlayerPosition);
			this.PreviousPlayerPosition = PrePlayerPos;
			PlayerController PrevPlayer = this.PlayerContainer.Get(PrePlayerPos);
			List<PlayerController> ActivePlayers = this.PlayerContainer.GetActivePlayers();

			//check if the show button is to be shown
			if (ActivePlayers.Count >= 3 && PrePlayerPos != -1 && PrePlayerPos != this.PlayerPosition
				&& CurrentPlayer.ChaalType == (int)ChaalType.Chaal && PrevPlayer.ChaalType == (int)ChaalType.Chaal)
			{
				this.ForcedSideShow = true;

				print("<color>1</color>");

				this.TableController.ShowShowButton(true);

				this.TableController.ShowHammerView();
				this.TableController.SetHammersValue(CurrentPlayer.Hammers);
			}
			else {
				this.TableController.HideHammerView();
			}

			if (this.PlayerContainer.GetActivePlayers().Count == 2)
			{
				this.ForcedSideShow = false;

				this.TableController.ShowShowButton(false);
			}
		}

		/// <summary>
		/// Re-evaluates the show rule against the reduced table; once a single active player
		/// remains, the turn animations are stopped.
		/// </summary>
		public override void PlayerLeft(int GlobalPosition)
		{
			base.PlayerLeft(GlobalPosition);


			PlayerController CurrentPlayer = this.PlayerContainer.Get(this.PlayerPosition);
			int PrePlayerPos = this.PlayerContainer.FindPreviousPlayer(this.PlayerPosition);
			this.PreviousPlayerPosition = PrePlayerPos;
			PlayerController PrevPlayer = this.PlayerContainer.Get(PrePlayerPos);
			List<PlayerController> ActivePlayers = this.PlayerContainer.GetActivePlayers();

			//check if the show button is to be shown
			if (ActivePlayers.Count >= 3 && PrePlayerPos != -1 && PrePlayerPos != this.PlayerPosition
				&& CurrentPlayer.ChaalType == (int)ChaalType.Chaal && PrevPlayer.ChaalType == (int)ChaalType.Chaal)
			{
				this.ForcedSideShow = true;

				print("<color>2</color>");

				this.TableController.ShowShowButton(true);

				this.TableController.ShowHammerView();
				this.TableController.SetHammersValue(CurrentPlayer.Hammers);
			}
			else {
				this.TableController.HideHammerView();
			}

			if (this.PlayerContainer.GetActivePlayers().Count == 2)
			{
				this.ForcedSideShow = false;
				this.TableController.ShowShowButton(false);
			}

			if (this.PlayerContainer.GetActivePlayers().Count == 1)
			{
				this.Stop();
			}
		}

		/// <summary>
		/// Computes the stake range from the previous bet type and stake, the player's own type,
		/// Game.MaxChaal (-1 means no cap) and the score. Each branch takes a base Min and caps it
		/// at MaxChaal, then sets Max to twice Min and caps that too. When uncapped, Max is raised
		/// to the score, and Max collapses to Min when the score lies between them. Value is the
		/// preselected amount.
		/// </summary>
		private void SetChaalAmount(long MyChaalType, int PlayerPosition, out decimal MinChaalValue, out decimal MaxChaalValue)
		{


			PlayerController CurrentPlayer = this.PlayerContainer.Get(PlayerPosition);

			bool MaxChaalUnlim = false;

			// These are the Game defaults; a non-empty ChalValue in the server turn data overrides
			// both the stake and the type.
			int PreviousChaalType = Game.PreviousChaalType;
			decimal PreviousStack = Game.PreviousStack;
			string Stake = Game.PlayerTurnData.ChalValue;
			if (!string.IsNullOrEmpty(Stake))
			{
				// A ChalValue that is not numeric makes Convert.ToDecimal throw here.
				PreviousStack = Convert.ToDecimal(Stake);
				// Show and side show count as seen bets; any other status keeps the type taken
				// from Game.
				switch (Game.PlayerTurnData.LastChalStatus)
				{
				case CommunicationConstants.PLAYER_RESP_CHAAL_BLIND:
					{
						PreviousChaalType = (int)ChaalType.Blind;
						break;
					}
				case CommunicationConstants.PLAYER_RESP_CHAAL_SEEN:
					{
						PreviousChaalType = (int)ChaalType.Chaal;
						break;
					}
				case CommunicationConstants.PLAYER_RESP_SHOW:
					{
						PreviousChaalType = (int)ChaalType.Chaal;
						break;
					}
				case CommunicationConstants.PLAYER_RESP_SIDE_SHOW:
					{
						PreviousChaalType = (int)ChaalType.Chaal;
						break;
					}
				}
			}
			decimal MyScore = CurrentPlayer.GetScore();
			decimal Min = 0;
			decimal Max = 0;
			decimal Value = 0;

			if (Game.MaxChaal == -1)
			{
				MaxChaalUnlim = true;
			}

			VLog.d("MyChaalType", MyChaalType.ToString(), "PreviousChaalType", PreviousChaalType.ToString(), "PreviousStack", PreviousStack.ToString());

			switch (PreviousChaalType)
			{
			// No previous bet this round, so the base is the boot amount.
			case TeenPattiGame.NONE:
				{
					switch (MyChaalType)
					{
					case ((long)ChaalType.Blind):
						{
							// For example, boot 10, MaxChaal 100 and score 500 give Min 10, Max 20
							// and Value 10; with score 15 instead, Max collapses to 10.
							Min = Game.BootAmount;
							if (Min > Game.MaxChaal && !MaxChaalUnlim)
							{
								Min = Game.MaxChaal;
							}
							Max = 2 * Min;
							if (Max > Game.MaxChaal && !MaxChaalUnlim)
							{
								Max = Game.MaxChaal;
							}
							if (MyScore > Max && MaxChaalUnlim)
							{
								Max = MyScore;
							}
							if (MyScore < Max && MyScore >= Min)
							{
								Max = Min;
							}
							Value = Min;
							break;
						}
					case ((long)ChaalType.Chaal):
						{
							// A seen player pays double the boot: boot 10 gives Min 20 and Max 40.
							Min = Game.BootAmount * 2;
							if (Min > Game.MaxChaal && !MaxChaalUnlim)
							{
								Min = Game.MaxChaal;
							}
							Max = Min * 2;
							if (Max > Game.MaxChaal && !MaxChaalUnlim)
							{
								Max = Game.MaxChaal;
							}
							if (MyScore > Max && MaxChaalUnlim)
							{
								Max = MyScore;
							}
							if (MyScore < Max && MyScore >= Min)
							{
								Max = Min;
							}
							Value = Min;
							break;
						}
					}
					break;
				}

			// After a blind bet, the player's Clienttable row is read and its amounts1 text
			// selects which ceiling applies to a blind follow-up.
			case ((int)ChaalType.Blind):
				{
					using SqlConnection myconn = new SqlConnection(_conString);
					PlayerDataModel pdataModel = PlayerConfig.GetPlayerData();
					string userId = pdataModel.UserID;
					string varation = string.Empty;

					myconn.Open();
					SqlCommand selectCommand = new SqlCommand("SELECT * from Clienttable where UserId=@UserId", myconn);
					// A null UserID is sent as an empty string.
					selectCommand.Parameters.AddWithValue("@UserId", userId ?? string.Empty);
					SqlDataReader reader = selectCommand.ExecuteReader();

					// With several rows the last one wins; with none, varation stays empty and the
					// fallback branch applies.
					while (reader.Read())
					{
						varation = reader["amounts1"].ToString();

					}

					myconn.Close();

					switch (MyChaalType)
					{
					case ((long)ChaalType.Blind):
						{
							// Each listed variation uses Min = PreviousStack, then clamps Min to a
							// fixed ceiling and disables PlusAmountButton once that is reached.
							// For example, variation "5000" with a previous stake of 400000 gives
							// Min and Value 320000 and a disabled button. Max is derived before
							// the clamp.
							if (varation == "5000")
							{
								Min = PreviousStack;
								if (Min > Game.MaxChaal && !MaxChaalUnlim)
								{
									Min = Game.MaxChaal;
								}
								Max = 2 * Min;
								if (Max > Game.MaxChaal && !MaxChaalUnlim)
								{
									Max = Game.MaxChaal;
								}
								if (MyScore > Max && MaxChaalUnlim)
								{
									Max = MyScore;
								}
								if (MyScore < Max && MyScore >= Min)
								{
									Max = Min;
								}
								if (Min >= 320000)
								{
									Min = 320000;
									Value = Min;

									TableController.PlusAmountButton.enabled = false;
								}
								else {
									Value = Min;

									TableController.PlusAmountButton.enabled = true;
								}
							}
							if (varation == "50000")
							{
								Min = PreviousStack;
								if (Min > Game.MaxChaal && !MaxChaalUnlim)
								{
									Min = Game.MaxChaal;
								}
								Max = 2 * Min;
								if (Max > Game.MaxChaal && !MaxChaalUnlim)
								{
									Max = Game.MaxChaal;
								}
								if (MyScore > Max && MaxChaalUnlim)
								{
									Max = MyScore;
								}
								if (MyScore < Max && MyScore >= Min)
								{
									Max = Min;
								}
								if (Min >= 3200000)
								{
									Min = 3200000;
									Value = Min;

									TableController.PlusAmountButton.enabled = false;
								}
								else {
									Value = Min;

									TableController.PlusAmountButton.enabled = true;
								}
							}
							if (varation == "500000")
							{
								Min = PreviousStack;
								if (Min > Game.MaxChaal && !MaxChaalUnlim)
								{
									Min = Game.MaxChaal;
								}
								Max = 2 * Min;
								if (Max > Game.MaxChaal && !MaxChaalUnlim)
								{
									Max = Game.MaxChaal;
								}
								if (MyScore > Max && MaxChaalUnlim)
								{
									Max = MyScore;
								}
								if (MyScore < Max && MyScore >= Min)
								{
									Max = Min;
								}
								if (Min >= 32000000)
								{
									Min = 32000000;
									Value = Min;

									TableController.PlusAmountButton.enabled = false;
								}
								else {
									Value = Min;
									TableController.PlusAmountButton.enabled = true;
								}
							}
							if (varation == "2500000")
							{
								Min = PreviousStack;
								if (Min > Game.MaxChaal && !MaxChaalUnlim)
								{
									Min = Game.MaxChaal;
								}
								Max = 2 * Min;
								if (Max > Game.MaxChaal && !MaxChaalUnlim)
								{
									Max = Game.MaxChaal;
								}
								if (MyScore > Max && MaxChaalUnlim)
								{
									Max = MyScore;
								}
								if (MyScore < Max && MyScore >= Min)
								{
									Max = Min;
								}
								if (Min >= 160000000)
								{
									Min = 160000000;
									Value = Min;

									TableController.PlusAmountButton.enabled = false;
								}
								else {
									Value = Min;
									TableController.PlusAmountButton.enabled = true;
								}
							}
							// Every other value, including an empty one, falls back to the 6400
							// ceiling.
							if (varation != "5000" && varation != "50000" && varation != "500000" && varation != "2500000")
							{
								Min = PreviousStack;
								if (Min > Game.MaxChaal && !MaxChaalUnlim)
								{
									Min = Game.MaxChaal;
								}
								Max = 2 * Min;
								if (Max > Game.MaxChaal && !MaxChaalUnlim)
								{
									Max = Game.MaxChaal;
								}
								if (MyScore > Max && MaxChaalUnlim)
								{
									Max = MyScore;
								}
								if (MyScore < Max && MyScore >= Min)
								{
									Max = Min;
								}
								if (Min >= 6400)
								{
									Min = 6400;
									Value = Min;
									TableController.PlusAmountButton.enabled = false;
								}
								else {
									Value = Min;
									TableController.PlusAmountButton.enabled = true;
								}
							}
							break;
						}

					case ((long)ChaalType.Chaal):
						{
							// A seen bet after a blind one doubles the stake: previous 50 gives
							// Min 100 and Max 200.
							Min = PreviousStack * 2;
							TableController.PlusAmountButton.enabled = true;
							if (Min > Game.MaxChaal && !MaxChaalUnlim)
							{
								Min = Game.MaxChaal;
							}
							Max = Min * 2;
							if (Max > Game.MaxChaal && !MaxChaalUnlim)
							{
								Max = Game.MaxChaal;
							}
							if (MyScore > Max && MaxChaalUnlim)
							{
								Max = MyScore;
							}
							if (MyScore < Max && MyScore >= Min)
							{
								Max = Min;
							}
							Value = Min;
							break;
						}
					}
					break;
				}

			case ((int)ChaalType.Chaal):
				{
					// After a seen bet the plus button is always re-enabled, undoing any ceiling
					// lock from an earlier blind round.
					TableController.PlusAmountButton.enabled = true;
					switch (MyChaalType)
					{
					case ((long)ChaalType.Blind):
						{
							// A blind bet after a seen one pays half, but never less than the
							// player's own previous chaal (-1 means none yet). For example,
							// previous 100 gives 50, and with an own previous chaal of 60 it gives
							// 60.
							Min = PreviousStack / 2;
							decimal PlayerPreviousChaal = CurrentPlayer.PreviousChaal;
							if (PlayerPreviousChaal != -1)
							{
								if (Min < PlayerPreviousChaal)
								{
									Min = PlayerPreviousChaal;
								}
							}
							if (Min > Game.MaxChaal && !MaxChaalUnlim)
							{
								Min = Game.MaxChaal;
							}
							Max = 2 * Min;
							if (Max > Game.MaxChaal && !MaxChaalUnlim)
							{
								Max = Game.MaxChaal;
							}
							if (MyScore > Max && MaxChaalUnlim)
							{
								Max = MyScore;
							}
							if (MyScore < Max && MyScore >= Min)
							{
								Max = Min;
							}
							Value = Min;
							break;
						}

					case ((long)ChaalType.Chaal):
						{
							// A seen bet after a seen one matches the previous stake.
							Min = PreviousStack;
							if (Min > Game.MaxChaal && !MaxChaalUnlim)
							{
								Min = Game.MaxChaal;
							}
							Max = Min * 2;
							if (Max > Game.MaxChaal && !MaxChaalUnlim)
							{
								Max = Game.MaxChaal;
							}
							if (MyScore > Max && MaxChaalUnlim)
							{
								Max = MyScore;
							}
							if (MyScore < Max && MyScore >= Min)
							{
								Max = Min;
							}
							Value = Min;
							break;
						}
					}
					break;
				}
			}
			MinChaalValue = Min;
			MaxChaalValue = Max;
			// When the score is below Max, the view gets Min as its first argument instead of Max.
			// For example, score 10 with Min 20 and Max 40 gives (20, 20, 20).
			if (MyScore < Max)
			{
				TableController.ShowChaalAmountView(Min, Min, Value);
			}
			else {
				TableController.ShowChaalAmountView(Max, Min, Value);
			}
		}

		/// <summary>
		/// Goes through PackButtonClick, so a click already accepted this turn cancels the
		/// auto-pack.
		/// </summary>
		private IEnumerator AutoPackCoroutine()
		{
			yield return new WaitForSeconds(0.5f);
			this.PackButtonClick(null, null);
		}

		private void ChaalButtonClick(System.Object sender, System.Object args)
		{
			if (!this.AllowButtonClick)
			{
				return;
			}
			SoundManager.instance.StartAudioClickSound();
			this.AllowButtonClick = false;
			// args must be the amount as a string, as Enter passes GetCurrentChaal().ToString().
			decimal ChaalAmount = Convert.ToDecimal((string)args);

			// The turn player's current chaal type is sent alongside the amount so Controller
			// knows whether it is a blind or a seen bet.
			int ChaalType = PlayerContainer.Get(PlayerPosition).ChaalType;

			this.Controller.PlayChaalOnPlayers(ChaalAmount, ChaalType);
		}

		private void PackButtonClick(System.Object sender, System.Object args)
		{
			if (!this.AllowButtonClick)
			{
				return;
			}
			SoundManager.instance.StartAudioMyPackSound();
			this.AllowButtonClick = false;
			this.Controller.SendPackEvent();
		}

		/// <summary>
		/// Recomputes the range as a seen player after the cards are seen, and relabels the chaal
		/// button.
		/// </summary>
		private void CardSeeEvent(System.Object sender, System.Object args)
		{
			decimal MinChaalValue = 0;
			decimal MaxChaalValue = 0;
			bool ChaalAvail = true;

			this.SetChaalAmount((long)ChaalType.Chaal, PlayerPosition, out MinChaalValue, out MaxChaalValue);

			PlayerController CurrentPlayer = this.PlayerContainer.Get(PlayerPosition);
			decimal MyScore = CurrentPlayer.GetScore();
			// Because SetChaalAmount collapses Max to Min when the score lies between them, this
			// only fails when the score is below Min; for example, score 30 with Min 40 disables
			// the buttons.
			if (MyScore < MaxChaalValue)
			{
				ChaalAvail = false;
			}

			if (PlayerPosition != -1)
			{
				if (CurrentPlayer.ChaalType == (int)ChaalType.Chaal)
				{
					this.TableController.SetChaalButtonText("Chaal");
				}
				else if (CurrentPlayer.ChaalType == (int)ChaalType.Blind)
				{
					this.TableController.SetChaalButtonText("Blind");
				}
				else {
					this.TableController.SetChaalButtonText("Stupid");
				}
			}

			if (!ChaalAvail)
			{
				this.TableController.DisableChaalButton();
				this.TableController.DisableHammer();
				this.TableController.DisableShowButton();
			}
		}

		/// <summary>
		/// The turn timer ran out, so the player is packed without checking AllowButtonClick.
		/// </summary>
		private void WaveAnimEnd(System.Object sender, System.Object args)
		{
			this.AllowButtonClick = false;
			this.Controller.SendPackEvent();
		}

		private void ShowEvent(System.Object sender, System.Object args)
		{
			if (!this.AllowButtonClick)
			{
				return;
			}
			SoundManager.instance.StartAudioSimpleShowSound();
			this.AllowButtonClick = false;
			// Uses the amount currently shown on the table, not a value passed with the
			// notification.
			decimal ChaalAmount = this.TableController.GetCurrentChaal();
			int ChaalType = PlayerContainer.Get(PlayerPosition).ChaalType;

			int From = this.PlayerPosition;
			int To = this.PreviousPlayerPosition;

			// A missing previous player is only logged, and the request is still sent with To =
			// -1.
			if (To == -1)
			{
				VLog.d("You failed programmer, Check the condition");
			}

			// Side show or plain show is chosen by the rule evaluated in Enter, SeeCard or
			// PlayerLeft.
			if (this.ForcedSideShow)
			{
				Controller.SideShowPlayer(ChaalAmount, ChaalType, From, To);
			}
			else {
				Controller.ShowPlayer(ChaalAmount, ChaalType, From, To);
			}


		}

		private void HammerButtonClick(System.Object sender, System.Object args)
		{
			if (!this.AllowButtonClick)
			{
				return;
			}
			SoundManager.instance.StartAudioHammerSound();
			PlayerController PlayerC = this.PlayerContainer.Get(PlayerPosition);


			// The hammer needs at least 15 hammers. Returning before AllowButtonClick is cleared
			// leaves the player free to take another action.
			if (PlayerC != null)
			{
				if (PlayerC.Hammers < 15)
				{
					return;
				}
			}
			else
			{
				return;
			}

			this.AllowButtonClick = false;

			// The cost is deducted locally before the request is sent; for example, 20 hammers
			// become 5.
			PlayerC.SetHammers(PlayerC.Hammers - 15);

			decimal ChaalAmount = this.TableController.GetCurrentChaal();
			int ChaalType = PlayerContainer.Get(PlayerPosition).ChaalType;

			int From = this.PlayerPosition;
			int To = this.PreviousPlayerPosition;

			if (To == -1)
			{
				VLog.d("You failed programmer, Check the condition");
			}

			Controller.HammerPlayer(ChaalAmount, ChaalType, From, To);


		}

		/// <summary>
		/// Can run several times in one turn; handles are stopped but not cleared, and the
		/// background is reset after the coroutines stop.
		/// </summary>
		private void Stop()
		{
			PlayerController CurrentPlayer = null;
			if (this.PlayerPosition != -1)
			{
				CurrentPlayer = this.PlayerContainer.Get(PlayerPosition);
				CurrentPlayer.HideWaveView();
			}
			if (WaveCoroutine != null)
			{
				StopCoroutine(WaveCoroutine);
			}
			if (NamePlateMoveCoroutine != null)
			{
				StopCoroutine(NamePlateMoveCoroutine);
			}
			if (RotateCoroutine != null)
			{
				StopCoroutine(RotateCoroutine);
			}
			if (CurrentPlayer != null)
			{
				CurrentPlayer.ResetBackgroundImage();
			}
		}

		public IEnumerator PlayChaal(decimal ChaalValue, int ChaalType, Delegates.ActionFinish ActionFinish = null)
		{
			// The shared Game totals are updated before any animation, so the next SetChaalAmount
			// sees this stake and type; for example, 200 chips on the table plus a chaal of 50
			// gives 250.
			this.Stop();
			decimal ChipsOnTable = Game.GetChipsOnTable();
			ChipsOnTable += ChaalValue;
			Game.SetChipsOnTable(ChipsOnTable);
			Game.PreviousStack = ChaalValue;
			Game.PreviousChaalType = ChaalType;

			PlayerController Player = this.PlayerContainer.Get(this.PlayerPosition);

			if (Player != null)
			{
				// PreviousChaal feeds the blind minimum in SetChaalAmount, and the score is
				// reduced by the bet before the chips animate to the table.
				Player.ShowChaalAmountView(ChaalValue, ChaalType);
				Player.PreviousChaal = ChaalValue;
				decimal PlayerScore = Player.GetScore();

				Player.SetScore(PlayerScore - ChaalValue);
				yield return StartCoroutine(Player.MoveChaalView(ChaalValue));
				yield return StartCoroutine(this.TableController.AnimateTextSet(ChaalValue, true));
			}
			// ActionFinish runs after both animations, or at once when no player is found at
			// PlayerPosition.
			if (ActionFinish != null)
			{
				ActionFinish();
			}
		}

		/// <summary>
		/// Works like PlayChaal, but the amount view is shown on From, and after the chip animation
		/// From's show animation plays toward To's show view.
		/// </summary>
		public IEnumerator PlayShow(decimal ChaalValue, int ChaalType, int From, int To, Delegates.ActionFinish ActionFinish = null)
		{

			this.Stop();
			decimal ChipsOnTable = Game.GetChipsOnTable();
			ChipsOnTable += ChaalValue;
			Game.SetChipsOnTable(ChipsOnTable);
			Game.PreviousStack = ChaalValue;
			Game.PreviousChaalType = ChaalType;

			PlayerController FromPlayer = this.PlayerContainer.Get(From);
			PlayerController ToPlayer = this.PlayerContainer.Get(To);
			FromPlayer.ShowChaalAmountView(ChaalValue, ChaalType);


			PlayerController Player = this.PlayerContainer.Get(this.PlayerPosition);
			if (Player != null)
			{
				Player.PreviousChaal = ChaalValue;
				decimal PlayerScore = Player.GetScore();

				Player.SetScore(PlayerScore - ChaalValue);
				yield return StartCoroutine(Player.MoveChaalView(ChaalValue));
				yield return StartCoroutine(this.TableController.AnimateTextSet(ChaalValue, true));
				yield return StartCoroutine(FromPlayer.ShowViewAnim(ToPlayer.ShowView));

			}
			if (ActionFinish != null)
			{
				ActionFinish();
			}

		}



		/// <summary>
		/// Does the same bookkeeping and chip animation as PlayChaal, with the amount view shown on
		/// From.
		/// </summary>
		public IEnumerator PlaySideShow(decimal ChaalValue, int ChaalType, int From, int To, Delegates.ActionFinish ActionFinish = null)
		{

			this.Stop();
			decimal ChipsOnTable = Game.GetChipsOnTable();
			ChipsOnTable += ChaalValue;
			Game.SetChipsOnTable(ChipsOnTable);
			Game.PreviousStack = ChaalValue;
			Game.PreviousChaalType = ChaalType;

			PlayerController FromPlayer = this.PlayerContainer.Get(From);
			FromPlayer.ShowChaalAmountView(ChaalValue, ChaalType);


			PlayerController Player = this.PlayerContainer.Get(this.PlayerPosition);
			if (Player != null)
			{
				Player.PreviousChaal = ChaalValue;
				decimal PlayerScore = Player.GetScore();

				Player.SetScore(PlayerScore - ChaalValue);
				yield return StartCoroutine(Player.MoveChaalView(ChaalValue));
				yield return StartCoroutine(this.TableController.AnimateTextSet(ChaalValue, true));

			}
			if (ActionFinish != null)
			{
				ActionFinish();
			}

		}


		/// <summary>
		/// Uses the same steps as PlaySideShow; the hammer cost was already deducted in
		/// HammerButtonClick.
		/// </summary>
		public IEnumerator PlayHammer(decimal ChaalValue, int ChaalType, int From, int To, Delegates.ActionFinish ActionFinish = null)
		{

			this.Stop();
			decimal ChipsOnTable = Game.GetChipsOnTable();
			ChipsOnTable += ChaalValue;
			Game.SetChipsOnTable(ChipsOnTable);
			Game.PreviousStack = ChaalValue;
			Game.PreviousChaalType = ChaalType;

			PlayerController FromPlayer = this.PlayerContainer.Get(From);
			FromPlayer.ShowChaalAmountView(ChaalValue, ChaalType);


			PlayerController Player = this.PlayerContainer.Get(this.PlayerPosition);
			if (Player != null)
			{
				Player.PreviousChaal = ChaalValue;
				decimal PlayerScore = Player.GetScore();

				Player.SetScore(PlayerScore - ChaalValue);
				yield return StartCoroutine(Player.MoveChaalView(ChaalValue));
				yield return StartCoroutine(this.TableController.AnimateTextSet(ChaalValue, true));

			}
			if (ActionFinish != null)
			{
				ActionFinish();
			}

		}

		/// <summary>
		/// Waits 10 seconds, then posts MY_TURN_TIME_COMPLETE.
		/// </summary>
		private IEnumerator WaitForTurnTime()
		{
			yield return new WaitForSeconds(10f);
			this.PostNotification(MY_TURN_TIME_COMPLETE);
		}
	}
}

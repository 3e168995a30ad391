/*
 * Drives the table scene's side of a hand. Room events arrive in OnEvent as JSON strings and are
 * dispatched by code; handlers seat or free players through PlayerContainer, update
 * TableController's views and, for turns, packs and bets, swap the state component on
 * TableController's object with ChangeState or drop it with LeaveState. The local player's actions
 * (bets, pack, see, chat, side-show answers) go out through Send. Awake builds the PlayerContainer
 * every handler uses, and observers are registered only while the object is enabled.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using model;
using Pathfinding.Serialization.JsonFx;
using UnityEngine;
using Hashtable = ExitGames.Client.Photon.Hashtable;

namespace AssemblyCSharp
{
	/// <summary>
	/// The table's game: joins a room through GameController, receives the room plugin's events
	/// (CommunicationConstants), enters and leaves the states on TableController's object and
	/// sends the local player's actions. It keeps the scene's five seats in its PlayerContainer.
	/// </summary>
	public class TableGameScript : IBaseGameScript, IGameEvent, IBaseScene
	{
		/// <summary>
		/// Overwritten by each Awake, so it points at the most recently awakened table.
		/// </summary>
		public static TableGameScript Instance;

		/// <summary>
		/// Built from Seats in Awake; the order of Seats fixes local positions, so element 0 must
		/// be the local player's seat.
		/// </summary>
		public PlayerContainer PlayerContainer;

		/// <summary>
		/// The seats the scene holds: MyPlayer (the local player's), then Player1..Player4.
		/// </summary>
		public PlayerController[] Seats;

		public PopupHandler PopupHandler;

		/// <summary>
		/// The state component last entered, or null after LeaveState; join and leave events go to
		/// it while it is set.
		/// </summary>
		BaseGameState CurrentState;
		/// <summary>
		/// False from START_MATCHING_PLAYERS until the hand's first PLAYER_TURN, which uses it to
		/// mark the dealer and show the local buttons once; a guest record sets it true so a
		/// mid-hand joiner skips that.
		/// </summary>
		bool HandStarted;
		/// <summary>
		/// Bots this client must still ask for; non-zero only on the master client, decremented per
		/// BOT_DATA_RECEIVED and zeroed when none is available.
		/// </summary>
		int BotsWanted;
		/// <summary>
		/// Set by the menu handlers before leaving the room and read by OnLeftRoom to pick the next
		/// scene.
		/// </summary>
		bool SwitchingTable;
		/// <summary>
		/// The running side-show progress bar, kept so HideSideShow can stop it.
		/// </summary>
		Coroutine SideShowCoroutine;
		/// <summary>
		/// IDs of bots already asked for in this matching round, excluded from the next GetBot
		/// along with seated players.
		/// </summary>
		readonly List<string> RequestedBots = new List<string>();

		void Awake()
		{
			Instance = this;
			PlayerContainer = new PlayerContainer(Seats);
		}

		/// <summary>
		/// OnDisable removes exactly these handlers; AddObserver ignores a handler already
		/// registered, so re-enabling does not register one twice.
		/// </summary>
		void OnEnable()
		{
			PhotonNetwork.OnEventCall += OnEvent;
			this.AddObserver(BotDataReceived, PhotonManager.BOT_DATA_RECEIVED);
			this.AddObserver(SeeCardClicked, MyPlayerController.CARD_SEE);
			this.AddObserver(SeeCardForced, PlayerController.CARD_SEE_EVENT);
			this.AddObserver(SendChat, ChatPopup.SEND_MESSAGE);
			this.AddObserver(SideShowAccept, TableController.SIDE_SHOW_ACCEPT);
			this.AddObserver(SideShowReject, TableController.SIDE_SHOW_REJECT);
			// A side show that times out is answered as a rejection.
			this.AddObserver(SideShowReject, TableController.SIDE_SHOW_TIME_UP);
			this.AddObserver(ExitLobby, MenuPopup.EXIT_LOBBY);
			this.AddObserver(SwitchTable, MenuPopup.SWITCH_TABLE);
		}

		void OnDisable()
		{
			PhotonNetwork.OnEventCall -= OnEvent;
			this.RemoveObserver(BotDataReceived, PhotonManager.BOT_DATA_RECEIVED);
			this.RemoveObserver(SeeCardClicked, MyPlayerController.CARD_SEE);
			this.RemoveObserver(SeeCardForced, PlayerController.CARD_SEE_EVENT);
			this.RemoveObserver(SendChat, ChatPopup.SEND_MESSAGE);
			this.RemoveObserver(SideShowAccept, TableController.SIDE_SHOW_ACCEPT);
			this.RemoveObserver(SideShowReject, TableController.SIDE_SHOW_REJECT);
			this.RemoveObserver(SideShowReject, TableController.SIDE_SHOW_TIME_UP);
			this.RemoveObserver(ExitLobby, MenuPopup.EXIT_LOBBY);
			this.RemoveObserver(SwitchTable, MenuPopup.SWITCH_TABLE);
		}

		/// <summary>
		/// Reuses a TeenPattiGame already on the TableController, otherwise creates one; the table
		/// waits in NextGameWaitState before any room exists.
		/// </summary>
		void Start()
		{
			TableController Table = TableController.instance;
			if (Table.Game == null)
			{
				Table.Game = new TeenPattiGame();
			}
			Table.ShowGameMode();
			ChangeState<NextGameWaitState>();
			GameController.Instance.AttachScene(this);
			// No room yet: GameController is asked to join one for the selected game type, and the
			// rest of this setup is skipped.
			if (PhotonNetwork.room == null)
			{
				GameController.Instance.JoinGame(GameController.Instance.TypeOfGame);
				return;
			}
			// a private table, joined by its code in the lobby: the code is shown to invite friends
			RoomJoinSuccess();
			Table.SetInviteCode(PhotonNetwork.room.Name);
			Table.ShowInvitePannel();
			Send(CommunicationConstants.TABLE_STATE_REQUEST, string.Empty);
		}

		#region states

		/// <summary>
		/// Exits the current state, then reuses the state component already on TableController's
		/// object or adds one, so each state type exists once per object and keeps its fields
		/// between entries; CurrentState is set before Enter runs.
		/// </summary>
		T ChangeState<T>() where T : BaseGameState
		{
			if (CurrentState != null)
			{
				CurrentState.Exit();
			}
			GameObject Table = TableController.instance.gameObject;
			T State = Table.GetComponent<T>();
			if (State == null)
			{
				State = Table.AddComponent<T>();
			}
			CurrentState = State;
			State.Enter();
			return State;
		}

		/// <summary>
		/// Exits without entering another; join and leave events then change seats directly.
		/// </summary>
		void LeaveState()
		{
			if (CurrentState != null)
			{
				CurrentState.Exit();
				CurrentState = null;
			}
		}
		#endregion

		#region IBaseScene

		public void ServerConnected()
		{
		}

		/// <summary>
		/// Losing the server, like a failed join, returns to the menu scene.
		/// </summary>
		public void ServerDisconnected()
		{
			TableController.instance.LoadGameMenuScene();
		}

		/// <summary>
		/// In the room: the table waits for the room's next hand.
		/// </summary>
		public void RoomJoinSuccess()
		{
			VLog.d("TableGameScript", "RoomJoinSuccess", PhotonNetwork.room.Name);
			// Re-entered only when needed, so a join while already waiting does not exit and enter
			// the same state again.
			if (!(CurrentState is NextGameWaitState))
			{
				ChangeState<NextGameWaitState>();
			}
			// The room's TableInfo custom property is JSON; its type and boot are passed to
			// GameController.GetGameTableRules.
			TableInfo Info = JsonUtility.FromJson<TableInfo>((string)PhotonNetwork.room.customProperties["TableInfo"]);
			GameController.Instance.GetGameTableRules(Info.TableType, Info.BootAmount);
		}

		public void RoomJoinFailure()
		{
			TableController.instance.LoadGameMenuScene();
		}

		public void LoginSuccessfully()
		{
		}
		#endregion

		#region events

		/// <summary>
		/// Codes not listed are ignored. The first group pass the raw content to the base handlers;
		/// the rest are decoded here with Read first.
		/// </summary>
		void OnEvent(byte EventCode, object Content, int SenderID)
		{
			switch (EventCode)
			{
				case CommunicationConstants.START_MATCHING_PLAYERS: receivedStartMatchingPlayersEvent(EventCode, Content, SenderID); break;
				case CommunicationConstants.SET_GAME_PLAYERS: receivedSetGamePlayersEvent(EventCode, Content, SenderID); break;
				case CommunicationConstants.START_GAME_PLAY: receivedStartGamePlayEvent(EventCode, Content, SenderID); break;
				case CommunicationConstants.PLAYER_JOINED_GAME: receivedPlayerJoinedGameEvent(EventCode, Content, SenderID); break;
				case CommunicationConstants.PLAYER_LEFT_GAME: receivedPlayerLeftGameEvent(EventCode, Content, SenderID); break;
				case CommunicationConstants.SHUFFLE_CARD: receivedShuffleCardEvent(EventCode, Content, SenderID); break;
				case CommunicationConstants.PLAYER_TURN: receivedPlayerTurnEvent(EventCode, Content, SenderID); break;
				case CommunicationConstants.PLAYER_PACK: receivedPlayerPackEvent(EventCode, Content, SenderID); break;
				case CommunicationConstants.PLAYER_CHAAL: receivedPlayerChaalEvent(Read<ChaalModel>(Content)); break;
				case CommunicationConstants.GAME_WINNER: receivedGameWinnerEvent(Read<GuestGameRecord>(Content)); break;
				case CommunicationConstants.GUEST_GAME_RECORD: receivedGuestGameRecordEvent(Read<GuestGameRecord>(Content)); break;
				case CommunicationConstants.SIDE_SHOW_REQUEST: receivedSideShowRequestEvent(); break;
				case CommunicationConstants.CARD_SEEN: receivedCardSeenEvent(Read<ChaalModel>(Content)); break;
				case CommunicationConstants.CHAT_MESSAGE: receivedChatMessageEvent(Read<ChaalModel>(Content)); break;
			}
		}

		/// <summary>
		/// Every payload is a JSON string; content that is not a string throws on the cast.
		/// </summary>
		static T Read<T>(object Content)
		{
			return JsonReader.Deserialize<T>((string)Content);
		}

		/// <summary>
		/// Strings go as they are, anything else is serialised to JSON first; events are raised
		/// reliably with default options.
		/// </summary>
		static void Send(byte EventCode, object Content)
		{
			PhotonNetwork.RaiseEvent(EventCode, Content is string ? Content : JsonWriter.Serialize(Content), true, null);
		}

		/// <summary>
		/// The next hand starts shortly. The master client fetches the bots the room asks for
		/// (content: how many), one GetBot at a time, each answered with BOT_DATA_RECEIVED.
		/// </summary>
		public override void receivedStartMatchingPlayersEvent(byte eventCode, object content, int senderID)
		{
			HandStarted = false;
			if (!(CurrentState is NextGameWaitState))
			{
				ChangeState<NextGameWaitState>();
			}
			// Only the master client fetches bots; others set the count to 0, so RequestBot and
			// BotDataReceived do nothing for them.
			BotsWanted = PhotonNetwork.isMasterClient ? Convert.ToInt32(content) : 0;
			// Cleared before the first request so last round's bots are not excluded.
			RequestedBots.Clear();
			RequestBot();
		}

		void RequestBot()
		{
			if (BotsWanted <= 0)
			{
				return;
			}
			// The exclusion list is requested bots first, then each occupied seat's user ID,
			// comma-joined: requested B7 and seated U1 give "B7,U1".
			List<string> Seated = new List<string>(RequestedBots);
			foreach (PlayerController Player in PlayerContainer.Players)
			{
				if (PlayerContainer.IsOccupant(Player) && Player.PlayerData != null)
				{
					Seated.Add(Player.PlayerData.UserID);
				}
			}
			GameController.Instance.GetBot(string.Join(",", Seated.ToArray()));
		}

		/// <summary>
		/// A bot's profile: the room is asked to seat it. No bot left: the table says so.
		/// </summary>
		void BotDataReceived(object sender, object args)
		{
			// The BOT_DATA_RECEIVED post must carry a PlayerDataModel, as args is cast without a
			// check.
			PlayerDataModel Bot = (PlayerDataModel)args;
			// Ignored after leaving the room or once no more bots are wanted, as on a non-master
			// client.
			if (PhotonNetwork.room == null || BotsWanted <= 0)
			{
				return;
			}
			BotsWanted--;
			// An empty user ID means no bot is available: asking stops and the player is told.
			if (string.IsNullOrEmpty(Bot.UserID))
			{
				BotsWanted = 0;
				PopupHandler.ShowBotNotAvailablePopup();
				return;
			}
			RequestedBots.Add(Bot.UserID);
			Send(CommunicationConstants.ADD_BOT_REQUEST, JsonUtility.ToJson(Bot));
			// The next request is made only after this answer, so bots are fetched one at a time;
			// with 2 wanted, the second GetBot already excludes the first bot.
			RequestBot();
		}

		public override void receivedPlayerJoinedGameEvent(byte eventCode, object content, int senderID)
		{
			ActorDetail Actor = Read<ActorDetail>(content);
			// When the joiner is this client, the seats are rotated first so its position maps to
			// local seat 0 before it is seated.
			if (Actor.ActorNr == PhotonNetwork.player.ID)
			{
				PlayerContainer.SetMyPosition(Actor.Position);
			}
			// A current state decides how a join shows mid-hand; between states the joiner is
			// simply seated as a guest.
			if (CurrentState != null)
			{
				CurrentState.PlayerJoin(Actor.Position, Actor.ActorNr);
			}
			else
			{
				AddGuest(Actor.Position, Actor.ActorNr);
			}
		}

		public override void receivedPlayerLeftGameEvent(byte eventCode, object content, int senderID)
		{
			ActorDetail Actor = Read<ActorDetail>(content);
			if (CurrentState != null)
			{
				CurrentState.PlayerLeft(Actor.Position);
			}
			else
			{
				RemovePlayer(Actor.Position);
			}
		}

		/// <summary>
		/// The hand's players: the waiting table is left and they are seated.
		/// </summary>
		public override void receivedSetGamePlayersEvent(byte eventCode, object content, int senderID)
		{
			// Leaves the waiting state so the turn events that follow start with no state current.
			LeaveState();
			foreach (ActorDetail Actor in Read<ActorDetail[]>(content))
			{
				// Everyone listed becomes ACTIVE; seats not listed keep their previous type.
				SeatPlayer(Actor.Position, Actor.ActorNr, Actor.IsBot, TeenPattiGame.ACTIVE);
			}
		}

		void SeatPlayer(int Position, int ActorNr, bool IsBot, int PlayerType)
		{
			// Marks the seat occupied and sets its Photon ID; the player type is overwritten just
			// after, so this is not limited to guests.
			PlayerContainer.AddGuestPlayer(Position, ActorNr);
			PlayerController Player = PlayerContainer.Get(Position);
			Player.PlayerType = PlayerType;
			Player.IsBot = IsBot;
			Player.Show();
			// Profile last, since it looks the player up by the Photon ID just set.
			SetPlayerProfile(Player);
		}

		/// <summary>
		/// The boots are in: limits from the room's TableInfo, the scores after the boot, the pot.
		/// </summary>
		public override void receivedStartGamePlayEvent(byte eventCode, object content, int senderID)
		{
			GuestGameRecord Record = Read<GuestGameRecord>(content);
			TableController Table = TableController.instance;
			TeenPattiGame Game = Table.Game;
			// Limits are read again from the room property each hand.
			SetTableLimits(Game);
			foreach (UserData User in Record.UserData)
			{
				PlayerController Player = PlayerContainer.Get(User.Position);
				Player.SetScore(User.Score);
				// Each listed seat shows its boot as a blind bet, which then slides into the pot.
				Player.ShowChaalAmountView(Game.BootAmount, (int)ChaalType.Blind);
				StartCoroutine(Player.MoveChaalView(Game.BootAmount));
			}
			ShowPot(Record.CurrentPotValue);
			Table.ShowFooterview();
			Table.ShowGameLimitView(Game.MaxBlind, Game.MaxChaal, Game.BootAmount, Game.MaxPot);
		}

		void SetTableLimits(TeenPattiGame Game)
		{
			// The room's string values are converted; a "-1" limit, meaning no limit, stays -1.
			TableInfo Info = JsonUtility.FromJson<TableInfo>((string)PhotonNetwork.room.customProperties["TableInfo"]);
			Game.BootAmount = Convert.ToInt64(Info.BootAmount);
			Game.MaxBlind = Convert.ToInt64(Info.MaxBlind);
			Game.MaxChaal = Convert.ToDecimal(Info.MaxChaal);
			Game.MaxPot = Convert.ToDecimal(Info.MaxPot);
		}

		void ShowPot(decimal PotValue)
		{
			TableController Table = TableController.instance;
			// Stores the pot on the game before showing and animating its text.
			Table.Game.SetChipsOnTable(PotValue);
			Table.PotPanel.ShowPot();
			StartCoroutine(Table.AnimateTextSet(PotValue, false));
		}

		/// <summary>
		/// Three cards to each player in the hand; the local player's own cards come with them.
		/// </summary>
		public override void receivedShuffleCardEvent(byte eventCode, object content, int senderID)
		{
			GameCards Cards = Read<GameCards>(content);
			// Only occupied ACTIVE seats get fresh card backs; guests and empty seats are
			// untouched.
			foreach (PlayerController Player in PlayerContainer.GetActivePlayers())
			{
				Player.ResetCardImages();
				Player.HideSeeCardsButton();
				Player.HideSeeCardsobject();
				Player.ShowCardsPanel();
			}
			PlayerController Me = PlayerContainer.GetPlayerUsingLocal((int)PlayerReference.Me);
			// The event carries one position's cards, kept only when it is the local player's
			// global position; other seats stay face down.
			if (Cards.Possition == Me.GlobalPosition)
			{
				Me.Cards = Cards.Cards;
				Me.ShowSeeCardsButton();
			}
			// Hukum tables also reveal the hukum card.
			if (GameController.Instance.TypeOfGame == GameType.HUKUM)
			{
				TableController.instance.SetHukumCardImage(Cards.HukumCard);
				TableController.instance.ShowHukumCard();
			}
		}

		/// <summary>
		/// A seat's turn: its state is entered. The hand's first turn also marks the dealer (the
		/// seat before it) and gives the local player the table's buttons.
		/// </summary>
		public override void receivedPlayerTurnEvent(byte eventCode, object content, int senderID)
		{
			PhotonUserData Turn = Read<PhotonUserData>(content);
			TableController Table = TableController.instance;
			// Any side-show prompt or bar left from the last turn is cleared first.
			HideSideShow();
			Table.Game.PlayerTurnData = Turn;
			Table.Game.SetPlayerTurnPosition(Turn.Position);
			if (!HandStarted)
			{
				HandStarted = true;
				// The dealer is the nearest active seat before the first turn's seat: turn at 2
				// with seats 1 and 0 empty and 4 active gives positions 1, 0, 4 in turn, so dealer
				// 4.
				Table.Game.DealerPos = PlayerContainer.FindPreviousPlayer(Turn.Position);
				PlayerContainer.Get(Table.Game.DealerPos).SetDealer(true);
				// The table's buttons appear only for a seated, active, non-guest local player.
				if (PlayerContainer.GetPlayerUsingLocal((int)PlayerReference.Me).PlayerType == TeenPattiGame.ACTIVE && PlayerContainer.isValidUser())
				{
					Table.HideGameLimitView();
					Table.ShowChaalButton();
					Table.ShowPackButton();
					Table.ShowChatButton();
					Table.ShowChaalAmountView();
					Table.EnablePackChaalCheckbox();
				}
			}
			// The state follows the turn seat's local position, so the local player's turn is
			// always MyTurn.
			switch (PlayerContainer.Get(Turn.Position).LocalPosition)
			{
				case 0: ChangeState<MyTurn>(); break;
				case 1: ChangeState<Player1TurnState>(); break;
				case 2: ChangeState<Player2TurnState>(); break;
				case 3: ChangeState<Player3TurnState>(); break;
				case 4: ChangeState<Player4TurnState>(); break;
			}
		}

		/// <summary>
		/// A seat's bet, played by the state of its turn: a chaal, or with a show, side show or
		/// hammer against the seat before it.
		/// </summary>
		void receivedPlayerChaalEvent(ChaalModel Chaal)
		{
			// Points arrive as a string; only the blind response counts as Blind, every other
			// status as Chaal.
			decimal Value = Convert.ToDecimal(Chaal.Points);
			int Type = Chaal.ChalStatus == CommunicationConstants.PLAYER_RESP_CHAAL_BLIND ? (int)ChaalType.Blind : (int)ChaalType.Chaal;
			// On the local player's turn the status picks the animation; show, side show and
			// hammer go from the local seat to the nearest active seat before it. With no turn
			// state current the bet is not drawn.
			if (CurrentState is MyTurn)
			{
				MyTurn State = (MyTurn)CurrentState;
				int From = PlayerContainer.GetPlayerUsingLocal((int)PlayerReference.Me).GlobalPosition;
				int To = PlayerContainer.FindPreviousPlayer(From);
				switch (Chaal.ChalStatus)
				{
					case CommunicationConstants.PLAYER_RESP_SHOW: State.StartCoroutine(State.PlayShow(Value, Type, From, To)); break;
					case CommunicationConstants.PLAYER_RESP_HAMMER: State.StartCoroutine(State.PlayHammer(Value, Type, From, To)); break;
					case CommunicationConstants.PLAYER_RESP_SIDE_SHOW:
						State.StartCoroutine(State.PlaySideShow(Value, Type, From, To));
						TableController.instance.ShowSideshowFrom();
						// Kept so HideSideShow can stop the bar on the next turn, a pack or the
						// hand's end.
						SideShowCoroutine = StartCoroutine(TableController.instance.SideShowProgressFrom());
						break;
					default: State.StartCoroutine(State.PlayChaal(Value, Type)); break;
				}
			}
			else if (CurrentState is TurnBaseState)
			{
				// Other seats' turns only play a plain chaal, whatever the status.
				TurnBaseState State = (TurnBaseState)CurrentState;
				State.StartCoroutine(State.PlayChaal(Value, Type));
			}
		}

		/// <summary>
		/// The seat before asks the local player for a side show: its view with the 10-second bar.
		/// </summary>
		void receivedSideShowRequestEvent()
		{
			TableController.instance.ShowSideShowTo();
			SideShowCoroutine = StartCoroutine(TableController.instance.SideShowProgressTo());
		}

		void SideShowAccept(object sender, object args)
		{
			AnswerSideShow(CommunicationConstants.SIDE_SHOW_ACCEPTED);
		}

		void SideShowReject(object sender, object args)
		{
			AnswerSideShow(CommunicationConstants.SIDE_SHOW_REJECTED);
		}

		void AnswerSideShow(string Answer)
		{
			// Answers only while the request view is open, so a time-up after an accept or reject
			// sends nothing.
			if (TableController.instance.SideShowToView.activeSelf)
			{
				// Hidden before sending, so a second click or the timer cannot answer twice.
				HideSideShow();
				Send(CommunicationConstants.SIDE_SHOW_ANSWER, new ChaalModel { UserId = PlayerConfig.GetPlayerData().UserID, ChalStatus = Answer });
			}
		}

		void HideSideShow()
		{
			// Does nothing to the coroutine when none runs; both side-show views are hidden either
			// way.
			if (SideShowCoroutine != null)
			{
				StopCoroutine(SideShowCoroutine);
				SideShowCoroutine = null;
			}
			TableController.instance.HideSideShowTo();
			TableController.instance.HideSideShowFrom();
		}

		/// <summary>
		/// The see button: the local player's cards turn up, the room is told and MyTurn
		/// recomputes its amounts.
		/// </summary>
		void SeeCardClicked(object sender, object args)
		{
			// The cards flip and SEE_CARD_REQUEST goes out before CARD_SEE_EVENT is posted; this
			// object's own observer for it calls SeeMyCards again, which returns early because the
			// seat is no longer Blind.
			SeeMyCards();
			this.PostNotification(PlayerController.CARD_SEE_EVENT);
			if (CurrentState is MyTurn)
			{
				((MyTurn)CurrentState).SeeCard();
			}
		}

		/// <summary>
		/// MyTurn forces a see once the blind turns are used up.
		/// </summary>
		void SeeCardForced(object sender, object args)
		{
			SeeMyCards();
		}

		void SeeMyCards()
		{
			PlayerController Me = PlayerContainer.GetPlayerUsingLocal((int)PlayerReference.Me);
			// Only a blind, active local player sees, once; Cards must already be set by the
			// shuffle event.
			if (Me.ChaalType != (int)ChaalType.Blind || Me.Cards.Length == 0 || Me.PlayerType != TeenPattiGame.ACTIVE)
			{
				return;
			}
			if (GameController.Instance.TypeOfGame == GameType.JOKER_TABLE)
			{
				Me.SeeCardJoker();
			}
			else
			{
				Me.SeeCard();
			}
			Send(CommunicationConstants.SEE_CARD_REQUEST, string.Empty);
		}

		void receivedCardSeenEvent(ChaalModel Seen)
		{
			PlayerController Player = FindPlayer(Seen.UserId);
			// The local player's own see is skipped, since SeeMyCards already showed it.
			if (Player != null && Player.LocalPosition != (int)PlayerReference.Me)
			{
				Player.SeeCard();
			}
		}

		void SendChat(object sender, object args)
		{
			Send(CommunicationConstants.CHAT_REQUEST, (string)args);
		}

		void receivedChatMessageEvent(ChaalModel Message)
		{
			PlayerController Player = FindPlayer(Message.UserId);
			if (Player != null)
			{
				// The message text travels in ChalStatus and is shown at the sender's local seat.
				TableController.instance.ShowMessage(Player.LocalPosition, Message.ChalStatus);
			}
		}

		/// <summary>
		/// Matches the profile's user ID among occupied seats only; the first match wins, and null
		/// means the sender is not seated.
		/// </summary>
		PlayerController FindPlayer(string UserId)
		{
			foreach (PlayerController Player in PlayerContainer.Players)
			{
				if (PlayerContainer.IsOccupant(Player) && Player.PlayerData != null && Player.PlayerData.UserID == UserId)
				{
					return Player;
				}
			}
			return null;
		}
		#endregion

		#region leaving

		void ExitLobby(object sender, object args)
		{
			SwitchingTable = false;
			// The scene change happens in OnLeftRoom, which reads the flag set here.
			PhotonNetwork.LeaveRoom();
		}

		void SwitchTable(object sender, object args)
		{
			SwitchingTable = true;
			PhotonNetwork.LeaveRoom();
		}

		/// <summary>
		/// Out of the room: back to the lobby, or to the table scene again for another room.
		/// </summary>
		void OnLeftRoom()
		{
			// Reloading the table scene runs Start again, which then finds no room and joins one.
			if (SwitchingTable)
			{
				UnityEngine.SceneManagement.SceneManager.LoadScene("TeenPattiGamePlay");
			}
			else
			{
				TableController.instance.LoadGameMenuScene();
			}
		}

		public override void receivedPlayerPackEvent(byte eventCode, object content, int senderID)
		{
			// The packed seat's position is stored on the game before PackState is entered.
			HideSideShow();
			TableController.instance.Game.PackedPlayerPosition = Read<ActorDetail>(content).Position;
			ChangeState<PackState>();
		}

		/// <summary>
		/// The hand is over: the pot flies to the winner, everyone's chips are set and the local
		/// player's are saved.
		/// </summary>
		void receivedGameWinnerEvent(GuestGameRecord Record)
		{
			// No state stays current after the hand; the next START_MATCHING_PLAYERS enters
			// waiting again.
			LeaveState();
			TableController Table = TableController.instance;
			Table.ShowFooterview();
			Table.ResetCheckboxs();
			Table.DisablePackChaalCheckbox();
			HideSideShow();
			foreach (UserData User in Record.UserData)
			{
				PlayerController Player = PlayerContainer.Get(User.Position);
				Player.SetScore(User.Score);
				// Cards revealed at the end: the local seat's are shown by posting
				// SHOW_CARD_NUMBERE, other seats' are assigned and flipped here.
				if (User.Cards != null && Player.LocalPosition == (int)PlayerReference.Me)
				{
					this.PostNotification(ShowCardNoAnimation.SHOW_CARD_NUMBERE);
				}
				else if (User.Cards != null)
				{
					Player.Cards = User.Cards.ToArray();
					Player.StartSeeCardAnimation();
				}
				if (Player.LocalPosition == (int)PlayerReference.Me)
				{
					PlayerDataModel Data = PlayerConfig.GetPlayerData();
					// Saved with at most two decimals: 1250.5 becomes "1250.5" and 1250.456
					// becomes "1250.46".
					Data.Score = User.Score.ToString("0.##");
					Data.Difference = User.Difference.ToString("0.##");
					PlayerConfig.SavePlayerData(Data);
				}
				// Each seat with a positive difference is treated as a winner, so two such seats
				// both play the winner animation.
				if (User.Difference > 0)
				{
					Player.ShowWinnerTextImage();
					Player.ShowWinnerWheal();
					Player.ShowStarAnim();
					Table.PotPanel.PlayWinnerAnim(Player.LocalPosition);
					StartCoroutine(Table.AnimatePot(Player.transform.position));
				}
			}
		}

		/// <summary>
		/// Joined during a hand: the hand's players (cards face down, seen or packed) and pot are
		/// shown as they see them; the local player's seat waits, greyed.
		/// </summary>
		void receivedGuestGameRecordEvent(GuestGameRecord Record)
		{
			// HandStarted is set so the next turn event neither marks a dealer nor shows the
			// buttons to this guest.
			LeaveState();
			HandStarted = true;
			PlayerController Me = PlayerContainer.GetPlayerUsingLocal((int)PlayerReference.Me);
			// The local player sits as GUEST at its current global position, which isValidUser
			// rejects, and its seat is greyed.
			SeatPlayer(Me.GlobalPosition, PhotonNetwork.player.ID, false, TeenPattiGame.GUEST);
			Me.GetComponent<DisabledState>().DeActiveState();
			Me.HideSeeCardsButton();
			Me.HideSeeCardsobject();
			TableController Table = TableController.instance;
			SetTableLimits(Table.Game);
			foreach (UserData User in Record.UserData)
			{
				ActorDetail Actor = User.ActorDetail;
				// Each listed seat's type comes from its reported PlayerState, so packed players
				// show the pack mark rather than play.
				SeatPlayer(User.Position, User.ActorNr, Actor.IsBot, Convert.ToInt32(Actor.PlayerState));
				PlayerController Player = PlayerContainer.Get(User.Position);
				Player.SetScore(User.Score);
				Player.ResetCardImages();
				Player.HideSeeCardsButton();
				Player.HideSeeCardsobject();
				Player.ShowCardsPanel();
				// Packed wins over seen: a seat both packed and seen shows only the pack mark.
				if (Player.PlayerType == TeenPattiGame.PACK)
				{
					Player.ShowPackObject();
					Player.GetComponent<DisabledState>().DeActiveState();
				}
				else if (Actor.IsCardSeen)
				{
					Player.SeeCard();
				}
			}
			ShowPot(Record.CurrentPotValue);
			Table.ShowFooterview();
			Table.ShowGameLimitView(Table.Game.MaxBlind, Table.Game.MaxChaal, Table.Game.BootAmount, Table.Game.MaxPot);
			Table.ShowNextGameGuestMessage();
		}
		#endregion

		#region seats

		/// <summary>
		/// Name, chips and picture from the player's "profile" property; Open and Joker tables
		/// hide the scores.
		/// </summary>
		public void SetPlayerProfile(PlayerController Player)
		{
			// Without a Photon player or a "profile" property the seat keeps its earlier profile,
			// and only the score visibility changes.
			PhotonPlayer Photon = PhotonPlayer.Find(Player.PhotonID);
			string Json = Photon == null ? null : (string)Photon.customProperties["profile"];
			if (!string.IsNullOrEmpty(Json))
			{
				Player.SetData(JsonUtility.FromJson<PlayerDataModel>(Json));
			}
			GameType Type = GameController.Instance.TypeOfGame;
			if (Type == GameType.OPEN_TABLE || Type == GameType.JOKER_TABLE)
			{
				Player.HidePlayerScore();
			}
			else
			{
				Player.ShowPlayerScore();
			}
		}

		public void AddGuest(int Position, int PhotonID)
		{
			SeatPlayer(Position, PhotonID, false, TeenPattiGame.GUEST);
		}

		public void RemovePlayer(int Position)
		{
			// Fetched before Remove clears its Photon ID and bot flag; the seat is then reset and
			// hidden.
			PlayerController Player = PlayerContainer.Get(Position);
			PlayerContainer.Remove(Position);
			Player.HideWaveView();
			Player.ResetPlayerImage();
			Player.Hide();
		}

		/// <summary>
		/// A player's profile changed in the room: its seat shows it.
		/// </summary>
		public void PlayerProfileChanged(PhotonPlayer Photon)
		{
			foreach (PlayerController Player in PlayerContainer.Players)
			{
				// Matches on occupied seats only, so a freed seat whose ID was reset to -1 is
				// skipped.
				if (Player.PhotonID == Photon.ID && PlayerContainer.IsOccupant(Player))
				{
					SetPlayerProfile(Player);
				}
			}
		}
		#endregion

		#region actions

		/// <summary>
		/// The user ID is read from the saved profile on each call.
		/// </summary>
		ChaalModel MyAction(decimal Amount, string Status)
		{
			return new ChaalModel { UserId = PlayerConfig.GetPlayerData().UserID, Points = Amount.ToString(), ChalStatus = Status };
		}

		public void PlayChaalOnPlayers(decimal Amount, int PlayerChaalType)
		{
			// Blind or seen status follows the seat's current chaal type.
			string Status = PlayerChaalType == (int)ChaalType.Blind ? CommunicationConstants.PLAYER_RESP_CHAAL_BLIND : CommunicationConstants.PLAYER_RESP_CHAAL_SEEN;
			Send(CommunicationConstants.CHAAL_REQUEST, MyAction(Amount, Status));
		}

		public void SendPackEvent()
		{
			Send(CommunicationConstants.PACK_REQUEST, string.Empty);
		}

		public void SendPackTurnEvent()
		{
			Send(CommunicationConstants.PACK_TURN, string.Empty);
		}

		public void ShowPlayer(decimal Amount, int PlayerChaalType, int From, int To)
		{
			// Show, side show and hammer all go as CHAAL_REQUEST; only the status tells them
			// apart.
			Send(CommunicationConstants.CHAAL_REQUEST, MyAction(Amount, CommunicationConstants.PLAYER_RESP_SHOW));
		}

		public void SideShowPlayer(decimal Amount, int PlayerChaalType, int From, int To)
		{
			Send(CommunicationConstants.CHAAL_REQUEST, MyAction(Amount, CommunicationConstants.PLAYER_RESP_SIDE_SHOW));
		}

		public void HammerPlayer(decimal Amount, int PlayerChaalType, int From, int To)
		{
			Send(CommunicationConstants.CHAAL_REQUEST, MyAction(Amount, CommunicationConstants.PLAYER_RESP_HAMMER));
		}
		#endregion
	}
}

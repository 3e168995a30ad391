using System;
using System.Collections;
using System.Collections.Generic;
using model;
using Newtonsoft.Json;
using UnityEngine;
using Hashtable = ExitGames.Client.Photon.Hashtable;

namespace AssemblyCSharp
{
	/// <summary>
	/// The table's game: joins a room through GameController, receives the room plugin's events
	/// (CommunicationConstants), enters and leaves the states on TableController's object and
	/// sends the local player's actions. It owns the five seats.
	/// </summary>
	public class TableGameScript : IBaseGameScript, IGameEvent, IBaseScene
	{
		public static TableGameScript Instance;

		public PlayerContainer PlayerContainer;

		BaseGameState CurrentState;
		bool HandStarted;

		void Awake()
		{
			Instance = this;
			PlayerController[] Seats = new PlayerController[5];
			for (int i = 0; i < Seats.Length; i++)
			{
				GameObject Seat = new GameObject(i == 0 ? "MyPlayer" : "Player" + i);
				Seats[i] = i == 0 ? Seat.AddComponent<MyPlayerController>() : Seat.AddComponent<PlayerController>();
				Seat.AddComponent<DisabledState>();
			}
			PlayerContainer = new PlayerContainer(Seats);
		}

		void OnEnable()
		{
			PhotonNetwork.OnEventCall += OnEvent;
			this.AddObserver(BotDataReceived, PhotonManager.BOT_DATA_RECEIVED);
		}

		void OnDisable()
		{
			PhotonNetwork.OnEventCall -= OnEvent;
			this.RemoveObserver(BotDataReceived, PhotonManager.BOT_DATA_RECEIVED);
		}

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
			GameController.Instance.JoinGame(GameController.Instance.TypeOfGame);
		}

		// ---------------------------------------------------------------- states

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

		void LeaveState()
		{
			if (CurrentState != null)
			{
				CurrentState.Exit();
				CurrentState = null;
			}
		}

		// ---------------------------------------------------------------- IBaseScene

		public void ServerConnected()
		{
		}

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
			if (!(CurrentState is NextGameWaitState))
			{
				ChangeState<NextGameWaitState>();
			}
		}

		public void RoomJoinFailure()
		{
			TableController.instance.LoadGameMenuScene();
		}

		public void LoginSuccessfully()
		{
		}

		// ---------------------------------------------------------------- events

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
			}
		}

		static T Read<T>(object Content)
		{
			return JsonConvert.DeserializeObject<T>((string)Content);
		}

		static void Send(byte EventCode, object Content)
		{
			PhotonNetwork.RaiseEvent(EventCode, Content is string ? Content : JsonConvert.SerializeObject(Content), true, null);
		}

		/// <summary>
		/// The next hand starts shortly. The master client fetches the bots the room asks for
		/// (content: how many), GetBot answering with BOT_DATA_RECEIVED.
		/// </summary>
		public override void receivedStartMatchingPlayersEvent(byte eventCode, object content, int senderID)
		{
			HandStarted = false;
			ChangeState<NextGameWaitState>();
			int Bots = content == null ? 0 : Convert.ToInt32(content);
			for (int i = 0; PhotonNetwork.isMasterClient && i < Bots; i++)
			{
				GameController.Instance.GetBot();
			}
		}

		void BotDataReceived(object sender, object args)
		{
			if (PhotonNetwork.room != null && PhotonNetwork.isMasterClient)
			{
				Send(CommunicationConstants.ADD_BOT_REQUEST, JsonUtility.ToJson((PlayerDataModel)args));
			}
		}

		public override void receivedPlayerJoinedGameEvent(byte eventCode, object content, int senderID)
		{
			ActorDetail Actor = Read<ActorDetail>(content);
			if (Actor.ActorNr == PhotonNetwork.player.ID)
			{
				PlayerContainer.SetMyPosition(Actor.Position);
			}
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
			LeaveState();
			foreach (ActorDetail Actor in Read<ActorDetail[]>(content))
			{
				SeatPlayer(Actor.Position, Actor.ActorNr, Actor.IsBot, TeenPattiGame.ACTIVE);
			}
		}

		void SeatPlayer(int Position, int ActorNr, bool IsBot, int PlayerType)
		{
			PlayerContainer.AddGuestPlayer(Position, ActorNr);
			PlayerController Player = PlayerContainer.Get(Position);
			Player.PlayerType = PlayerType;
			Player.IsBot = IsBot;
			Player.Show();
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
			SetTableLimits(Game);
			foreach (UserData User in Record.UserData)
			{
				PlayerController Player = PlayerContainer.Get(User.Position);
				Player.SetScore(User.Score);
				Player.ShowChaalAmountView(Game.BootAmount, (int)ChaalType.Blind);
				StartCoroutine(Player.MoveChaalView(Game.BootAmount));
			}
			ShowPot(Record.CurrentPotValue);
			Table.ShowFooterview();
			Table.ShowGameLimitView(Game.MaxBlind, Game.MaxChaal, Game.BootAmount, Game.MaxPot);
		}

		void SetTableLimits(TeenPattiGame Game)
		{
			TableInfo Info = JsonUtility.FromJson<TableInfo>((string)PhotonNetwork.room.customProperties["TableInfo"]);
			Game.BootAmount = Convert.ToInt64(Info.BootAmount);
			Game.MaxBlind = Convert.ToInt64(Info.MaxBlind);
			Game.MaxChaal = Convert.ToDecimal(Info.MaxChaal);
			Game.MaxPot = Convert.ToDecimal(Info.MaxPot);
		}

		void ShowPot(decimal PotValue)
		{
			TableController Table = TableController.instance;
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
			foreach (PlayerController Player in PlayerContainer.GetActivePlayers())
			{
				Player.ResetCardImages();
				Player.ShowCardsPanel();
			}
			PlayerController Me = PlayerContainer.GetPlayerUsingLocal((int)PlayerReference.Me);
			if (Cards.Possition == Me.GlobalPosition)
			{
				Me.Cards = Cards.Cards;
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
			Table.Game.PlayerTurnData = Turn;
			Table.Game.SetPlayerTurnPosition(Turn.Position);
			if (!HandStarted)
			{
				HandStarted = true;
				Table.Game.DealerPos = PlayerContainer.FindPreviousPlayer(Turn.Position);
				PlayerContainer.Get(Table.Game.DealerPos).SetDealer(true);
				if (PlayerContainer.GetPlayerUsingLocal((int)PlayerReference.Me).PlayerType == TeenPattiGame.ACTIVE && PlayerContainer.isValidUser())
				{
					Table.HideGameLimitView();
					Table.ShowChaalButton();
					Table.ShowPackButton();
					Table.ShowChaalAmountView();
					Table.EnablePackChaalCheckbox();
				}
			}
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
		/// A seat's bet, played by the state of its turn.
		/// </summary>
		void receivedPlayerChaalEvent(ChaalModel Chaal)
		{
			decimal Value = Convert.ToDecimal(Chaal.Points);
			int Type = Chaal.ChalStatus == CommunicationConstants.PLAYER_RESP_CHAAL_BLIND ? (int)ChaalType.Blind : (int)ChaalType.Chaal;
			if (CurrentState is MyTurn)
			{
				MyTurn State = (MyTurn)CurrentState;
				State.StartCoroutine(State.PlayChaal(Value, Type));
			}
			else if (CurrentState is TurnBaseState)
			{
				TurnBaseState State = (TurnBaseState)CurrentState;
				State.StartCoroutine(State.PlayChaal(Value, Type));
			}
		}

		public override void receivedPlayerPackEvent(byte eventCode, object content, int senderID)
		{
			TableController.instance.Game.PackedPlayerPosition = Read<ActorDetail>(content).Position;
			ChangeState<PackState>();
		}

		/// <summary>
		/// The hand is over: the pot flies to the winner, everyone's chips are set and the local
		/// player's are saved.
		/// </summary>
		void receivedGameWinnerEvent(GuestGameRecord Record)
		{
			LeaveState();
			TableController Table = TableController.instance;
			Table.ShowFooterview();
			Table.ResetCheckboxs();
			Table.DisablePackChaalCheckbox();
			foreach (UserData User in Record.UserData)
			{
				PlayerController Player = PlayerContainer.Get(User.Position);
				Player.SetScore(User.Score);
				if (Player.LocalPosition == (int)PlayerReference.Me)
				{
					PlayerDataModel Data = PlayerConfig.GetPlayerData();
					Data.Score = User.Score.ToString();
					Data.Difference = User.Difference.ToString();
					PlayerConfig.SavePlayerData(Data);
				}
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
		/// Joined during a hand: the hand's players and pot are shown; the local player waits.
		/// </summary>
		void receivedGuestGameRecordEvent(GuestGameRecord Record)
		{
			LeaveState();
			HandStarted = true;
			TableController Table = TableController.instance;
			SetTableLimits(Table.Game);
			foreach (UserData User in Record.UserData)
			{
				ActorDetail Actor = User.ActorDetail;
				SeatPlayer(User.Position, User.ActorNr, Actor.IsBot, Convert.ToInt32(Actor.PlayerState));
				PlayerContainer.Get(User.Position).SetScore(User.Score);
			}
			ShowPot(Record.CurrentPotValue);
			Table.ShowFooterview();
			Table.ShowGameLimitView(Table.Game.MaxBlind, Table.Game.MaxChaal, Table.Game.BootAmount, Table.Game.MaxPot);
			Table.ShowNextGameGuestMessage();
		}

		// ---------------------------------------------------------------- seats

		/// <summary>
		/// Name, chips and picture from the player's "profile" property; Open and Joker tables
		/// hide the scores.
		/// </summary>
		public void SetPlayerProfile(PlayerController Player)
		{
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
				if (Player.PhotonID == Photon.ID && PlayerContainer.IsOccupant(Player))
				{
					SetPlayerProfile(Player);
				}
			}
		}

		// ---------------------------------------------------------------- actions

		ChaalModel MyAction(decimal Amount, string Status)
		{
			return new ChaalModel { UserId = PlayerConfig.GetPlayerData().UserID, Points = Amount.ToString(), ChalStatus = Status };
		}

		public void PlayChaalOnPlayers(decimal Amount, int PlayerChaalType)
		{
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
	}
}

namespace AssemblyCSharp
{
	/// <summary>
	/// The table protocol with the room plugin. Event contents are JSON strings of the payload
	/// classes; the plugin (stubs/Server/RoomPlugin.cs) uses the same codes and field names.
	/// </summary>
	public static class CommunicationConstants
	{
		// server -> clients
		public const byte START_MATCHING_PLAYERS = 1;	// next hand starts shortly (no content)
		public const byte SET_GAME_PLAYERS = 2;			// ActorDetail[] of the hand's seats
		public const byte START_GAME_PLAY = 3;			// GuestGameRecord: scores after the boot, pot
		public const byte PLAYER_JOINED_GAME = 4;		// ActorDetail of a newcomer
		public const byte PLAYER_LEFT_GAME = 5;			// ActorDetail of a leaver
		public const byte SHUFFLE_CARD = 6;				// GameCards, to each player its own
		public const byte PLAYER_TURN = 7;				// PhotonUserData: whose turn, time, last stake
		public const byte PLAYER_PACK = 8;				// ActorDetail of the packed seat
		public const byte PLAYER_CHAAL = 9;				// ChaalModel: a seat's bet
		public const byte GAME_WINNER = 10;				// GuestGameRecord: final scores, Difference > 0 won
		public const byte GUEST_GAME_RECORD = 11;		// GuestGameRecord of the running hand, to a guest
		public const byte SIDE_SHOW_REQUEST = 12;		// ChaalModel: side show asked of the receiver
		public const byte CARD_SEEN = 13;				// ChaalModel: a seat saw its cards
		public const byte CHAT_MESSAGE = 14;			// ChaalModel: UserId and the text in ChalStatus

		// client -> server
		public const byte CHAAL_REQUEST = 20;			// ChaalModel: amount in Points, ChalStatus
		public const byte PACK_REQUEST = 21;
		public const byte PACK_TURN = 22;				// a pack was played on the table: next turn
		public const byte SEE_CARD_REQUEST = 23;
		public const byte SIDE_SHOW_ANSWER = 24;		// ChaalModel: ChalStatus SIDE_SHOW_ACCEPTED or REJECTED
		public const byte CHAT_REQUEST = 25;			// the text
		public const byte ADD_BOT_REQUEST = 26;		// a bot's PlayerDataModel (GetBot) for an empty seat
		public const byte TABLE_STATE_REQUEST = 27;	// seats (and a running hand) again, to a client come from the lobby in the room

		// ChalStatus / LastChalStatus values (model.ChaalType's numbers)
		public const string PLAYER_RESP_CHAAL_BLIND = "0";
		public const string PLAYER_RESP_CHAAL_SEEN = "1";
		public const string PLAYER_RESP_SHOW = "2";
		public const string PLAYER_RESP_SIDE_SHOW = "3";
		public const string PLAYER_RESP_HAMMER = "4";
		public const string SIDE_SHOW_ACCEPTED = "accept";
		public const string SIDE_SHOW_REJECTED = "reject";
	}
}

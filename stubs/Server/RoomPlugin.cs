// Stand-in for the game's Photon room plugin ("LatestTeenPatti"): seats the players and bots, runs each hand (boot, deal, turns, see, chaal, pack, show, side show, hammer, winner) and the next one.
using System;
using System.Collections.Generic;
using System.Linq;
using ExitGames.Client.Photon;
using Newtonsoft.Json;

namespace PhotonStandIn
{
	public static class RoomPlugin
	{
		public static void Install()
		{
			Server.PluginFactory = name => new TablePlugin();
		}
	}

	/// <summary>
	/// One table. Events carry JSON strings of the client's payload classes (ActorDetail, GameCards, PhotonUserData,
	/// ChaalModel, GuestGameRecord/UserData); the codes are the client's CommunicationConstants.
	/// </summary>
	class TablePlugin : IRoomPlugin
	{
		const byte START_MATCHING_PLAYERS = 1, SET_GAME_PLAYERS = 2, START_GAME_PLAY = 3, PLAYER_JOINED_GAME = 4, PLAYER_LEFT_GAME = 5,
			SHUFFLE_CARD = 6, PLAYER_TURN = 7, PLAYER_PACK = 8, PLAYER_CHAAL = 9, GAME_WINNER = 10, GUEST_GAME_RECORD = 11,
			SIDE_SHOW_REQUEST = 12, CARD_SEEN = 13, CHAT_MESSAGE = 14;
		const byte CHAAL_REQUEST = 20, PACK_REQUEST = 21, PACK_TURN = 22, SEE_CARD_REQUEST = 23, SIDE_SHOW_ANSWER = 24, CHAT_REQUEST = 25, ADD_BOT_REQUEST = 26, TABLE_STATE_REQUEST = 27;
		const string BLIND = "0", SEEN = "1", SHOW = "2", SIDE_SHOW = "3", HAMMER = "4";
		const int ACTIVE = 0, PACK = 1, GUEST = 2, SEATS = 5, FILL_TO = 4;

		/// <summary>Seconds: a turn, the wait before a hand, the deal, the winner shown, a bot's thought, a side show's answer.</summary>
		const float TurnTime = 20f, WaitTime = 5f, DealTime = 2f, WinnerTime = 4f, BotTime = 1.5f, SideShowTime = 10f;

		class Seat
		{
			public ServerActor Actor;
			public int Position, State = GUEST, BlindTurns;
			public string UserId, Name;
			public decimal Score, Bet, Hammer;
			public bool Seen;
			public int[][] Cards;
		}

		enum Phase { Idle, Waiting, Dealing, Turn, Next, SideShow, PackWait, Showdown, Ended }

		readonly Seat[] seats = new Seat[SEATS];
		readonly Random random = Server.Random;
		Phase phase;
		float at, botAt;
		int turn = -1, dealer = -1, sideShowFrom = -1, sideShowTo = -1, hukum;
		decimal pot, stake, boot, maxBlind = -1, maxChaal = -1, maxPot = -1;
		string lastStatus = "", gameId = "", gameType = "";

		// ---------------------------------------------------------------- room hooks

		public void OnJoin(ServerRoom r, ServerActor a)
		{
			Dictionary<string, object> profile = Profile(a);
			int free = Array.FindIndex(seats, s => s == null);
			if (free < 0)
			{
				Seat bot = seats.FirstOrDefault(s => s.Actor.IsBot);
				if (bot == null)
					return;
				r.RemoveActor(bot.Actor);
				free = bot.Position;
			}
			var seat = new Seat { Actor = a, Position = free, UserId = Str(profile, "UserID"), Name = Str(profile, "UserName"), Score = Num(Str(profile, "Score")),
				Hammer = Num(Str(profile, "Hammer")) };
			seats[free] = seat;
			r.SendEvent(PLAYER_JOINED_GAME, Json(Detail(seat)), 0);
			if (phase == Phase.Idle && !a.IsBot)
				Wait(r);
			else if (InHand && !a.IsBot)
				r.SendEvent(GUEST_GAME_RECORD, Json(Record(false)), 0, new[] { a.ActorNr });
		}

		public void OnLeave(ServerRoom r, ServerActor a)
		{
			Seat seat = seats.FirstOrDefault(s => s != null && s.Actor == a);
			if (seat == null)
				return;
			bool playing = seat.State == ACTIVE && InHand;
			// a leaver's chips are saved; its bets stay in the pot for the winner
			if (seat.State != GUEST && InHand)
				Rpc("UpdatePoints", "UserId", seat.UserId, "Points", seat.Score.ToString());
			seat.State = PACK;
			r.SendEvent(PLAYER_LEFT_GAME, Json(Detail(seat)), 0);
			seats[seat.Position] = null;
			if (playing && Active.Count() == 1)
				Winner(r, Active.First(), false);
			else if (playing && ((phase == Phase.Turn && seat.Position == turn) || phase == Phase.SideShow))
			{
				phase = Phase.PackWait;
				at = r.Now;
			}
			if (!seats.Any(s => s != null && !s.Actor.IsBot))
				phase = Phase.Idle;
		}

		public bool OnRaiseEvent(ServerRoom r, ServerActor sender, byte code, object content)
		{
			Seat seat = seats.FirstOrDefault(s => s != null && s.Actor == sender);
			string text = content as string ?? "";
			string botId = code == ADD_BOT_REQUEST ? Str(Parse(text), "UserID") : "";
			if (botId != "" && sender == r.Master && phase == Phase.Waiting && seats.Count(s => s != null) < FILL_TO && !seats.Any(s => s != null && s.UserId == botId))
			{
				var bot = new ServerActor { IsBot = true, NickName = Str(Parse(text), "UserName") };
				bot.Properties["profile"] = text;
				r.AddActor(bot);
			}
			else if (code == CHAT_REQUEST && seat != null)
				r.SendEvent(CHAT_MESSAGE, Json(new { UserId = seat.UserId, ChalStatus = text }), 0);
			else if (code == TABLE_STATE_REQUEST)
			{
				foreach (Seat s in seats.Where(s => s != null).OrderBy(s => s.Actor == sender ? 0 : 1))
					r.SendEvent(PLAYER_JOINED_GAME, Json(Detail(s)), 0, new[] { sender.ActorNr });
				if (InHand)
					r.SendEvent(GUEST_GAME_RECORD, Json(Record(false)), 0, new[] { sender.ActorNr });
			}
			else if (code == SEE_CARD_REQUEST && seat != null && seat.State == ACTIVE && InHand)
				See(r, seat);
			else if (code == PACK_TURN && phase == Phase.PackWait)
				at = r.Now;
			else if (code == SIDE_SHOW_ANSWER && phase == Phase.SideShow && seat != null && seat.Position == sideShowTo)
				SideShowAnswer(r, Str(Parse(text), "ChalStatus") == "accept");
			else if (seat != null && phase == Phase.Turn && seat.Position == turn && seat.State == ACTIVE)
			{
				if (code == PACK_REQUEST)
					Pack(r, seat);
				else if (code == CHAAL_REQUEST)
				{
					Dictionary<string, object> chaal = Parse(text);
					Act(r, seat, Num(Str(chaal, "Points")), Str(chaal, "ChalStatus"));
				}
			}
			return false;
		}

		public void OnTick(ServerRoom r)
		{
			float now = r.Now;
			if (phase == Phase.Turn && seats[turn].Actor.IsBot && now >= botAt)
				BotPlay(r, seats[turn]);
			else if (phase == Phase.SideShow && seats[sideShowTo].Actor.IsBot && now >= botAt)
				SideShowAnswer(r, random.Next(2) == 0);
			if (now < at)
				return;
			switch (phase)
			{
				case Phase.Waiting: StartHand(r); break;
				case Phase.Dealing: GiveTurn(r, Next(dealer)); break;
				case Phase.Turn: Pack(r, seats[turn]); break;
				case Phase.Next: GiveTurn(r, Next(turn)); break;
				case Phase.SideShow: SideShowAnswer(r, false); break;
				case Phase.PackWait: GiveTurn(r, Next(turn)); break;
				case Phase.Showdown: Winner(r, Active.OrderByDescending(Rank).First(), true); break;
				case Phase.Ended: Wait(r); break;
			}
		}

		// ---------------------------------------------------------------- the hand

		bool InHand { get { return phase != Phase.Idle && phase != Phase.Waiting && phase != Phase.Ended; } }

		IEnumerable<Seat> Active { get { return seats.Where(s => s != null && s.State == ACTIVE); } }

		/// <summary>The next hand starts shortly; the master client is asked for the bots that fill the table.</summary>
		void Wait(ServerRoom r)
		{
			phase = Phase.Waiting;
			at = r.Now + WaitTime;
			r.SendEvent(START_MATCHING_PLAYERS, Math.Max(0, FILL_TO - seats.Count(s => s != null)).ToString(), 0);
		}

		void StartHand(ServerRoom r)
		{
			Dictionary<string, object> table = Parse(r.Properties["TableInfo"] as string);
			boot = Num(Str(table, "BootAmount"));
			maxBlind = Num(Str(table, "MaxBlind"));
			maxChaal = Num(Str(table, "MaxChaal"));
			maxPot = Num(Str(table, "MaxPot"));
			gameType = Str(table, "TableType");
			foreach (Seat s in seats.Where(s => s != null).ToList())
			{
				s.State = s.Score >= boot && boot > 0 ? ACTIVE : GUEST;
				if (s.State == GUEST && s.Actor.IsBot)
					r.RemoveActor(s.Actor);
			}
			if (Active.Count() < 2)
			{
				Wait(r);
				return;
			}
			List<int[]> deck = Enumerable.Range(0, 52).Select(i => new[] { i / 13, i % 13 + 2 }).OrderBy(c => random.Next()).ToList();
			hukum = random.Next(2, 15);
			pot = 0;
			stake = boot;
			lastStatus = "";
			foreach (Seat s in Active)
			{
				s.Score -= boot;
				s.Bet = boot;
				s.Seen = false;
				s.BlindTurns = 0;
				s.Cards = deck.Take(3).ToArray();
				deck.RemoveRange(0, 3);
				pot += boot;
			}
			dealer = Next(dealer < 0 ? random.Next(SEATS) : dealer);
			gameId = Str(Parse(Rpc("StartGame", "RoomName", r.Name, "GameType", gameType, "BootAmount", boot.ToString())), "GameId");
			r.SetProperties(new Hashtable { { "PotValue", pot.ToString() }, { "game_id", gameId } });
			r.SendEvent(SET_GAME_PLAYERS, Json(Active.Select(Detail)), 0);
			r.SendEvent(START_GAME_PLAY, Json(Record(false)), 0);
			foreach (Seat s in Active.Where(s => !s.Actor.IsBot))
				r.SendEvent(SHUFFLE_CARD, Json(new { ActorNr = s.Actor.ActorNr, Possition = s.Position, Cards = Cards(s.Cards), HukumCard = hukum }), 0, new[] { s.Actor.ActorNr });
			phase = Phase.Dealing;
			at = r.Now + DealTime;
		}

		void GiveTurn(ServerRoom r, int position)
		{
			turn = position;
			phase = Phase.Turn;
			at = r.Now + TurnTime + 1f;
			botAt = r.Now + BotTime;
			Seat s = seats[position];
			var data = Detail(s);
			r.SendEvent(PLAYER_TURN, Json(new { data.ActorNr, data.UserId, data.DbUserId, data.PlayerState, data.IsBot, data.Position, data.IsCardSeen,
				Time = TurnTime, ChalValue = lastStatus == "" ? "" : stake.ToString(), LastChalStatus = lastStatus }), 0);
		}

		void See(ServerRoom r, Seat s)
		{
			if (s.Seen)
				return;
			s.Seen = true;
			r.SendEvent(CARD_SEEN, Json(new { UserId = s.UserId }), 0);
		}

		/// <summary>A bet (blind or seen chaal, show, side show, hammer) goes into the pot.</summary>
		void Act(ServerRoom r, Seat s, decimal amount, string status)
		{
			int previous = Previous(s.Position);
			bool two = Active.Count() == 2;
			if (amount <= 0 || amount > s.Score || (status == SHOW && !two) || ((status == SIDE_SHOW || status == HAMMER) && (two || previous < 0 || !s.Seen || !seats[previous].Seen))
				|| (status == HAMMER && s.Hammer < 15))
				return;
			if (status == HAMMER)
			{
				s.Hammer -= 15;
				Rpc("UpdateHammer", "UserId", s.UserId, "Hammer", s.Hammer.ToString());
			}
			s.Score -= amount;
			s.Bet += amount;
			pot += amount;
			stake = amount;
			lastStatus = status == BLIND ? BLIND : SEEN;
			r.SetProperties(new Hashtable { { "PotValue", pot.ToString() } });
			r.SendEvent(PLAYER_CHAAL, Json(new { UserId = s.UserId, Points = amount.ToString(), ChalStatus = status }), 0);
			if (status == SHOW || (maxPot > 0 && pot >= maxPot))
			{
				phase = Phase.Showdown;
				at = r.Now + 1.5f;
			}
			else if (status == HAMMER)
				Pack(r, Rank(s) >= Rank(seats[previous]) ? seats[previous] : s);
			else if (status == SIDE_SHOW)
			{
				phase = Phase.SideShow;
				sideShowFrom = s.Position;
				sideShowTo = previous;
				at = r.Now + SideShowTime + 1f;
				botAt = r.Now + BotTime;
				r.SendEvent(SIDE_SHOW_REQUEST, Json(new { UserId = s.UserId, Points = amount.ToString(), ChalStatus = SIDE_SHOW }), 0,
					new[] { seats[previous].Actor.ActorNr });
			}
			else
			{
				phase = Phase.Next;
				at = r.Now + 0.6f;
			}
		}

		void SideShowAnswer(ServerRoom r, bool accepted)
		{
			turn = sideShowFrom;
			if (accepted)
				Pack(r, Rank(seats[sideShowFrom]) > Rank(seats[sideShowTo]) ? seats[sideShowTo] : seats[sideShowFrom]);
			else
			{
				phase = Phase.Next;
				at = r.Now;
			}
		}

		void Pack(ServerRoom r, Seat s)
		{
			s.State = PACK;
			r.SendEvent(PLAYER_PACK, Json(Detail(s)), 0);
			AfterPack(r);
		}

		/// <summary>After a pack the table plays it (a client sends PACK_TURN), then the turn goes on.</summary>
		void AfterPack(ServerRoom r)
		{
			if (Active.Count() == 1)
			{
				Winner(r, Active.First(), false);
				return;
			}
			phase = Phase.PackWait;
			at = r.Now + 2f;
		}

		/// <summary>The pot to the winner; the chips are saved (UpdatePoints, gamewinnernew) and the next hand follows.</summary>
		void Winner(ServerRoom r, Seat winner, bool shown)
		{
			decimal won = pot;
			List<Seat> hand = seats.Where(s => s != null && s.State != GUEST).ToList();
			foreach (Seat s in hand)
				Rpc("UpdatePoints", "UserId", s.UserId, "Points", s.Score.ToString());
			Rpc("gamewinnernew", "UserId", winner.UserId, "GameId", gameId, "PotValue", won.ToString(), "GameType", gameType);
			winner.Score += won;
			GuestGameRecord record = Record(shown);
			record.UserData.First(u => u.Position == winner.Position).Difference = won;
			r.SendEvent(GAME_WINNER, Json(record), 0);
			phase = Phase.Ended;
			at = r.Now + WinnerTime;
			pot = 0;
		}

		// ---------------------------------------------------------------- bots

		/// <summary>A bot sees now and then, and past the table's blind turns; seen, it packs a weak hand (high card below a queen), else it may show
		/// (two left) or ask the seat before for a side show, or it plays the smallest chaal.</summary>
		void BotPlay(ServerRoom r, Seat s)
		{
			if (!s.Seen && (random.Next(4) == 0 || (maxBlind > 0 && ++s.BlindTurns > maxBlind)))
				See(r, s);
			int previous = Previous(s.Position);
			bool two = Active.Count() == 2;
			decimal amount = s.Seen ? (lastStatus == SEEN ? stake : stake * 2) : (lastStatus == SEEN ? stake / 2 : stake);
			if (maxChaal > 0)
				amount = Math.Min(amount, maxChaal);
			amount = Math.Max(amount, boot);
			if (amount > s.Score || (s.Seen && (gameType == "MUFLIS_TABLE" ? Rank(s) < -1000000 : Rank(s) < 120000)))
				Pack(r, s);
			else if (s.Seen && two && random.Next(3) == 0)
				Act(r, s, amount, SHOW);
			else if (s.Seen && !two && previous >= 0 && seats[previous].Seen && random.Next(3) == 0)
				Act(r, s, amount, SIDE_SHOW);
			else
				Act(r, s, amount, s.Seen ? SEEN : BLIND);
		}

		// ---------------------------------------------------------------- hand ranking

		/// <summary>Higher is better: trail, pure sequence, sequence, colour, pair, high card; Muflis reverses it; the
		/// Joker and Hukum tables' drawn number and the AK47 table's A, K, 4 and 7 are wild.</summary>
		long Rank(Seat s)
		{
			int[] wild = gameType == "AK47_TABLE" ? new[] { 14, 13, 4, 7 } : gameType == "JOKER_TABLE" || gameType == "HUKUM" ? new[] { hukum } : new int[0];
			long best = long.MinValue;
			foreach (int[][] hand in Hands(s.Cards, wild, 0))
				best = Math.Max(best, gameType == "MUFLIS_TABLE" ? -Plain(hand) : Plain(hand));
			return best;
		}

		static IEnumerable<int[][]> Hands(int[][] cards, int[] wild, int i)
		{
			if (i == cards.Length)
			{
				yield return cards;
				yield break;
			}
			IEnumerable<int[]> options = wild.Contains(cards[i][1]) ? Enumerable.Range(0, 52).Select(k => new[] { k / 13, k % 13 + 2 }) : new[] { cards[i] };
			foreach (int[] card in options)
			{
				int[][] next = (int[][])cards.Clone();
				next[i] = card;
				foreach (int[][] hand in Hands(next, wild, i + 1))
					yield return hand;
			}
		}

		static long Plain(int[][] hand)
		{
			int[] n = hand.Select(c => c[1]).OrderByDescending(x => x).ToArray();
			bool colour = hand.All(c => c[0] == hand[0][0]);
			bool a23 = n[0] == 14 && n[1] == 3 && n[2] == 2;
			bool sequence = a23 || (n[0] == n[1] + 1 && n[1] == n[2] + 1);
			long high = a23 ? 141311 : n[0] * 10000 + n[1] * 100 + n[2];
			int category = n[0] == n[2] ? 5 : sequence && colour ? 4 : sequence ? 3 : colour ? 2 : n[0] == n[1] || n[1] == n[2] ? 1 : 0;
			if (category == 1)
				high = n[1] * 10000 + (n[0] == n[1] ? n[2] : n[0]);
			return category * 1000000 + high;
		}

		// ---------------------------------------------------------------- helpers

		int Next(int position)
		{
			for (int i = 1; i <= SEATS; i++)
			{
				Seat s = seats[(position + i) % SEATS];
				if (s != null && s.State == ACTIVE)
					return s.Position;
			}
			return position;
		}

		int Previous(int position)
		{
			for (int i = 1; i < SEATS; i++)
			{
				Seat s = seats[(position - i + SEATS) % SEATS];
				if (s != null && s.State == ACTIVE)
					return s.Position;
			}
			return -1;
		}

		static ActorDetail Detail(Seat s)
		{
			return new ActorDetail { ActorNr = s.Actor.ActorNr, UserId = s.UserId, DbUserId = s.UserId, PlayerState = s.State.ToString(),
				PlayerType = s.Actor.IsBot ? "bot" : "player", IsBot = s.Actor.IsBot, Position = s.Position, IsCardSeen = s.Seen };
		}

		// the client's model.ActorDetail, UserData and GuestGameRecord
		class ActorDetail
		{
			public int ActorNr, Position;
			public string UserId, DbUserId, PlayerState, PlayerType;
			public bool IsBot, IsCardSeen;
		}

		class UserData
		{
			public ActorDetail ActorDetail;
			public int ActorNr, Position;
			public decimal Score, Difference;
			public object[] Cards;
		}

		class GuestGameRecord
		{
			public List<UserData> UserData;
			public decimal CurrentPotValue;
		}

		/// <summary>Each seat of the hand with its chips and bets (and cards when shown), and the pot.</summary>
		GuestGameRecord Record(bool withCards)
		{
			return new GuestGameRecord { CurrentPotValue = pot, UserData = seats.Where(s => s != null && s.State != GUEST).Select(s => new UserData {
				ActorDetail = Detail(s), ActorNr = s.Actor.ActorNr, Position = s.Position, Score = s.Score, Difference = -s.Bet,
				Cards = withCards && s.State == ACTIVE ? Cards(s.Cards) : null }).ToList() };
		}

		static object[] Cards(int[][] cards)
		{
			return cards.Select(c => new { cardType = c[0], cardNumber = c[1] }).ToArray();
		}

		static Dictionary<string, object> Profile(ServerActor a)
		{
			return Parse(a.Properties["profile"] as string);
		}

		static Dictionary<string, object> Parse(string json)
		{
			if (string.IsNullOrEmpty(json))
				return new Dictionary<string, object>();
			string body = json.Trim();
			if (body.StartsWith("["))
				body = body.Substring(1, body.Length - 2);
			return JsonConvert.DeserializeObject<Dictionary<string, object>>(body) ?? new Dictionary<string, object>();
		}

		static string Str(Dictionary<string, object> d, string key)
		{
			object v;
			return d != null && d.TryGetValue(key, out v) && v != null ? Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture) : "";
		}

		static decimal Num(string s)
		{
			decimal d;
			return decimal.TryParse(s, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out d) ? d : 0;
		}

		static string Json(object o) { return JsonConvert.SerializeObject(o); }

		static string Rpc(string name, params string[] keyValues)
		{
			var p = new Dictionary<string, string>();
			for (int i = 0; i + 1 < keyValues.Length; i += 2)
				p[keyValues[i]] = keyValues[i + 1];
			return WebRpcBackend.Handle(name, p);
		}
	}
}

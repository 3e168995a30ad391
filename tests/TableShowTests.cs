/*
 * Seats the player at a table through ToTable, whose optional SQL sets IsBot=0 for the other
 * accounts so that bot1, or bot1 and bot2, are left to play. The tests then drive seeing, show,
 * side show, hammer, chat and the table menu. Table, Me and Seats give the table and its seats,
 * UntilMyTurn and MyTurnNow time clicks to the player's turn, and CardArt names the sprite a card
 * must show. A side show or hammer is only reachable once UntilSideShowOffered has played enough
 * seen chaals, so those tests call it first.
 */
using System.Linq;
using AssemblyCSharp;
using UnityEngine;
using Xunit;
using static TestSupport;

/// <summary>See, show, side show, hammer, the table types, chat and the table menu.</summary>
public class TableShowTests
{
	/// <summary>Plays seen chaals until the seat before me has seen too, so that my turn offers the side show (three in the hand).</summary>
	static void UntilSideShowOffered()
	{
		// The loop gives up after 40 turns, so a table that never offers the side show fails
		// instead of hanging.
		for (int turns = 0; turns < 40; turns++)
		{
			UntilMyTurn();
			// On every turn, the hammer button shows exactly when the show button reads Side Show.
			Assert.Equal(Table.HammerViewButton.gameObject.activeSelf, Table.ShowButton.gameObject.activeSelf && Table.ShowButtonText.text == "Side Show");
			if (Me.ChaalType == (int)ChaalType.Blind)
				TestSupport.Click("SeeCardButton");
			// Once the hammer button is up, the side show is on offer, so the loop returns before
			// playing a chaal.
			if (Table.HammerViewButton.gameObject.activeSelf)
				return;
			TestSupport.Click("ChaalButton");
			Assert.True(Engine.RunUntil(() => !MyTurnNow, 2));
		}
		Assert.Fail("no side show offered");
	}

	[Fact]
	public void SeeCardsTurnsMyCardsUpAndMyChaalBecomesTheSeenStake()
	{
		ToTable();
		UntilMyTurn();
		TestSupport.Click("SeeCardButton");
		// Once seen, the card sprites match the dealt cards. With a boot of 100 the chaal stake
		// reads 200.
		Assert.Equal(CardArt(Me.Cards[0]), Me.Card1.sprite.name);
		Assert.Equal(CardArt(Me.Cards[2]), Me.Card3.sprite.name);
		Assert.False(Me.SeeCardButton.gameObject.activeSelf);
		Assert.Equal("Chaal", TestSupport.Text("ChaalButton"));
		Assert.Equal("200", Table.ChaalAmountText.text);
	}

	[Fact]
	public void ShowWithTwoLeftShowsBothHandsAndPaysTheBetterOne()
	{
		ToTable("UPDATE tbl_UserDetail SET IsBot=0 WHERE UserId<>'bot1'");
		UntilMyTurn();
		// With only two seats, Show stays hidden while the player is blind and appears once the
		// cards are seen.
		Assert.False(Table.ShowButton.gameObject.activeSelf);
		TestSupport.Click("SeeCardButton");
		Assert.Equal("Show", TestSupport.Text("ShowButton"));
		PlayerController bot = Seats.Single(p => p.IsBot);
		// The total before the show counts the pot. After the win the pot is paid out, so the two
		// scores alone hold the same total.
		decimal before = bot.GetScore() + Me.GetScore() + Table.Game.GetChipsOnTable();
		TestSupport.Click("ShowButton");
		Assert.True(Engine.RunUntil(() => Winners == 1, 3));
		Assert.Equal(CardArt(bot.Cards[1]), bot.Card2.sprite.name);
		Assert.Equal(CardArt(Me.Cards[1]), Me.Card2.sprite.name);
		Assert.Equal(before, bot.GetScore() + Me.GetScore());
	}

	[Fact]
	public void SideShowAskedOfTheSeatBeforeIsAnsweredByAPackOrTheNextTurn()
	{
		ToTable("UPDATE tbl_UserDetail SET IsBot=0 WHERE UserId NOT IN ('bot1','bot2')");
		UntilSideShowOffered();
		TestSupport.Click("ShowButton");
		Engine.Step(2);
		Assert.True(Table.SideShowFromView.activeSelf);
		// The request is answered either by a seat packing, or by the turn moving on with the
		// requester's view closed, within 5 s.
		Assert.True(Engine.RunUntil(() => Seats.Any(p => p.PackObject.activeSelf) || (!MyTurnNow && !Table.SideShowFromView.activeSelf), 5));
		Assert.False(Table.SideShowFromView.activeSelf);
	}

	[Fact]
	public void HammerNeedsFifteenHammers()
	{
		ToTable("UPDATE tbl_UserDetail SET IsBot=0 WHERE UserId NOT IN ('bot1','bot2')");
		UntilSideShowOffered();
		// The guest has 5 hammers, fewer than the fifteen needed, so the click keeps the turn and
		// spends none.
		Assert.Equal("5", TestSupport.Text("HammerViewButton"));
		TestSupport.Click("HammerViewButton");
		Engine.Step();
		Assert.True(MyTurnNow);
		Assert.Equal(5, Me.Hammers);
	}

	[Fact]
	public void HammerWithFifteenSpendsThemAndOneOfTheTwoPacks()
	{
		// A SignupHammer of 20 gives the guest 20 hammers. Spending fifteen leaves 5, both on the
		// seat and in the saved data, and one of the other two seats packs.
		ToTable("UPDATE tbl_UserDetail SET IsBot=0 WHERE UserId NOT IN ('bot1','bot2'); UPDATE tbl_WebSetting SET Value='20' WHERE Name='SignupHammer'");
		UntilSideShowOffered();
		TestSupport.Click("HammerViewButton");
		Assert.Equal(5, Me.Hammers);
		Assert.Equal("5", PlayerConfig.GetPlayerData().Hammer);
		Assert.True(Engine.RunUntil(() => Seats.Count(p => p.PackObject.activeSelf) == 1, 2));
	}

	[Fact]
	public void SideShowAskedOfMeShowsItsViewUntilAnsweredOrTimedOut()
	{
		ToTable();
		UntilMyTurn();
		PhotonStandIn.ServerRoom room = PhotonStandIn.Server.Rooms.Single();
		// Sends a side show request to this player's actor alone.
		room.SendEvent(CommunicationConstants.SIDE_SHOW_REQUEST, "{}", 0, new[] { PhotonNetwork.player.ID });
		Engine.Step(2);
		Assert.True(Table.SideShowToView.activeSelf);
		Engine.Run(4.5f);
		// 4.5 s in, the progress fill reads 0.4, to two decimals.
		Assert.Equal(0.4f, Table.SideShowToProgress.fillAmount, 2);
		TestSupport.Click("SideShowReject");
		Assert.False(Table.SideShowToView.activeSelf);
		room.SendEvent(CommunicationConstants.SIDE_SHOW_REQUEST, "{}", 0, new[] { PhotonNetwork.player.ID });
		Engine.Step(2);
		// Left unanswered for 12 s, the view closes on its own.
		Engine.Run(12);
		Assert.False(Table.SideShowToView.activeSelf);
	}

	[Fact]
	public void OpenTableHidesTheScoresAndHasNoChaalLimit()
	{
		// The second argument is the lobby button to press, here the open table.
		ToTable(null, "OpenTable");
		Assert.Equal("Open", TestSupport.Text("GameType"));
		Assert.False(Me.ScoreText.gameObject.activeSelf);
		Assert.Equal("No limit", Table.MaxChaalText.text);
		TestSupport.Click("InfoButton");
		Assert.Equal("Boot Amount : 100", Object.FindObjectOfType<InfoPopup>().BootAmountText.text);
	}

	[Fact]
	public void ChatMessageShowsOverMySeat()
	{
		ToTable();
		Assert.True(Engine.RunUntil(() => Table.ChatButton.gameObject.activeInHierarchy, 5));
		TestSupport.Click("ChatButton");
		Engine.Step();
		TestSupport.Click("ChatMessage1");
		Engine.Step(2);
		// The first chat message appears in ChatView0, the player's own seat.
		Assert.Equal("Please play Blind", TestSupport.Text("ChatView0"));
	}

	[Fact]
	public void TableMenuExitLobbyLeavesTheRoomForTheLobby()
	{
		ToTable();
		TestSupport.Click("MenuButton");
		Engine.Step();
		TestSupport.Click("ExitLobbyButton");
		Assert.True(Engine.RunUntil(() => TestSupport.SceneName == "choose_scene", 2));
		// 9900 is 10000 less the 100 boot. It shows as 9.9K, the room is left, and no exception is
		// logged.
		Assert.Equal("9900", Sql("SELECT Points FROM UserProfileTbl WHERE UserId=@u"));
		Assert.True(Until(() => TestSupport.Text("UserCoin") == "9.9K", 3));
		Assert.Null(PhotonNetwork.room);
		Assert.DoesNotContain(Engine.Log, l => l.Contains("Exception"));
	}

	[Fact]
	public void TableMenuSwitchTableSeatsMeAtAnotherTable()
	{
		ToTable();
		string first = PhotonNetwork.room.Name;
		TestSupport.Click("MenuButton");
		Engine.Step();
		TestSupport.Click("SwitchTableButton");
		// Switching must reach a room with a different name and a new hand of three cards.
		Assert.True(Engine.RunUntil(() => PhotonNetwork.room != null && PhotonNetwork.room.Name != first && Me.Cards.Length == 3, 30));
	}

	[Fact]
	public void InfoPopupShowsTheTableRules()
	{
		ToTable();
		TestSupport.Click("InfoButton");
		InfoPopup info = Object.FindObjectOfType<InfoPopup>();
		Assert.Equal("Boot Amount : 100", info.BootAmountText.text);
		// 12,800 is 128 times the 100 boot.
		Assert.Equal("Max Chaal : 12,800", info.MaxChaalText.text);
	}
}

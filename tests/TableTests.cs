using System.Linq;
using AssemblyCSharp;
using UnityEngine;
using Xunit;
using static TestSupport;

/// <summary>A hand against the bots: from the lobby's TeenPatti button through the turns to the winner and the next hand.</summary>
public class TableTests
{
	[Fact]
	public void TeenPattiSeatsMeWithBotsDealsAndTakesTheBoots()
	{
		ToTable();
		Engine.Run(0.5f);
		PlayerController[] seated = Seats.Where(p => p.gameObject.activeSelf).ToArray();
		Assert.Equal(4, seated.Length);
		Assert.Equal(PlayerConfig.GetPlayerData().UserName, Me.NameText.text);
		Assert.All(seated.Skip(1), p => Assert.Contains(p.NameText.text, new[] { "Aarav", "Diya", "Kabir", "Meera" }));
		Assert.Equal("9.9K", Me.ScoreText.text);
		Assert.All(seated, p => Assert.True(p.CardsPanel.activeSelf));
		Assert.True(Table.GameLimitView.activeInHierarchy);
		Assert.Equal("100", Table.BootAmountText.text);
		Assert.Equal("400", Table.TableChips.text);
	}

	[Fact]
	public void MyBlindIsTheBootPlusDoublesMinusHalvesWithinTheLimits()
	{
		ToTable();
		UntilMyTurn();
		Assert.Equal("Blind", TestSupport.Text("ChaalButton"));
		Assert.Equal("100", Table.ChaalAmountText.text);
		TestSupport.Click("PlusAmountButton");
		TestSupport.Click("PlusAmountButton");
		Assert.Equal("200", Table.ChaalAmountText.text);
		TestSupport.Click("MinusAmountButton");
		TestSupport.Click("MinusAmountButton");
		Assert.Equal("100", Table.ChaalAmountText.text);
	}

	[Fact]
	public void ChaalPutsMyChipsInThePotTheBotPlaysOnAndThePotStaysShownAtTheWinner()
	{
		ToTable("UPDATE tbl_UserDetail SET IsBot=0 WHERE UserId<>'bot1'");
		UntilMyTurn();
		decimal pot = Table.Game.GetChipsOnTable();
		TestSupport.Click("ChaalButton");
		Engine.Run(1);
		Assert.False(MyTurnNow);
		Assert.Equal(pot + 100, Table.Game.GetChipsOnTable());
		Assert.Equal(CommonUtils.getCoinsInWord(pot + 100), Table.TableChips.text);
		Assert.Equal("9.8K", Me.ScoreText.text);
		UntilMyTurn();
		Assert.True(Table.Game.GetChipsOnTable() > pot + 100);
		TestSupport.Click("PackButton");
		Assert.True(Engine.RunUntil(() => Winners == 1, 3));
		Engine.Run(1);
		Assert.Equal(CommonUtils.getCoinsInWord(Table.Game.GetChipsOnTable()), Table.TableChips.text);
	}

	[Fact]
	public void PackShowsMySeatPackedAndTheTableLimits()
	{
		ToTable();
		UntilMyTurn();
		TestSupport.Click("PackButton");
		Engine.Run(0.5f);
		Assert.True(Me.PackObject.activeSelf);
		Assert.All(new[] { Me.Card1, Me.BackgroundImage }, i => Assert.Equal(new Color32(155, 155, 155, 255), (Color32)i.color));
		Assert.False(Table.ChaalButton.gameObject.activeInHierarchy);
		Assert.True(Table.GameLimitView.activeInHierarchy);
		Assert.Equal("12.8K", Table.MaxChaalText.text);
	}

	[Fact]
	public void MyTurnTimeRunningOutPacksMe()
	{
		ToTable();
		UntilMyTurn();
		Engine.Run(19);
		Assert.False(Me.PackObject.activeSelf);
		Engine.Run(2);
		Assert.True(Me.PackObject.activeSelf);
		Assert.All(new[] { Me.Card1, Me.BackgroundImage }, i => Assert.Equal(new Color32(155, 155, 155, 255), (Color32)i.color));
	}

	[Fact]
	public void LastPlayerLeftWinsThePotScoresAreSavedAndTheNextHandFollows()
	{
		ToTable();
		UntilMyTurn();
		TestSupport.Click("PackButton");
		Assert.True(Engine.RunUntil(() => Winners == 1, 300));
		PlayerController winner = Seats.Single(p => p.WinnerTextImage.activeSelf);
		Assert.Equal(winner.PlayerData.UserID + " " + (long)Table.Game.GetChipsOnTable(), Sql("SELECT WinnerUserId || ' ' || PotValue FROM tbl_GameMaster"));
		Assert.Equal("9900", Sql("SELECT Points FROM UserProfileTbl WHERE UserId=@u"));
		Assert.Equal("9900", PlayerConfig.GetPlayerData().Score);
		Assert.True(Engine.RunUntil(() => Table.NextGameMessage.activeSelf, 6));
		Assert.Equal("Next game start shortly, Please wait...", TestSupport.Text("NextGameMessage"));
		Assert.True(Engine.RunUntil(() => Me.ScoreText.text == "9.8K", 8));
	}

	[Fact]
	public void AutoChaalThenAutoPackActOnMyNextTurns()
	{
		ToTable();
		Assert.True(Engine.RunUntil(() => Table.Game.GetPlayerTurnPosition() != -1, 5));
		if (MyTurnNow)
		{
			TestSupport.Click("ChaalButton");
			Engine.Run(1);
		}
		TestSupport.Click("ChaalButton");
		Assert.True(Table.IsAutoChaal());
		decimal chips = Me.GetScore();
		Assert.True(Engine.RunUntil(() => Me.GetScore() < chips || Winners > 0, 30));
		Assert.Equal(0, Winners);
		Engine.Run(1);
		TestSupport.Click("PackButton");
		Assert.True(Table.IsAutoPack());
		Assert.True(Engine.RunUntil(() => Me.PackObject.activeSelf || Winners > 0, 30));
		Assert.Equal(0, Winners);
	}

	[Fact]
	public void PlayerJoiningDuringAHandWaitsAsAGuest()
	{
		ToTable("UPDATE tbl_UserDetail SET IsBot=0 WHERE UserId<>'bot1'");
		var newcomer = new PhotonStandIn.ServerActor();
		newcomer.Properties["profile"] = "{\"UserID\":\"u2\",\"UserName\":\"Ravi\",\"Score\":\"5000\"}";
		PhotonStandIn.Server.Rooms.Single().AddActor(newcomer);
		Engine.Step(2);
		PlayerController guest = Seats.Single(p => p.NameText.text == "Ravi");
		Assert.True(guest.gameObject.activeSelf);
		Assert.Equal(TeenPattiGame.GUEST, guest.PlayerType);
		Assert.Equal(2, TableGameScript.Instance.PlayerContainer.GetActivePlayers().Count);
	}
}

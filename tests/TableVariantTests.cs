/*
 * Tests for the lobby's table variants and for the table's chat mute, menu, seat profile and
 * bot-shortage popup. Each test reaches the table through TestSupport.ToTable. The variant tests
 * pass a variant button and the PlayVariationButton panel, which is clicked first.
 */
using System.Linq;
using AssemblyCSharp;
using UnityEngine;
using Xunit;
using static TestSupport;

/// <summary>The variants from the lobby's variation panel, the chat's mute, the menu's store and settings, the seats' profile popup, the bot popup.</summary>
public class TableVariantTests
{
	[Fact]
	public void JokerTableHidesTheScoresAndMarksMySeenCardsWithTheJoker()
	{
		ToTable(null, "PlatJokerButton", "PlayVariationButton");
		Assert.Equal("Joker", TestSupport.Text("GameType"));
		// On a Joker table no active seat shows its score.
		Assert.All(Seats.Where(p => p.gameObject.activeSelf), p => Assert.False(p.ScoreText.gameObject.activeSelf));
		TestSupport.Click("SeeCardButton");
		Assert.True(Me.JokerImage.gameObject.activeInHierarchy);
		// Seeing my cards shows the joker mark and draws my first card with its own card art.
		Assert.Equal(CardArt(Me.Cards[0]), Me.Card1.sprite.name);
	}

	[Fact]
	public void HukumTableShowsTheDrawnHukumCard()
	{
		ToTable(null, "PlayHukum", "PlayVariationButton");
		Assert.Equal("Hukum", TestSupport.Text("GameType"));
		Assert.True(Table.HukumCard.gameObject.activeInHierarchy);
		// The hukum card's sprite must be one of the cards/ arts numbered 2 to 14.
		Assert.Matches("^cards/([2-9]|1[0-4])$", Table.HukumCard.sprite.name);
		Assert.True(Me.ScoreText.gameObject.activeSelf);
	}

	[Theory]
	[InlineData("PlayMuflis", "Muflis")]
	[InlineData("PlayAK47", "AK47")]
	public void MuflisAndAK47TablesSayTheirMode(string button, string label)
	{
		ToTable(null, button, "PlayVariationButton");
		Assert.Equal(label, TestSupport.Text("GameType"));
		// The room's TableInfo property carries the mode in capitals, for example AK47_TABLE.
		Assert.Contains(label.ToUpper() + "_TABLE", (string)PhotonNetwork.room.customProperties["TableInfo"]);
	}

	[Fact]
	public void MutedChatShowsNoBubble()
	{
		ToTable();
		Assert.True(Engine.RunUntil(() => Table.ChatButton.gameObject.activeInHierarchy, 5));
		// Muted is static, so the finally block clears it and later tests start with the chat
		// unmuted.
		try
		{
			TestSupport.Click("MuteChatButton");
			Engine.Step();
			Assert.Equal("Mute Chat", TestSupport.Text("MuteButtonText"));
			TestSupport.Click("MuteButton");
			TestSupport.Click("ChatButton");
			Engine.Step();
			TestSupport.Click("ChatMessage1");
			Engine.Step(2);
			// Sending a preset message while muted leaves the chat bubble hidden.
			Assert.False(Table.ChatView0.gameObject.activeSelf);
		}
		finally { MuteChatPopup.Muted = false; }
	}

	[Fact]
	public void TableMenuOpensTheStoreAndTheSettings()
	{
		ToTable();
		TestSupport.Click("MenuButton");
		Engine.Step();
		TestSupport.Click("StoreButton");
		Engine.Run(1);
		// The store opens with three item entries.
		Assert.Equal(3, Engine.Hierarchy().Count(g => g.activeInHierarchy && g.name == "VipBuyItemScript(Clone)"));
		TestSupport.Click("MenuButton");
		Engine.Step();
		TestSupport.Click("SettingsButton");
		Engine.Step();
		Assert.Equal("Player ID = 100001", TestSupport.Text("PlayerId"));
		// Opening the settings also closes the menu popup.
		Assert.False(TableGameScript.Instance.PopupHandler.MenuPopup.gameObject.activeSelf);
	}

	[Fact]
	public void SeatOpensItsProfilePopupThatCloses()
	{
		ToTable();
		TestSupport.Click("Player1");
		Engine.Step();
		TestSupport.Click("profile/btnClose");
		// Engine.Find returns null once the profile object is gone.
		Assert.Null(Engine.Find("profile"));
	}

	[Fact]
	public void TooFewBotsShowTheBotNotAvailablePopupUntilOk()
	{
		// Every user except bot1 drops to 50 points, which leaves too few bots and brings up the
		// popup.
		ToTable("UPDATE UserProfileTbl SET Points=50 WHERE UserId<>'bot1'");
		BotNotAvailablePopupScript popup = Object.FindObjectOfType<BotNotAvailablePopupScript>();
		Assert.True(popup.gameObject.activeInHierarchy);
		TestSupport.Click("OkButton");
		Engine.Step();
		Assert.False(popup.gameObject.activeInHierarchy);
	}
}

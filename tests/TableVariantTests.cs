using System.Linq;
using AssemblyCSharp;
using JsonData;
using UnityEngine;
using Xunit;

/// <summary>The variants from the lobby's variation panel, the chat's default message and mute, the menu's store and settings, the bot popup.</summary>
public class TableVariantTests
{
	static TableController Table { get { return TableController.instance; } }
	static PlayerController[] Seats { get { return TableGameScript.Instance.PlayerContainer.Players; } }
	static PlayerController Me { get { return Seats[0]; } }

	/// <summary>A new guest from the login to the lobby, the variation panel and its button; returns once the cards are dealt.</summary>
	static void ToVariant(string button)
	{
		TestSupport.Start("SplashScene");
		Engine.Send("Main_Scene_Manager", "PlayGame", null);
		Engine.Run(1);
		TestSupport.Click("GuestLoginButton");
		Assert.True(Engine.RunUntil(() => TestSupport.SceneName == "choose_scene", 10));
		Engine.Run(1);
		TestSupport.Click("PlayVariationButton");
		Engine.Step();
		TestSupport.Click(button);
		Assert.True(Engine.RunUntil(() => TestSupport.SceneName == "TeenPattiGamePlay" && Me.Cards.Length == 3, 30));
	}

	[Fact]
	public void JokerTableHidesTheScoresAndMarksMySeenCardsWithTheJoker()
	{
		ToVariant("PlatJokerButton");
		Assert.Equal("Joker", TestSupport.Text("GameType"));
		Assert.All(Seats.Where(p => p.gameObject.activeSelf), p => Assert.False(p.ScoreText.gameObject.activeSelf));
		TestSupport.Click("SeeCardButton");
		Assert.True(Me.JokerImage.gameObject.activeInHierarchy);
		Assert.Equal("cards/" + Me.Cards[0].cardType + "_" + Me.Cards[0].cardNumber, Me.Card1.sprite.name);
	}

	[Fact]
	public void HukumTableShowsTheDrawnHukumCard()
	{
		ToVariant("PlayHukum");
		Assert.Equal("Hukum", TestSupport.Text("GameType"));
		Assert.True(Table.HukumCard.gameObject.activeInHierarchy);
		Assert.Matches("^cards/([2-9]|1[0-4])$", Table.HukumCard.sprite.name);
		Assert.True(Me.ScoreText.gameObject.activeSelf);
	}

	[Theory]
	[InlineData("PlayMuflis", "Muflis")]
	[InlineData("PlayAK47", "AK47")]
	public void MuflisAndAK47TablesSayTheirMode(string button, string label)
	{
		ToVariant(button);
		Assert.Equal(label, TestSupport.Text("GameType"));
		Assert.Contains(label.ToUpper() + "_TABLE", (string)PhotonNetwork.room.customProperties["TableInfo"]);
	}

	static void UntilChat()
	{
		TableTests.ToTable();
		Assert.True(Engine.RunUntil(() => Table.ChatButton.gameObject.activeInHierarchy, 5));
	}

	[Fact]
	public void DefaultMessageIsSentOverMySeatAndClosesTheChat()
	{
		UntilChat();
		TestSupport.Click("ChatButton");
		Engine.Step();
		new object().PostNotification(ChatPopup.SEND_DEFAULT_MESSAGE, new JsonUtils.ChattingMessage { Message = "Well played" });
		Engine.Step(2);
		Assert.Equal("Well played", TestSupport.Text("ChatView0"));
		Assert.False(TableGameScript.Instance.PopupHandler.ChatPopupInstance.gameObject.activeInHierarchy);
	}

	[Fact]
	public void MutedChatShowsNoBubble()
	{
		UntilChat();
		try
		{
			Assert.True(Engine.Send("PopupHandler", "ShowMuteChatPopup", null));
			Engine.Step();
			Assert.Equal("Mute Chat", TestSupport.Text("MuteButtonText"));
			TestSupport.Click("MuteButton");
			TestSupport.Click("ChatButton");
			Engine.Step();
			TestSupport.Click("ChatMessage1");
			Engine.Step(2);
			Assert.False(Table.ChatView0.gameObject.activeSelf);
		}
		finally { MuteChatPopup.Muted = false; }
	}

	[Fact]
	public void TableMenuOpensTheStoreAndTheSettings()
	{
		TableTests.ToTable();
		TestSupport.Click("MenuButton");
		Engine.Step();
		TestSupport.Click("StoreButton");
		Engine.Step();
		Assert.True(Object.FindObjectOfType<BuyPopup>().gameObject.activeInHierarchy);
		TestSupport.Click("MenuButton");
		Engine.Step();
		TestSupport.Click("SettingsButton");
		Engine.Step();
		Assert.Equal("Player ID = 100001", TestSupport.Text("PlayerId"));
		Assert.False(TableGameScript.Instance.PopupHandler.MenuPopup.gameObject.activeSelf);
	}

	[Fact]
	public void TooFewBotsShowTheBotNotAvailablePopupUntilOk()
	{
		TableTests.ToTable("UPDATE tbl_UserDetail SET IsBot=0 WHERE UserId<>'bot1'");
		BotNotAvailablePopupScript popup = Object.FindObjectOfType<BotNotAvailablePopupScript>();
		Assert.True(popup.gameObject.activeInHierarchy);
		TestSupport.Click("OkButton");
		Engine.Step();
		Assert.False(popup.gameObject.activeInHierarchy);
	}
}

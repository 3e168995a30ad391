/*
 * Covers the lobby's buttons, popups and timed updates. Each test starts from Lobby or ToLobby,
 * clicks named objects, advances time with Engine.Step, Run or Until, and checks label text,
 * PlayerConfig's saved data and database rows. ChooseGameSceneScript.Instance, PlayerConfig and
 * the Photon connection carry state between steps. When a test changes the database or
 * PlayerConfig, it calls Reload so the lobby start reads the change. Chip figures follow from a
 * guest's 10000 plus any bonus, shown in short form such as 10K, 2.5L or 15K.
 */
using System.Linq;
using System.Text.RegularExpressions;
using AssemblyCSharp;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static TestSupport;

/// <summary>The lobby's jobs, from a new guest's lobby as the start builds it.</summary>
public class LobbyTests
{
	/// <summary>
	/// Both the default table's chip check and the tournament boot check show this same message.
	/// </summary>
	const string NotEnoughChips = "You don't have enough chips to play game. Please buy some chips";

	// a new guest's lobby; settled: its first score update (2 s after the lobby starts) is in
	static void Lobby(bool settled = true)
	{
		ToLobby();
		if (settled)
			Engine.Run(3);
	}

	static void Reload()
	{
		SceneManager.LoadScene("choose_scene");
		Engine.Step();
		// The lobby fills the profile after the scene loads. Waiting for a non-empty UserName
		// keeps later checks from reading a blank lobby.
		Assert.True(Until(() => TestSupport.SceneName == "choose_scene" && Engine.Find("UserName") != null && Text("UserName") != ""));
	}

	static bool Shown(string name) { return Engine.Find(name) != null; }
	static string Text(string name) { return TestSupport.Text(name); }
	/// <summary>
	/// Gives tests the lobby's popup controller, so a panel such as the bank can be opened without
	/// its button.
	/// </summary>
	static ChoosePopScript Popups { get { return ChooseGameSceneScript.Instance.ChoosePopScripts; } }

	// a bonus popup with this many chips; OK adds them to the lobby's chips
	static void TakeBonus(string coins, string total)
	{
		Assert.True(Until(() => Shown("BonusPopupScript")));
		Assert.Equal("You got " + coins + " Chips", Text("BonusPopupScript/Message"));
		TestSupport.Click("BonusPopupScript/OkButton");
		Assert.True(Until(() => Text("UserCoin") == total));
		// The popup must close once its chips are added.
		Assert.False(Shown("BonusPopupScript"));
	}

	[Fact]
	public void LobbyStartShowsTheProfileLocksCountdownAndNoAdThenTheScoreUpdate()
	{
		Lobby(settled: false);
		Assert.Equal("Guest100001", Text("UserName"));
		// A guest's 10000 chips show in short form.
		Assert.Equal("10K", Text("UserCoin"));
		Assert.Equal("5", Text("UserHamer"));
		ChooseGameSceneScript lobby = ChooseGameSceneScript.Instance;
		Assert.True(lobby.highLimit.activeSelf && lobby.highLimit1.activeSelf && lobby.highLimit2.activeSelf);
		Assert.False(Shown("ReConnectPopup"));
		// Lobby start asks for the video ad and for no other ad.
		Assert.Equal(new[] { "VideoAd" }, galnoren_ad_handler.instance.Requested);

		// The points are changed in the database, not in PlayerConfig, so the label can only
		// change through the timed score update. 250000 shows as 2.5L.
		Sql("UPDATE UserProfileTbl SET Points=250000 WHERE UserId=@u");
		Assert.True(Until(() => Text("UserCoin") == "2.5L", 5));
		// The bonus countdown reads 03 or 04 hours with valid minutes and seconds.
		Assert.Matches(new Regex(@"^0[34]:[0-5]\d:[0-5]\d$"), Text("BonusTimerText"));
	}

	[Fact]
	public void LobbyStartsWithAnEmptyServerVersionAndWithoutAProfileRow()
	{
		// Even with an empty CurrentVersion setting, the lobby must start and request its ad.
		ToLobby("UPDATE tbl_WebSetting SET Value='' WHERE Name='CurrentVersion'");
		Assert.Equal(new[] { "VideoAd" }, galnoren_ad_handler.instance.Requested);
		// With the profile row deleted, the reloaded lobby still starts and keeps the high tables
		// locked.
		Sql("DELETE FROM UserProfileTbl WHERE UserId=@u");
		Reload();
		Assert.True(ChooseGameSceneScript.Instance.highLimit.activeSelf);
	}

	[Fact]
	public void ALostConnectionShowsTheReconnectPopupUntilReconnected()
	{
		Lobby();
		// The popup must appear within 1 s of the drop and go again once the reconnect completes,
		// within 10 s.
		PhotonNetwork.Disconnect();
		Assert.True(Until(() => Shown("ReConnectPopup"), 1));
		Assert.True(Until(() => PhotonNetwork.connectedAndReady && !Shown("ReConnectPopup"), 10));
	}

	[Fact]
	public void BotNotAvailablePopupShowsOnceAfterATableWithoutBots()
	{
		Lobby();
		// A saved flag of 1 makes the reloaded lobby show the popup; OK resets the flag to 0, so
		// the popup shows only once.
		PlayerConfig.SaveBotAvailabilioty(1);
		Reload();
		Assert.True(Shown("BotNotAvailablePopupScript"));
		TestSupport.Click("BotNotAvailablePopupScript/OkButton");
		Engine.Step();
		Assert.False(Shown("BotNotAvailablePopupScript"));
		Assert.Equal(0, PlayerConfig.GetBotAvailabilioty());
	}

	[Fact]
	public void EachTableChoiceSetsTheGameAndRoomThenLoadsTheTable()
	{
		Lobby();
		// Each entry gives an optional panel to open first, the button, and the game type and room
		// name the button must set. Play1 under No Limit also sets OPEN_TABLE, but with its own
		// room name.
		var choices = new (string panel, string button, GameType type, string room)[] {
			(null, "TeenPattiButton", GameType.NORMAL_TABLE, "Normal"), (null, "OpenTable", GameType.OPEN_TABLE, "Open"),
			("PlayVariationButton", "PlatJokerButton", GameType.JOKER_TABLE, "Play Joker"), ("PlayVariationButton", "PlayMuflis", GameType.MUFLIS_TABLE, "Muflis"),
			("PlayVariationButton", "PlayAK47", GameType.AK47_TABLE, "Ak47"), ("PlayVariationButton", "PlayHukum", GameType.HUKUM, "Assume"),
			("NoLimitTable", "Play1", GameType.OPEN_TABLE, "No_Limit") };
		foreach (var choice in choices)
		{
			if (choice.panel != null)
				TestSupport.Click(choice.panel);
			TestSupport.Click(choice.button);
			// The button name is the failure message, so a failing entry names itself.
			Assert.True(Until(() => TestSupport.SceneName == "TeenPattiGamePlay", 3), choice.button);
			Assert.Equal(choice.type, GameController.Instance.TypeOfGame);
			Assert.Equal(choice.room, Tour_game_handler.instance.GameRoomName);
			// Leaving the room and reloading returns to a fresh lobby before the next choice.
			PhotonNetwork.LeaveRoom();
			Reload();
		}
	}

	[Fact]
	public void AStoredBootOfTheDefaultTableJoinsARoom()
	{
		Lobby();
		// A stored boot of 100 must not stop the default table from joining a room.
		Sql("INSERT INTO Clienttable (UserId, amounts1) VALUES (@u, '100')");
		TestSupport.Click("TeenPattiButton");
		Assert.True(Until(() => TestSupport.SceneName == "TeenPattiGamePlay" && PhotonNetwork.room != null, 5));
	}

	[Fact]
	public void TooFewChipsShowTheMessageAndALockedTableDoesNothing()
	{
		Lobby();
		TestSupport.Click("NoLimitTable");
		// With 10000 chips Play2 is still locked, so the click changes no scene and its lock
		// overlay stays.
		TestSupport.Click("Play2");
		Engine.Run(1);
		Assert.Equal("choose_scene", TestSupport.SceneName);
		Assert.True(Shown("Play2/highLimit"));

		PlayerDataModel player = PlayerConfig.GetPlayerData();
		// Only the saved PlayerConfig score drops to 150; that alone makes the default table
		// refuse with the chips message.
		player.Score = "150";
		PlayerConfig.SavePlayerData(player);
		TestSupport.Click("TeenPattiButton");
		Engine.Run(1);
		Assert.Equal(NotEnoughChips, Text("MessagePopup/Message"));
		Assert.Equal("choose_scene", TestSupport.SceneName);
		TestSupport.Click("MessagePopup/OkButton");
		Engine.Step();
		Assert.False(Shown("MessagePopup"));
	}

	[Fact]
	public void TournamentBootVariationReadsTheGoldAmountFromThePortal()
	{
		Lobby();
		Sql("INSERT INTO PortalPayment (Mobile, Amount) VALUES ('', '80')");
		// The reload lets the lobby start read the new portal row. The gold can take a while to
		// arrive, hence the long wait.
		Reload();
		Assert.True(Until(() => Text("testjson/goldinside") == "80", 60));
		Assert.False(Shown("BootVariationHandler"));
		TestSupport.Click("Tournament20");
		Engine.Step();
		// VARIATION_100 is refused with the chips message and the lobby stays. VARIATION_50 then
		// loads a tournament table with that variation recorded.
		TestSupport.Click("VARIATION_100");
		Engine.Run(1);
		Assert.Equal(NotEnoughChips, Text("MessagePopup/Message"));
		Assert.Equal("choose_scene", TestSupport.SceneName);
		TestSupport.Click("MessagePopup/OkButton");
		TestSupport.Click("Tournament20");
		Engine.Step();
		TestSupport.Click("VARIATION_50");
		Assert.True(Until(() => TestSupport.SceneName == "TeenPattiGamePlay", 3));
		Assert.Equal(GameType.TOURNAMENT, GameController.Instance.TypeOfGame);
		Assert.Equal(VariationType.VARIATION_50, GameController.Instance.GameVariationType);
	}

	[Fact]
	public void SettingsSaveSoundAndVibrationShowThePlayerIdAndOpenTheLinks()
	{
		Lobby();
		// RateUsButton opens its link before the settings, so it is the first of the three opened
		// URLs; btnTC opens the second and btnRateus the third.
		TestSupport.Click("RateUsButton");
		TestSupport.Click("SettingButton");
		Engine.Step();
		Assert.Equal("Player ID = 100001", Text("PopSetting/PlayerId"));
		// Each click flips the saved value: sound goes from on to 0, and vibration goes to 0 and
		// back to 1.
		TestSupport.Click("btnSound");
		Assert.Equal(0, PlayerConfig.GetSoundata());
		TestSupport.Click("btnVibrate");
		Assert.Equal(0, PlayerConfig.GetVibrationData());
		TestSupport.Click("btnVibrate");
		Assert.Equal(1, PlayerConfig.GetVibrationData());
		TestSupport.Click("btnTC");
		TestSupport.Click("btnRateus");
		Assert.Equal(new[] { "http://www.google.com", "http://obvalor.example/privacy.html", "http://www.google.com" }, Engine.OpenedUrls);
		// About Us replaces the settings popup; closing it hides the whole popup holder.
		TestSupport.Click("btnAboutUs");
		Engine.Step();
		Assert.False(Shown("PopSetting"));
		TestSupport.Click("AboutUsPopup/btnClose");
		Engine.Step();
		Assert.False(Shown("ChoosePopScript"));
	}

	[Fact]
	public void EditProfileSavesTheNameAndAvatarAndTheLobbyReloadsWithThem()
	{
		Lobby();
		TestSupport.Click("ProfileEdit");
		Engine.Step();
		// Choosing avatar Btn2 writes the picture to the database at once, before Save.
		TestSupport.Click("Btn2");
		Assert.Equal("http://avatars.example/uploads/avatar/02.jpg", Sql("SELECT Pic FROM UserProfileTbl WHERE UserId=@u"));
		TestSupport.Type("Edits/name", "Asha");
		TestSupport.Click("Save");
		Assert.Equal("Asha", Sql("SELECT Name FROM UserProfileTbl WHERE UserId=@u"));
		Engine.Step(2);
		Assert.False(Shown("Edits"));
		Assert.True(Until(() => Text("UserName") == "Asha", 5));
		// A second Save, with no new name typed, keeps the stored name instead of blanking it.
		TestSupport.Click("ProfileEdit");
		Engine.Step();
		TestSupport.Click("Save");
		Assert.Equal("Asha", Sql("SELECT Name FROM UserProfileTbl WHERE UserId=@u"));
	}

	[Fact]
	public void AvatarListCellUpdatesTheProfilePicture()
	{
		Lobby();
		TestSupport.Click("ProfileEdit");
		Engine.Step();
		TestSupport.Click("Avtar");
		Engine.Step();
		// Four avatar cells are active. The '#3' cell carries avatar 03, and choosing it updates
		// PlayerConfig and the database to the same URL and closes the popup.
		Assert.Equal(4, Engine.Hierarchy().Count(g => g.activeInHierarchy && g.name == "AvtarImageScript(Clone)"));
		TestSupport.Click("AvtarImageScript(Clone)#3");
		Assert.True(Until(() => PlayerConfig.GetPlayerData().ProfilePicUrl.EndsWith("03.jpg"), 3));
		Assert.Equal(PlayerConfig.GetPlayerData().ProfilePicUrl, Sql("SELECT Pic FROM UserProfileTbl WHERE UserId=@u"));
		Assert.False(Shown("AvtarPopupScript"));
	}

	[Fact]
	public void SignOutClearsTheLoginAndShowsTheLoginScene()
	{
		TestSupport.Start("login_scene");
		Assert.True(Until(() => PhotonNetwork.connectedAndReady && Engine.Find("RegisterButton") != null));
		TestSupport.Click("RegisterButton");
		Assert.True(Until(() => TestSupport.SceneName == "choose_scene" && Engine.Find("UserName") != null && Text("UserName") != ""));
		// In the lobby this button signs out: the login scene returns and the saved user id is
		// empty.
		TestSupport.Click("FacebookLoginButton");
		Assert.True(Until(() => TestSupport.SceneName == "login_scene", 2));
		Assert.True(string.IsNullOrEmpty(PlayerConfig.GetPlayerData().UserID));
	}

	[Fact]
	public void LobbyPopupsOpenAndCloseAndQuitEndsTheApp()
	{
		Lobby(settled: false);
		// A points value this large must bring up the coin limit popup through the timed score
		// update within 5 s.
		Sql("UPDATE UserProfileTbl SET Points=100000000000000 WHERE UserId=@u");
		Assert.True(Until(() => Shown("CoinLimitPopup"), 5));
		Engine.Step();
		TestSupport.Click("CoinLimitPopup/OkButton");
		Assert.False(Shown("CoinLimitPopup"));
		TestSupport.Click("UltimateBtn");
		Engine.Step();
		TestSupport.Click("UltimatePopUps/btnClose");
		Engine.Step();
		Assert.False(Shown("UltimatePopUps"));
		TestSupport.Click("CommingSoonButton");
		Engine.Step();
		TestSupport.Click("CommingSoonScript/OkButton");
		Engine.Step();
		Assert.False(Shown("ChoosePopScript"));
		TestSupport.Click("achivementBtn");
		Assert.True(Shown("Achivement"));
		// Escape opens the quit dialog: Cancel hides it, and a second Escape followed by Quit sets
		// QuitRequested.
		Engine.Press(KeyCode.Escape);
		Engine.Step();
		TestSupport.Click("Qiut/Cancel");
		Assert.False(Shown("Qiut"));
		Engine.Press(KeyCode.Escape);
		Engine.Step();
		TestSupport.Click("Qiut/Quit");
		Assert.True(Engine.QuitRequested);
	}

	[Fact]
	public void VideoAdHasNoAdSoOnlyATestsOwnRewardAddsChips()
	{
		Lobby();
		TestSupport.Click("FreeChipButton");
		Engine.Run(1);
		// The reward ad is requested, but no ad comes back, so the chips stay at 10K.
		Assert.Contains("RewardAd", galnoren_ad_handler.instance.Requested);
		Assert.Equal("10K", Text("UserCoin"));
		// Calling the reward handler directly adds to both label and database: 10000 + 50000 =
		// 60000, shown as 60K.
		ChooseGameSceneScript.Instance.Reward_Points_New(50000, "ads");
		Assert.Equal("60K", Text("UserCoin"));
		Assert.Equal("60000", Sql("SELECT Points FROM UserProfileTbl WHERE UserId=@u"));
		Assert.True(Shown("Reward_PopUP/AdReward"));
	}

	// the shop's plans as cells, the store initialized
	static GameObject[] OpenShop()
	{
		TestSupport.Click("BuyCoin");
		Engine.Run(1);
		// Only cells active in the hierarchy count as listed plans.
		return Engine.Hierarchy().Where(g => g.activeInHierarchy && g.name == "VipBuyItemScript(Clone)").ToArray();
	}

	[Fact]
	public void ShopListsThePlansAndTheStoreAnswersUnpaid()
	{
		Lobby();
		GameObject[] cells = OpenShop();
		Assert.Equal(3, cells.Length);
		VipBuyItemScript first = cells[0].GetComponent<VipBuyItemScript>();
		// The first plan shows 50000 chips, 2 hammers and its price.
		Assert.Equal(new[] { "50000", "2", "Rs. 10" }, new[] { first.CoinText.text, first.HammerText.text, first.AmountText.text });
		TestSupport.Click("VipBuyItemScript(Clone)");
		Engine.Run(2);
		Assert.Contains(Engine.Log, l => l.StartsWith("OnPurchaseFailed: FAIL. Product: 'com.demo.teenpatti.chips1'"));
		// 12000 is the guest's 10000 plus the daily gift's 2000, already in the database; the
		// failed purchase adds nothing.
		Assert.Equal("12000", Sql("SELECT Points FROM UserProfileTbl WHERE UserId=@u"));
	}

	[Fact]
	public void APaidPurchaseWhoseReceiptCannotBeVerifiedShowsTheApkMessage()
	{
		Lobby();
		OpenShop();
		// The next purchase is answered as paid, but its receipt fails verification. The lobby
		// shows the message, closes the shop, logs ChipsBuyFake and credits no chips.
		StoreStandIn.PayNextPurchase = true;
		TestSupport.Click("VipBuyItemScript(Clone)#2");
		Engine.Run(2);
		Assert.Equal("Please download original APK from Play Store", Text("MessagePopup/Message"));
		Assert.False(Shown("BuyPopups"));
		Assert.Equal("ChipsBuyFake", Analytics.Events.Last().Key);
		Assert.Equal("12000", Sql("SELECT Points FROM UserProfileTbl WHERE UserId=@u"));

		// the store answers after the shop is closed: the message still shows
		TestSupport.Click("MessagePopup/OkButton");
		OpenShop();
		StoreStandIn.PayNextPurchase = true;
		TestSupport.Click("VipBuyItemScript(Clone)#2");
		TestSupport.Click("BuyPopups/btnClose");
		Engine.Run(2);
		Assert.Equal("Please download original APK from Play Store", Text("MessagePopup/Message"));
	}

	[Fact]
	public void APendingPurchaseReSentAtLobbyStartCreditsNothingWithoutAVerifiedReceipt()
	{
		Lobby();
		// A pending record for plan 3 with a receipt is left in PlayerConfig for lobby start to
		// send again. The record is cleared, while the points and tbl_Purchase stay unchanged.
		PlayerConfig.SaveIAPData(new JsonData.JsonUtils.IAPDataPojo { PlanId = "3", ReceptDetail = "{\"Store\":\"GooglePlay\",\"TransactionID\":\"t1\"}" });
		Reload();
		Assert.True(Until(() => string.IsNullOrEmpty(PlayerConfig.GetIAPData().PlanId), 5));
		Engine.Run(1);
		Assert.Equal("12000", Sql("SELECT Points FROM UserProfileTbl WHERE UserId=@u"));
		Assert.Equal("0", Sql("SELECT COUNT(*) FROM tbl_Purchase"));
	}

	[Fact]
	public void TheDailyGiftIsOfferedOnTheScoreBeforeItAndOnceADay()
	{
		Lobby();
		// The gift is offered before the label counts it: 10K shows until OK, then 12K.
		Assert.Equal("Your daily gift: come back tomorrow for another!", Text("GiftPopupScript/Message"));
		Assert.Equal("10K", Text("UserCoin"));
		TestSupport.Click("GiftPopupScript/OkButton");
		Assert.True(Until(() => Text("UserCoin") == "12K", 2));
		Reload();
		// After the reload and 3 s more, the gift is not offered a second time that day, and the
		// points stay 12000.
		Engine.Run(3);
		Assert.False(Shown("GiftPopupScript"));
		Assert.Equal("12000", Sql("SELECT Points FROM UserProfileTbl WHERE UserId=@u"));
	}

	[Fact]
	public void VipClubShowsItsThreeTiersAndPlanCells()
	{
		Lobby();
		TestSupport.Click("VipBankButton");
		Engine.Run(1);
		Assert.Equal(new[] { "500", "2500", "4500", "5000000" }, new[] { Text("TextMonth1"), Text("TextSixMonth1"), Text("TextYear1"), Text("TextCoinLimt1") });
		// The VIP popup shows the three tier prices, the coin limit and a contact number, and its
		// first plan cell offers no extra percentage.
		Assert.Equal("+00 000 000 003", Text("TextMobile3"));
		GameObject cell = Engine.Find("BuyItemScript(Clone)");
		Assert.Equal("0% Extra", cell.GetComponent<BuyItemScript>().OfferText.text);
	}

	[Fact]
	public void BankSliderSetsThePocketCoinsAndOkGoesToTheTable()
	{
		Lobby();
		Popups.ShowBankPopup();
		Engine.Step();
		// At the slider's midpoint the label reads 499.99Cr. The saved Difference of -4999989999
		// equals 10000 − 4999999999, the chips less the pocket amount that the label cuts to
		// 499.99Cr. OK then loads the table.
		Engine.Find("mainSlider").GetComponent<Slider>().value = 0.5f;
		Assert.Equal("Poket Coin : 499.99Cr", Text("PoketCoinText"));
		TestSupport.Click("okButton");
		Assert.Equal("-4999989999", PlayerConfig.GetPlayerData().Difference);
		Assert.True(Until(() => TestSupport.SceneName == "TeenPattiGamePlay", 3));
	}

	[Fact]
	public void ADueBonusIsRedeemedAndItsChipsAdded()
	{
		Lobby(settled: false);
		// A NextBonusOn date long past makes the bonus due at the first score update. 10000 + 1000
		// shows as 11K, and the timer then reads Get Bonus.
		Sql("UPDATE tbl_UserDetail SET NextBonusOn='2000-01-01 00:00:00' WHERE UserId=@u");
		TakeBonus("1000", "11K");
		Assert.Equal("Get Bonus", Text("BonusTimerText"));
	}

	[Fact]
	public void PrivateTableRefusesAnUnknownCodeCreateGoesToTheTableOfItsCodeAndThatCodeJoinsIt()
	{
		Lobby();
		TestSupport.Click("PrivateTableButton");
		Engine.Step();
		// An unknown code is refused with a message. Create then writes a tbl_PrivateTable row
		// whose code names the room and shows on the invite panel.
		TestSupport.Type("PrivateTablePopupScript/EnterCodeText", "999999");
		TestSupport.Click("PrivateTablePopupScript/EnterButton");
		Engine.Run(1);
		Assert.Equal("Entered code is not valid", Text("PrivateTablePopupScript/MessageText"));
		TestSupport.Click("CreateButton");
		Assert.True(Until(() => TestSupport.SceneName == "TeenPattiGamePlay", 3));
		string code = Sql("SELECT TableCode FROM tbl_PrivateTable WHERE UserId=@u");
		Assert.Equal(code, PhotonNetwork.room.Name);
		Assert.True(Until(() => Shown("InvitePanel"), 2));
		Assert.Equal(code, Text("InviteNumberText"));

		TestSupport.Click("MenuButton");
		Engine.Step();
		TestSupport.Click("ExitLobbyButton");
		// After Exit Lobby, entering the same code must join the room of that name.
		Assert.True(Until(() => TestSupport.SceneName == "choose_scene" && Shown("PrivateTableButton"), 3));
		TestSupport.Click("PrivateTableButton");
		Engine.Step();
		TestSupport.Type("PrivateTablePopupScript/EnterCodeText", code);
		TestSupport.Click("PrivateTablePopupScript/EnterButton");
		Assert.True(Until(() => TestSupport.SceneName == "TeenPattiGamePlay" && PhotonNetwork.room != null, 3));
		Assert.Equal(code, PhotonNetwork.room.Name);
	}

	[Fact]
	public void ReferralShowsTheOfferSharesTheLinkAndRedeemsACodeOnce()
	{
		Lobby();
		// Seeds a second player whose referral code the guest will redeem.
		Sql("INSERT INTO UserProfileTbl (UserId, PlayerId, Name, Points) VALUES ('friend', '100777', 'Ravi', 0); INSERT INTO tbl_UserDetail (UserId, RefferCode) VALUES ('friend', 'RAVI77')");
		TestSupport.Click("FreeBounsButton");
		Assert.True(Until(() => Shown("InvitePopup") && Text("OfferCoinText") == "5000", 2));
		Assert.Equal(Sql("SELECT RefferCode FROM tbl_UserDetail WHERE UserId=@u"), Text("ReffralCodeText"));
		TestSupport.Click("ShareRefferalCodeButton");
		// Sharing hands the native share exactly the saved referral URL.
		Assert.Equal(new[] { PlayerConfig.GetPlayerData().RefferalUrl }, ChooseGameSceneScript.Instance.nativeShare.Shared);
		Assert.StartsWith("https://game-portal.example/invite/", PlayerConfig.GetPlayerData().RefferalUrl);
		TestSupport.Click("RefrralClameButton");
		Engine.Step();
		// Codes are tried in order: an unknown one, the valid one, then the valid one in lower
		// case. The lower-case code reports Already Redeemed, not Invalid, so the lookup ignores
		// case.
		foreach (var (code, status) in new[] { ("NOPE", "Invalid Referral Code"), ("RAVI77", null), ("ravi77", "Already Redeemed") })
		{
			// A redeemed code closes the entry popup, so the loop reopens it through the free
			// bonus panel.
			if (!Shown("EnterCodepopupScript"))
			{
				TestSupport.Click("FreeBounsButton");
				Engine.Run(1);
				TestSupport.Click("RefrralClameButton");
				Engine.Step();
			}
			TestSupport.Type("EnterCodepopupScript/EnterCodeText", code);
			TestSupport.Click("EnterCodepopupScript/EnterButton");
			Engine.Run(1);
			if (status != null)
				Assert.Equal(status, Text("ErrorMessageText"));
			else
				TakeBonus("5000", "15K");
		}
	}

	[Fact]
	public void InboxListsTheMessagesAndReadingOneAddsItsChips()
	{
		Lobby();
		TestSupport.Click("InboxButton");
		Engine.Run(1);
		// The inbox holds one message. Reading it closes the inbox and adds 2000 chips; on
		// reopening, the list is empty and the empty-list text shows.
		Assert.Equal("1. Welcome to the table! Here are some chips.", Text("NotificationListItemScript(Clone)/Message"));
		Assert.False(Shown("CurrentRequestText"));
		TestSupport.Click("NotificationListItemScript(Clone)");
		Engine.Run(1);
		Assert.False(Shown("InboxPopupScript"));
		TakeBonus("2000", "12K");
		TestSupport.Click("InboxButton");
		Engine.Run(1);
		Assert.False(Shown("NotificationListItemScript(Clone)"));
		Assert.True(Shown("CurrentRequestText"));
	}
}

/*
 * Drives the login scene's ways in: guest, register, email and password, the website hand-over,
 * and forgotten password. Each test opens the scene, waits for the connection, and seeds portal
 * and game rows with Seed. It then types into the fields, clicks, and checks the lobby's name and
 * chips, the saved login flag or the error object. The lobby check needs an extra step after the
 * scene loads before its labels hold the profile.
 */
using AssemblyCSharp;
using UnityEngine;
using Xunit;
using static TestSupport;

/// <summary>The login scene's jobs, from the scene as the start builds it.</summary>
public class LoginTests
{
	/// <summary>
	/// The seeded portal email, used both in the rows and in the typed field.
	/// </summary>
	const string Email = "asha@mail.example";

	// the login scene, connected, its first progress overlay gone
	static void OpenLogin()
	{
		TestSupport.Start("login_scene");
		Assert.True(Until(() => PhotonNetwork.connectedAndReady && Engine.Find("LoginOverlay") == null));
	}

	// a website account with its number; with a game id, the game's profile too (and a boot once chosen at a table)
	static void Seed(string userId)
	{
		// @p0 is the email and @p1 the game id. With a null id only the portal row is written, as
		// for a website account new to the game. 25000 points show in the lobby as 25K.
		Sql("INSERT INTO PortalUser (Email, Password, Mobile, UserId) VALUES (@p0, 'secret', '98765', @p1);" + (userId == null ? "" :
			"INSERT INTO UserProfileTbl (UserId, PlayerId, Name, Pic, Points) VALUES (@p1, '100500', 'Asha', '', 25000);" +
			"INSERT INTO tbl_UserDetail (UserId, Hammer, Email, IsGuest) VALUES (@p1, 3, @p0, 0);" +
			"INSERT INTO Clienttable (UserId, amounts1) VALUES (@p1, '100');"), Email, userId);
	}

	/// <summary>
	/// The button parameter lets the same typed fields go through the website login instead.
	/// </summary>
	static void LoginWithEmail(string password, string button = "LoginButton")
	{
		TestSupport.Type("Email_entered", Email);
		TestSupport.Type("Pass_entered", password);
		TestSupport.Click(button);
	}

	static void AssertLobbyShows(string name, string chips)
	{
		Assert.True(Until(() => TestSupport.SceneName == "choose_scene" && Engine.Find("ChooseGameSceneScript/UserName") != null));
		// One more step lets the lobby write its labels after the objects exist.
		Engine.Step();
		Assert.Equal(name, TestSupport.Text("ChooseGameSceneScript/UserName"));
		Assert.Equal(chips, TestSupport.Text("ChooseGameSceneScript/UserCoin"));
	}

	[Fact]
	public void GuestShowsProgressThenTheLobbyWithTheNewGuest()
	{
		OpenLogin();
		TestSupport.Click("GuestLoginButton");
		// The progress overlay shows in the click's own frame, before the lobby loads.
		Assert.NotNull(Engine.Find("LoginOverlay"));
		AssertLobbyShows("Guest100001", "10K");
	}

	[Fact]
	public void RegisterMakesANewPlayer()
	{
		OpenLogin();
		TestSupport.Click("RegisterButton");
		AssertLobbyShows("Player100001", "10K");
		// A registered player is saved with IsGuest as the string "false".
		Assert.Equal("false", PlayerConfig.GetPlayerData().IsGuest);
	}

	[Fact]
	public void RightEmailAndPasswordOpenTheLobby()
	{
		OpenLogin();
		Seed("u-asha");
		LoginWithEmail("secret");
		AssertLobbyShows("Asha", "25K");
		// This saved flag is what lets Play on the splash scene go straight to the lobby.
		Assert.Equal("true", PlayerPrefs.GetString("IsLoggedIN"));
	}

	[Fact]
	public void WrongPasswordShowsTheLoginError()
	{
		OpenLogin();
		Seed("u-asha");
		Assert.Null(Engine.Find("Error_Login"));
		LoginWithEmail("guess");
		Assert.True(Until(() => Engine.Find("Error_Login") != null));
		// A further second shows that the error is not followed by a late scene change.
		Engine.Run(1);
		Assert.Equal("login_scene", TestSupport.SceneName);
	}

	// the portal's database fails, so the portal answers an error (500) instead of a login
	[Theory]
	[InlineData("LoginButton")]
	[InlineData("WebsiteLoginButton")]
	public void FailedPortalRequestShowsTheLoginError(string button)
	{
		OpenLogin();
		Sql("DROP TABLE PortalUser");
		// The dropped table makes the portal fail. ReceiveEmail hands the email to the web login
		// object so that the website button has one too.
		Assert.True(Engine.Send("LoginDataUsing_web", "ReceiveEmail", Email));
		LoginWithEmail("secret", button);
		Assert.True(Until(() => Engine.Find("Error_Login") != null));
		Engine.Run(1);
		Assert.Equal("login_scene", TestSupport.SceneName);
		// A failed login leaves IsLoggedIN unset.
		Assert.Equal("", PlayerPrefs.GetString("IsLoggedIN"));
	}

	[Fact]
	public void WebsiteAccountNewToTheGameGetsAProfile()
	{
		OpenLogin();
		Seed(null);
		LoginWithEmail("secret");
		// A new profile is made with the default guest chips, and the portal email is saved on it.
		AssertLobbyShows("Player100001", "10K");
		Assert.Equal(Email, PlayerConfig.GetPlayerData().UserEmail);
	}

	[Fact]
	public void WebLoginWithTheEmailTheSiteHandsOver()
	{
		OpenLogin();
		Seed("u-asha");
		Assert.True(Engine.Send("LoginDataUsing_web", "ReceiveEmail", Email));
		TestSupport.Click("WebsiteLoginButton");
		AssertLobbyShows("Asha", "25K");
	}

	[Fact]
	public void UserSeatedAtATableGetsTheLogoutMessageUntilItLeaves()
	{
		OpenLogin();
		Seed("u-asha");
		// A server-side actor whose profile carries the same UserID sits in another room, so the
		// login finds the user already seated and refuses.
		var device = new PhotonStandIn.ServerActor();
		device.Properties["profile"] = "{\"UserID\":\"u-asha\"}";
		PhotonStandIn.ServerRoom room = PhotonStandIn.Server.CreateRoom("elsewhere", new RoomOptions(), null);
		room.AddActor(device);
		LoginWithEmail("secret");
		Assert.True(Until(() => TestSupport.Text("MessageText") != ""));
		Assert.Equal("You are already playing at a table. Leave that table to log in here.", TestSupport.Text("MessageText"));
		Assert.Equal("login_scene", TestSupport.SceneName);
		Assert.Null(Engine.Find("LoginOverlay"));
		// Once that actor leaves, the same login opens the lobby.
		room.RemoveActor(device);
		LoginWithEmail("secret");
		AssertLobbyShows("Asha", "25K");
	}

	[Theory]
	[InlineData("98765", "forgetpassword/login_back")]
	[InlineData("11111", "forgetpassword/fpassError")]
	public void ForgotPasswordWithTheAccountsNumberGoesBackToLoginAnotherShowsTheError(string number, string shown)
	{
		OpenLogin();
		Seed("u-asha");
		TestSupport.Click("ForgotPasswordButton");
		TestSupport.Click("fpass/BackButton");
		Assert.Null(Engine.Find("fpass"));
		TestSupport.Click("ForgotPasswordButton");
		TestSupport.Type("fpass/Email", Email);
		TestSupport.Type("fpass/Nmber", number);
		TestSupport.Click("fpass/ForgetButton");
		Assert.True(Until(() => Engine.Find("forgetpassword/fpass") == null));
		Assert.NotNull(Engine.Find(shown));
	}

	[Fact]
	public void SignupBenefitComesFromTheCommonData()
	{
		OpenLogin();
		Assert.True(Until(() => TestSupport.Text("BenefitText") != ""));
		// The signup benefit text arrives after the scene opens, so the test waits for it before
		// comparing.
		Assert.Equal("Get 50,000 Chips reward", TestSupport.Text("BenefitText"));
	}

	[Fact]
	public void LostConnectionShowsProgressAndReconnects()
	{
		OpenLogin();
		PhotonNetwork.Disconnect();
		Assert.True(Until(() => Engine.Find("LoginOverlay") != null, 1));
		string loading = TestSupport.Text("progressLoader/ProgressTextView");
		Engine.Run(1.1f);
		// The progress text must change within about a second while the connection is down.
		Assert.NotEqual(loading, TestSupport.Text("progressLoader/ProgressTextView"));
		Assert.True(Until(() => PhotonNetwork.connectedAndReady && Engine.Find("LoginOverlay") == null));
	}
}

/*
 * Drives the lobby and table through clicks, then checks the rows the client's own SQL writes and
 * reads. Sql takes @u for the player and @p0, @p1 and so on for its extra arguments. ToLobby
 * brings a guest to the lobby, and its optional SQL seeds rows before the checks. Each database
 * read comes after the click or engine step that lets the write land, so moving a check earlier
 * can read a stale row.
 */
using AssemblyCSharp;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static TestSupport;

/// <summary>The jobs that the client's own SQL does, on a fresh database, from a guest who came through the login.</summary>
public class DatabaseTests
{
    /// <summary>
    /// Reads the three high-limit lock overlays in a fixed order; an active overlay means that
    /// table is locked.
    /// </summary>
    static bool[] Locks(ChooseGameSceneScript lobby) => new[] { lobby.highLimit.activeSelf, lobby.highLimit1.activeSelf, lobby.highLimit2.activeSelf };

    [Fact]
    public void LobbyStartLocksTheTablesAboveThePointsAndClearsTheChosenBoot()
    {
        ToLobby();
        Assert.Equal(new[] { true, true, true }, Locks(ChooseGameSceneScript.Instance));   // a guest's 10000 chips
        // Raising the points to 600000 and planting a stored boot before the reload checks two
        // start-up jobs at once. The first two locks drop, the third stays, and the boot row is
        // deleted.
        Sql("UPDATE UserProfileTbl SET Points=600000 WHERE UserId=@u");
        Sql("INSERT INTO Clienttable (UserId, amounts1) VALUES (@u, '5000')");
        SceneManager.LoadScene("choose_scene");
        Engine.Step();
        Assert.Equal(new[] { false, false, true }, Locks(ChooseGameSceneScript.Instance));
        Assert.Equal("0", Sql("SELECT COUNT(*) FROM Clienttable WHERE UserId=@u"));
        TestSupport.Click("NoLimitTable");
        TestSupport.Click("Play4");   // locked: no handler
        // The count is still 0, so the locked button wrote no boot.
        Assert.Equal("0", Sql("SELECT COUNT(*) FROM Clienttable WHERE UserId=@u"));
    }

    [Fact]
    public void PlayWritesTheBootThatTheTableJoinReadsBackAndExitLobbyDeletesIt()
    {
        ToLobby();
        TestSupport.Click("NoLimitTable");
        TestSupport.Click("Play1");
        // Play1 stores its boot of 5000 before any room exists; the room join then reads it back
        // into both C0 and TableInfo.
        Assert.Equal("5000", Sql("SELECT amounts1 FROM Clienttable WHERE UserId=@u"));
        Assert.True(Engine.RunUntil(() => PhotonNetwork.room != null, 30));
        Assert.Equal("5000", PhotonNetwork.room.customProperties["C0"]);
        Assert.Contains("\"BootAmount\":\"5000\"", (string)PhotonNetwork.room.customProperties["TableInfo"]);
        // Leaving through the table menu's Exit Lobby is the path that deletes the stored boot
        // row.
        TestSupport.Click("MenuButton");
        Engine.Step();
        TestSupport.Click("ExitLobbyButton");
        Assert.Equal("0", Sql("SELECT COUNT(*) FROM Clienttable WHERE UserId=@u"));
    }

    [Fact]
    public void TournamentSeatWritesItsChipsToTheEntry()
    {
        // The portal row gives the boot panel 80 gold. The tblusertasschi entry starts with a chip
        // amount of '0', which seating at the tournament overwrites.
        ToLobby("INSERT INTO PortalPayment (Mobile, Amount) VALUES ('', '80')");
        Sql("INSERT INTO tblusertasschi (playerid, realamount, chipamount) VALUES (@u, 10, '0')");
        Assert.True(Until(() => TestSupport.Text("goldinside") == "80"));   // the portal's gold, read by the boot panel
        TestSupport.Click("Tournament10");
        Engine.Step();
        TestSupport.Click("VARIATION_50");
        // The write does not happen at once, so the test polls until the chip amount leaves '0'.
        // The value 10000 is the guest's chip count, the same figure the lobby shows as 10K.
        Assert.True(Engine.RunUntil(() => Sql("SELECT chipamount FROM tblusertasschi WHERE playerid=@u") != "0", 30));
        Assert.Equal("10000", Sql("SELECT chipamount FROM tblusertasschi WHERE playerid=@u"));
    }

    [Fact]
    public void ProfileAndFriendPopupsCountWinsAndSumPots()
    {
        ToLobby();
        const string won = "INSERT INTO tbl_GameMaster (UserId, WinnerUserId, PotValue, GameType) VALUES (@p0, @p1, @p2, @p3)";
        string user = PlayerConfig.GetPlayerData().UserID;
        // Two rows name this player as the winner, one of them on a JOKER_TABLE game, so wins read
        // 2 and variation wins read 1. The bot2 row has another winner, and its 5000 is left out.
        // The pots give 700 + 800 = 1500, which is Silver, with Gold next.
        Sql(won, user, user, 700, "normal_table11");
        Sql(won, "bot1", user, 800, "JOKER_TABLE");
        Sql(won, "bot2", "bot2", 5000, "normal_table11");
        TestSupport.Click("Profile");
        Engine.Run(1);
        Player_Picture picture = Object.FindObjectOfType<Player_Picture>();
        levelplayer level = Object.FindObjectOfType<levelplayer>();
        Assert.Equal(new[] { "2", "1", "Guest100001" }, new[] { picture.totalWin.text, picture.totalVariation.text, picture.usertext.text });
        Assert.Equal(new[] { "2", "1", "Silver", "Gold" }, new[] { level.totalWin.text, level.totalVariation.text, level.currentStatus.text, level.nextStatus.text });
        TestSupport.Click("Friend");
        Engine.Step();
        Player_Score score = Object.FindObjectOfType<Player_Score>();
        Assert.Equal(new[] { "800", "Aarav" }, new[] { score.coin.text, score.playerName.text });
        // The request tab replaces the friend panel instead of opening over it.
        TestSupport.Click("RequestTab");
        Assert.NotNull(Engine.Find("requestPanel"));
        Assert.Null(Engine.Find("friendPanel"));
    }

    [Theory]
    [InlineData(6000)]
    [InlineData(3000000000)]
    public void ProfileShowsTheTopLevelAboveAllPotsOf5000(long pots)
    {
        ToLobby();
        Sql("INSERT INTO tbl_GameMaster (UserId, WinnerUserId, PotValue, GameType) VALUES (@u, @u, @p0, 'normal_table11')", pots);
        TestSupport.Click("Profile");
        Engine.Run(1);
        levelplayer level = Object.FindObjectOfType<levelplayer>();
        // At the top level, the next status repeats the current one.
        Assert.Equal(new[] { "Royal", "Royal" }, new[] { level.currentStatus.text, level.nextStatus.text });
    }
}

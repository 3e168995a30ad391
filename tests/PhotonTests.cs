using System.Collections.Generic;
using System.Linq;
using AssemblyCSharp;
using PhotonStandIn;
using UnityEngine;
using Xunit;
using Hashtable = ExitGames.Client.Photon.Hashtable;

// The game server stand-in through PhotonManager as the code calls it, its callbacks reaching the attached IPhotonCallbacks.
public class PhotonTests
{
    class Callbacks : IPhotonCallbacks
    {
        public readonly List<string> Calls = new List<string>();
        public readonly List<Hashtable> RoomChanges = new List<Hashtable>();
        public void ServerConnected() { Calls.Add("ServerConnected"); }
        public void ServerDisconnected() { Calls.Add("ServerDisconnected"); }
        public void ConnectedToMaster() { Calls.Add("ConnectedToMaster"); }
        public void RoomJoined() { Calls.Add("RoomJoined"); }
        public void RoomCreated() { Calls.Add("RoomCreated"); }
        public void RandomRoomJoinFailed() { Calls.Add("RandomRoomJoinFailed"); }
        public void RoomJoinFailed() { Calls.Add("RoomJoinFailed"); }
        public void PlayerConnected(PhotonPlayer Player) { Calls.Add("PlayerConnected"); }
        public void PlayerDisconnected(PhotonPlayer Player) { Calls.Add("PlayerDisconnected"); }
        public void PlayerPropertiesChanged(PhotonPlayer Player, Hashtable Properties) { Calls.Add("PlayerPropertiesChanged"); }
        public void RoomPropertiesChanged(Hashtable Properties) { RoomChanges.Add(Properties); }
        public void OnLoginApiSuccess(PlayerDataModel PlayerData) { Calls.Add("OnLoginApiSuccess"); }
    }

    readonly Callbacks callbacks = new Callbacks();
    PhotonManager manager;

    // the player as the login saved it, PhotonManager on its own object, connected at the master server
    void Connect(string score = "1000", string userId = "u1")
    {
        TestSupport.Start();
        PlayerConfig.SavePlayerData(new PlayerDataModel { UserID = userId, Score = score });
        manager = new GameObject("PhotonManager").AddComponent<PhotonManager>();
        manager.Attach(callbacks);
        Assert.True(manager.Connect2Server());
        Assert.True(Engine.RunUntil(() => PhotonNetwork.connectedAndReady, 1));
    }

    void RunUntilCalled(string name)
    {
        Assert.True(Engine.RunUntil(() => callbacks.Calls.Contains(name), 2), name + " not called: " + string.Join(",", callbacks.Calls));
    }

    // a room that another client made with the code's options, with one player in it
    static ServerRoom OthersRoom(string name, string lobby, object c0, int players = 1)
    {
        var options = new RoomOptions { MaxPlayers = 5, CustomRoomPropertiesForLobby = new[] { "C0" }, CustomRoomProperties = new Hashtable { { "C0", c0 } } };
        ServerRoom room = Server.CreateRoom(name, options, new TypedLobby(lobby, LobbyType.SqlLobby));
        for (int i = 0; i < players; i++)
            room.AddActor(new ServerActor());
        return room;
    }

    [Fact]
    public void ConnectReportsConnectedThenMasterAndReconnectsAfterADrop()
    {
        Connect();
        Assert.Equal(new[] { "ServerConnected", "ConnectedToMaster" }, callbacks.Calls);
        Assert.True(manager.IsConnected());

        PhotonNetwork.Disconnect();
        RunUntilCalled("ServerDisconnected");
        Assert.False(manager.IsConnected());
        Assert.True(PhotonNetwork.Reconnect());
        Assert.True(Engine.RunUntil(() => PhotonNetwork.connectedAndReady, 1));
        Assert.Equal(new[] { "ServerConnected", "ConnectedToMaster", "ServerDisconnected", "ServerConnected", "ConnectedToMaster" }, callbacks.Calls);
    }

    [Fact]
    public void JoinRandomGameWithNoRoomOfTheScoreFails()
    {
        Connect();
        OthersRoom("rich", "NORMAL_TABLE", 2);
        Assert.True(manager.JoinRandomGame("NORMAL_TABLE"));
        RunUntilCalled("RandomRoomJoinFailed");
        Assert.Null(PhotonNetwork.room);
        Assert.True(PhotonNetwork.connectedAndReady);
    }

    [Fact]
    public void JoinRandomGameTakesTheOpenRoomOfTheScoreBucket()
    {
        Connect();
        OthersRoom("other-lobby", "OPEN_TABLE", 1);
        OthersRoom("full", "NORMAL_TABLE", 1, players: 5);
        OthersRoom("closed", "NORMAL_TABLE", 1).IsOpen = false;
        OthersRoom("open", "NORMAL_TABLE", 1);

        manager.JoinRandomGame("NORMAL_TABLE");
        RunUntilCalled("RoomJoined");
        Assert.Equal("open", PhotonNetwork.room.Name);
        Assert.Equal(2, PhotonNetwork.playerList.Length);
        Assert.False(manager.IsMaster());
    }

    [Fact]
    public void CreateAndJoinGameMakesTheRoomAndReportsPropertyChanges()
    {
        Connect(score: "6000000");
        Assert.True(manager.CreateAndJoinGame("NORMAL_TABLE", "table-1"));
        RunUntilCalled("RoomJoined");
        Assert.Equal("table-1", PhotonNetwork.room.Name);
        Assert.Equal(2, PhotonNetwork.room.customProperties["C0"]);
        Assert.True(manager.IsMaster());

        GameUtils.setGameState(3, PhotonNetwork.room);
        Assert.True(Engine.RunUntil(() => callbacks.RoomChanges.Any(c => c.ContainsKey("GameState")), 1));
        Hashtable changed = callbacks.RoomChanges.First(c => c.ContainsKey("GameState"));
        Assert.Equal(new object[] { "GameState" }, changed.Keys.ToArray());
        Assert.Equal("3", PhotonNetwork.room.customProperties["GameState"]);
    }

    static void SetAmount(string userId, string amount)
    {
        using (var db = StandIn.Database.Open())
        using (var command = db.CreateCommand())
        {
            command.CommandText = "INSERT INTO Clienttable (UserId, amounts1) VALUES (@u, @a)";
            command.Parameters.AddWithValue("@u", userId);
            command.Parameters.AddWithValue("@a", amount);
            command.ExecuteNonQuery();
        }
    }

    [Fact]
    public void JoinRandomGameByTheSavedBootJoinsARoomOfThatBoot()
    {
        Connect(userId: "u5000");
        SetAmount("u5000", "5000");
        OthersRoom("boot-100", "NORMAL_TABLE", "100");
        OthersRoom("boot-5000", "NORMAL_TABLE", "5000");

        manager.JoinRandomGame(VariationType.VARIATION_5000, "NORMAL_TABLE");
        RunUntilCalled("RoomJoined");
        Assert.Equal("boot-5000", PhotonNetwork.room.Name);
    }

    [Fact]
    public void CreateAndJoinGameByVariationOpensTheTableOfTheSavedBoot()
    {
        Connect(userId: "u50000");
        SetAmount("u50000", "50000");
        manager.CreateAndJoinGame(VariationType.VARIATION_50000, "JOKER_TABLE", "private-1", "JOKER_TABLE");
        RunUntilCalled("RoomJoined");
        Hashtable props = PhotonNetwork.room.customProperties;
        Assert.Equal("50000", props["C0"]);
        TableInfo table = JsonUtility.FromJson<TableInfo>((string)props["TableInfo"]);
        Assert.Equal("JOKER_TABLE", table.TableType);
        Assert.Equal("50000", table.BootAmount);
    }
}

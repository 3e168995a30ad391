// Stand-in for PUN classic's PhotonNetwork: the client API, backed by the in-process server (PhotonStandIn.Server).
using ExitGames.Client.Photon;
using PhotonStandIn;

public static class PhotonNetwork
{
	public delegate void EventCallback(byte eventCode, object content, int senderId);

	/// <summary>Gets every event of the room (code, content, sender's actor number).</summary>
	public static EventCallback OnEventCall;
	public static bool autoJoinLobby = true;

	public static bool connected { get { return Server.State >= Server.ClientState.Busy; } }
	public static bool connectedAndReady { get { return Server.State >= Server.ClientState.Master; } }
	public static Room room { get { return Server.CurrentRoom != null ? Server.CurrentRoom.View : null; } }
	public static PhotonPlayer player { get { return Server.Local.Player; } }
	public static bool isMasterClient { get { return Server.CurrentRoom != null && Server.CurrentRoom.Master == Server.Local; } }
	/// <summary>
	/// The version is ignored here; PUN keeps players of different versions apart by it.
	/// </summary>
	public static bool ConnectUsingSettings(string gameVersion) { return Server.Connect(); }
	public static bool Reconnect() { return Server.Connect(); }
	public static void Disconnect() { Server.Disconnect(); }

	public static bool JoinOrCreateRoom(string roomName, RoomOptions roomOptions, TypedLobby typedLobby)
	{
		return Server.JoinOrCreate(roomName, roomOptions, typedLobby);
	}

	/// <summary>
	/// matchingType and expectedUsers are ignored here, unlike PUN, which applies both.
	/// </summary>
	public static bool JoinRandomRoom(Hashtable expectedCustomRoomProperties, byte expectedMaxPlayers, MatchmakingMode matchingType, TypedLobby typedLobby, string sqlLobbyFilter, string[] expectedUsers = null)
	{
		return Server.JoinRandom(expectedCustomRoomProperties, expectedMaxPlayers, typedLobby, sqlLobbyFilter);
	}

	public static bool LeaveRoom() { return Server.Leave(); }

	public static bool RaiseEvent(byte eventCode, object eventContent, bool sendReliable, RaiseEventOptions options)
	{
		return Server.RaiseEvent(eventCode, eventContent, options);
	}

	public static bool WebRpc(string name, object parameters) { return Server.WebRpc(name, parameters); }
}

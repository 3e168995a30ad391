// Stand-in for PUN classic's room, player and option types (PhotonPlayer, Room, RoomOptions, TypedLobby, RaiseEventOptions...), views on the in-process server.
using System.Linq;
using ExitGames.Client.Photon;
using PhotonStandIn;

public enum LobbyType { Default, SqlLobby }
public enum MatchmakingMode { FillRoom }
public enum ReceiverGroup { Others = 0, MasterClient = 2 }
public enum DisconnectCause { }
public struct PhotonMessageInfo { }

public class TypedLobby
{
	public string Name;
	public LobbyType Type;
	public TypedLobby(string name, LobbyType type) { Name = name; Type = type; }
}

public class RoomOptions
{
	public byte MaxPlayers;
	public string[] Plugins;
	public bool CleanupCacheOnLeave = true;
	public Hashtable CustomRoomProperties;
	public string[] CustomRoomPropertiesForLobby;
}

public class RaiseEventOptions
{
	public ReceiverGroup Receivers;
	public int[] TargetActors;
}

/// <summary>A player of the room the client is in (or the local player): a view on the server's actor.</summary>
public class PhotonPlayer
{
	internal readonly ServerActor Actor;
	internal PhotonPlayer(ServerActor actor) { Actor = actor; }

	public int ID { get { return Actor.ActorNr; } }
	public Hashtable customProperties { get { return Actor.Properties; } }

	public void SetCustomProperties(Hashtable propertiesToSet, Hashtable expectedValues = null, bool webForward = false)
	{
		if (Server.Matches(Actor.Properties, expectedValues))
			Actor.SetProperties(propertiesToSet);
	}

	public static PhotonPlayer Find(int ID)
	{
		ServerRoom room = Server.CurrentRoom;
		ServerActor actor = room != null ? room.Actors.FirstOrDefault(a => a.ActorNr == ID) : (Server.Local.ActorNr == ID ? Server.Local : null);
		return actor != null ? actor.Player : null;
	}

	public override string ToString() { return "#" + ID + " " + Actor.NickName; }
}

/// <summary>The room the client is in: a view on the server's room.</summary>
public class Room
{
	internal readonly ServerRoom Backing;
	internal Room(ServerRoom room) { Backing = room; }

	public string Name { get { return Backing.Name; } }
	public Hashtable customProperties { get { return Backing.Properties; } }

	public void SetCustomProperties(Hashtable propertiesToSet, Hashtable expectedValues = null, bool webForward = false)
	{
		if (Server.Matches(Backing.Properties, expectedValues))
			Backing.SetProperties(propertiesToSet);
	}
}

/// <summary>The turn number kept in the room's "Turn" property (0 when there is none or no room).</summary>
public static class TurnExtensions
{
	public static int GetTurn(this Room room)
	{
		object turn = room != null ? room.customProperties["Turn"] : null;
		return turn != null ? System.Convert.ToInt32(turn) : 0;
	}
}

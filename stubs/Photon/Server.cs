// Stand-in for the Photon game server: an in-process server (rooms, actors, properties, events, WebRPC, room plugins) behind the PUN classic client API.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using ExitGames.Client.Photon;
using UnityEngine;

namespace PhotonStandIn
{
	/// <summary>Server-side logic of a room (Photon's "plugin"), named by RoomOptions.Plugins.</summary>
	public interface IRoomPlugin
	{
		void OnJoin(ServerRoom r, ServerActor a);
		void OnLeave(ServerRoom r, ServerActor a);
		/// <summary>True: forward the event to the receivers the sender asked for, as PUN would.</summary>
		bool OnRaiseEvent(ServerRoom r, ServerActor sender, byte code, object content);
		void OnTick(ServerRoom r);
	}

	public class ServerActor
	{
		public int ActorNr = -1;
		public Hashtable Properties = new Hashtable();
		public bool IsLocal;
		/// <summary>Seated by a plugin: takes no seat in matchmaking and is never the master client.</summary>
		public bool IsBot;
		public string NickName = "";
		public ServerRoom Room { get; internal set; }
		PhotonPlayer player;
		internal PhotonPlayer Player { get { return player ?? (player = new PhotonPlayer(this)); } }

		/// <summary>Merges the properties; the client in the same room gets OnPhotonPlayerPropertiesChanged.</summary>
		public void SetProperties(Hashtable props)
		{
			foreach (var kv in props)
				Properties[kv.Key] = kv.Value;
			if (Room != null)
			{
				var changed = new Hashtable(props);
				Room.ToClient(() => Engine.Broadcast("OnPhotonPlayerPropertiesChanged", (object)new object[] { Player, changed }));
			}
		}
	}

	public class ServerRoom
	{
		public string Name;
		public Hashtable Properties = new Hashtable();
		public int MaxPlayers;
		public string[] Plugins;
		public string[] PropertiesForLobby = new string[0];
		public string LobbyName = "";
		public LobbyType LobbyType;
		public bool IsOpen = true;
		public List<ServerActor> Actors = new List<ServerActor>();
		public IRoomPlugin Plugin;
		int lastActorNr;
		Room view;
		internal Room View { get { return view ?? (view = new Room(this)); } }

		public float Now { get { return Time.time; } }
		internal bool HasSeat { get { return MaxPlayers == 0 || Actors.Count(a => !a.IsBot) < MaxPlayers; } }
		internal ServerActor Master { get { return Actors.Where(a => !a.IsBot).OrderBy(a => a.ActorNr).FirstOrDefault(); } }

		/// <summary>Sends an event to the given actors (null: all); the local client gets it through PhotonNetwork.OnEventCall.</summary>
		public void SendEvent(byte code, object content, int senderId, int[] targetActors = null)
		{
			if (targetActors != null && !targetActors.Contains(Server.Local.ActorNr))
				return;
			ToClient(() =>
			{
				if (PhotonNetwork.OnEventCall == null)
					return;
				foreach (PhotonNetwork.EventCallback call in PhotonNetwork.OnEventCall.GetInvocationList())
				{
					try { call(code, content, senderId); }
					catch (Exception e) { Debug.LogException(e); }
				}
			});
		}

		/// <summary>Merges the properties; the client in the room gets OnPhotonCustomRoomPropertiesChanged.</summary>
		public void SetProperties(Hashtable props)
		{
			foreach (var kv in props)
				Properties[kv.Key] = kv.Value;
			var changed = new Hashtable(props);
			ToClient(() => Engine.Broadcast("OnPhotonCustomRoomPropertiesChanged", changed));
		}

		/// <summary>Seats an actor (a next actor number); the plugin's OnJoin, the client gets OnPhotonPlayerConnected.</summary>
		public void AddActor(ServerActor a)
		{
			a.ActorNr = ++lastActorNr;
			a.Room = this;
			Actors.Add(a);
			if (Plugin != null)
				Plugin.OnJoin(this, a);
			if (!Actors.Contains(a))
				a.Room = null; // the plugin refused the seat
			else if (!a.IsLocal)
				ToClient(() => Engine.Broadcast("OnPhotonPlayerConnected", a.Player));
		}

		/// <summary>Unseats an actor; the room closes when no player (bots aside) is left.</summary>
		public void RemoveActor(ServerActor a)
		{
			ServerActor master = Master;
			if (!Actors.Remove(a))
				return;
			a.Room = null;
			if (Plugin != null)
				Plugin.OnLeave(this, a);
			if (!a.IsLocal)
				ToClient(() => Engine.Broadcast("OnPhotonPlayerDisconnected", a.Player));
			ServerActor next = Master;
			if (next == null)
				Server.Rooms.Remove(this);
			else if (next != master)
				ToClient(() => Engine.Broadcast("OnMasterClientSwitched", next.Player));
		}

		/// <summary>Runs a delivery to the local client on a next frame, if it is still in this room then.</summary>
		internal void ToClient(Action deliver)
		{
			Server.Post(() => { if (Server.CurrentRoom == this) deliver(); });
		}
	}

	/// <summary>The one server of the process; the local client is one actor (Local).</summary>
	public static class Server
	{
		internal enum ClientState { Disconnected, Connecting, Busy, Master, InRoom }

		public static List<ServerRoom> Rooms = new List<ServerRoom>();
		public static ServerActor Local = new ServerActor { IsLocal = true };
		/// <summary>Answers a WebRPC: (name, parameters) -> body (OperationResponse.Parameters[0]).</summary>
		public static Func<string, object, string> WebRpcHandler;
		/// <summary>Makes the plugin named in RoomOptions.Plugins for a new room.</summary>
		public static Func<string, IRoomPlugin> PluginFactory;
		/// <summary>The server's dice (shuffles, bots' choices); Reset makes them repeatable.</summary>
		public static System.Random Random = new System.Random();

		internal static ClientState State;
		internal static ServerRoom CurrentRoom;
		static readonly Queue<Action> queue = new Queue<Action>();

		public static void Reset()
		{
			Rooms.Clear();
			queue.Clear();
			Local = new ServerActor { IsLocal = true };
			State = ClientState.Disconnected;
			CurrentRoom = null;
			WebRpcHandler = null;
			PluginFactory = null;
			Random = new System.Random(0);
			PhotonNetwork.OnEventCall = null;
			PhotonNetwork.autoJoinLobby = true;
			Hook();
		}

		/// <summary>Opens a room as Photon does on a create (also for tests: a room that another client made).</summary>
		public static ServerRoom CreateRoom(string name, RoomOptions options, TypedLobby lobby)
		{
			var r = new ServerRoom
			{
				Name = name,
				MaxPlayers = options.MaxPlayers,
				Plugins = options.Plugins,
				PropertiesForLobby = options.CustomRoomPropertiesForLobby ?? new string[0],
				LobbyName = lobby != null ? lobby.Name ?? "" : "",
				LobbyType = lobby != null ? lobby.Type : LobbyType.Default,
			};
			if (options.CustomRoomProperties != null)
				foreach (var kv in options.CustomRoomProperties)
					r.Properties[kv.Key] = kv.Value;
			if (r.Plugins != null && r.Plugins.Length > 0)
			{
				if (PluginFactory == null)
					RoomPlugin.Install();
				r.Plugin = PluginFactory != null ? PluginFactory(r.Plugins[0]) : null;
			}
			Rooms.Add(r);
			Hook();
			return r;
		}

		internal static void Post(Action action)
		{
			Hook();
			queue.Enqueue(action);
		}

		// Engine.Reset drops the frame handlers: subscribe again on every use.
		static void Hook()
		{
			Engine.Frame -= OnFrame;
			Engine.Frame += OnFrame;
		}

		static void OnFrame()
		{
			for (int n = queue.Count; n > 0 && queue.Count > 0; n--)
				Run(queue.Dequeue());
			foreach (ServerRoom r in Rooms.ToArray())
				if (r.Plugin != null && Rooms.Contains(r))
					Run(() => r.Plugin.OnTick(r));
		}

		static void Run(Action action)
		{
			try { action(); }
			catch (Exception e) { Debug.LogException(e); }
		}

		// ---- the local client's operations (PhotonNetwork) ----

		internal static bool Connect()
		{
			if (State != ClientState.Disconnected)
				return false;
			State = ClientState.Connecting;
			Post(() =>
			{
				if (State != ClientState.Connecting)
					return;
				State = ClientState.Busy;
				Engine.Broadcast("OnConnectedToPhoton");
				ToMaster();
			});
			return true;
		}

		static void ToMaster()
		{
			Post(() =>
			{
				if (State != ClientState.Busy)
					return;
				State = ClientState.Master;
				Engine.Broadcast("OnConnectedToMaster");
				if (PhotonNetwork.autoJoinLobby)
					Engine.Broadcast("OnJoinedLobby");
			});
		}

		internal static void Disconnect()
		{
			if (State == ClientState.Disconnected)
				return;
			State = ClientState.Busy;
			Post(() =>
			{
				ServerRoom r = CurrentRoom;
				CurrentRoom = null;
				if (r != null)
					r.RemoveActor(Local);
				Local.ActorNr = -1;
				State = ClientState.Disconnected;
				Engine.Broadcast("OnDisconnectedFromPhoton");
			});
		}

		static bool Ready(string operation)
		{
			if (State == ClientState.Master)
			{
				State = ClientState.Busy;
				return true;
			}
			Debug.LogError(operation + "() failed: the client is not on the master server or not ready to call operations.");
			return false;
		}

		internal static bool JoinOrCreate(string name, RoomOptions options, TypedLobby lobby)
		{
			if (!Ready("JoinOrCreateRoom"))
				return false;
			Post(() =>
			{
				ServerRoom r = Rooms.FirstOrDefault(x => x.Name == name);
				if (r == null)
					Enter(CreateRoom(name, options ?? new RoomOptions(), lobby), true);
				else if (r.IsOpen && r.HasSeat)
					Enter(r, false);
				else
					Fail("OnPhotonJoinRoomFailed", 32765, "Game full");
			});
			return true;
		}

		internal static bool JoinRandom(Hashtable expected, byte maxPlayers, TypedLobby lobby, string sqlFilter)
		{
			if (!Ready("JoinRandomRoom"))
				return false;
			string lobbyName = lobby != null ? lobby.Name ?? "" : "";
			LobbyType lobbyType = lobby != null ? lobby.Type : LobbyType.Default;
			Post(() =>
			{
				ServerRoom r = Rooms.FirstOrDefault(x => x.IsOpen && x.HasSeat && x.LobbyName == lobbyName && x.LobbyType == lobbyType
					&& (maxPlayers == 0 || x.MaxPlayers == maxPlayers) && Matches(x.Properties, expected) && FilterMatches(x, sqlFilter));
				if (r != null)
					Enter(r, false);
				else
					Fail("OnPhotonRandomJoinFailed", 32760, "No match found");
			});
			return true;
		}

		static void Enter(ServerRoom r, bool created)
		{
			CurrentRoom = r;
			State = ClientState.InRoom;
			r.AddActor(Local);
			if (created)
				Engine.Broadcast("OnCreatedRoom");
			Engine.Broadcast("OnJoinedRoom");
		}

		static void Fail(string callback, short code, string message)
		{
			State = ClientState.Master;
			Engine.Broadcast(callback, (object)new object[] { code, message });
		}

		internal static bool Leave()
		{
			if (State != ClientState.InRoom)
				return false;
			State = ClientState.Busy;
			Post(() =>
			{
				ServerRoom r = CurrentRoom;
				CurrentRoom = null;
				r.RemoveActor(Local);
				Local.ActorNr = -1;
				Engine.Broadcast("OnLeftRoom");
				ToMaster();
			});
			return true;
		}

		internal static bool RaiseEvent(byte code, object content, RaiseEventOptions options)
		{
			if (State != ClientState.InRoom)
			{
				Debug.LogError("RaiseEvent() failed: not in a room.");
				return false;
			}
			ServerRoom r = CurrentRoom;
			ServerActor sender = Local;
			options = options ?? new RaiseEventOptions();
			Post(() =>
			{
				if (sender.Room != r || (r.Plugin != null && !r.Plugin.OnRaiseEvent(r, sender, code, content)))
					return;
				int[] targets = options.TargetActors;
				if (targets == null && options.Receivers == ReceiverGroup.Others)
					targets = r.Actors.Where(a => a != sender).Select(a => a.ActorNr).ToArray();
				else if (targets == null && options.Receivers == ReceiverGroup.MasterClient)
					targets = r.Master != null ? new[] { r.Master.ActorNr } : new int[0];
				r.SendEvent(code, content, sender.ActorNr, targets);
			});
			return true;
		}

		internal static bool WebRpc(string name, object parameters)
		{
			if (State < ClientState.Master)
			{
				Debug.LogError("WebRpc() failed: the client is not connected and ready.");
				return false;
			}
			Post(() =>
			{
				if (WebRpcHandler == null)
					WebRpcBackend.Install();
				string body;
				try { body = WebRpcHandler(name, parameters); }
				catch (Exception e) { Debug.LogError("WebRpc " + name + " failed"); Debug.LogException(e); return; }
				if (body == null)
					return;
				var response = new OperationResponse();
				response.Parameters[0] = body;
				Engine.Broadcast("OnWebRpcResponse", response);
			});
			return true;
		}

		/// <summary>Photon's check-and-set: every expected value equals the current one.</summary>
		internal static bool Matches(Hashtable current, Hashtable expected)
		{
			return expected == null || expected.All(kv => Equals(current[kv.Key], kv.Value));
		}

		/// <summary>The SQL lobby filter: terms "Cn = 'text'" or "Cn = number" joined by AND, on the lobby-listed properties.</summary>
		static bool FilterMatches(ServerRoom r, string filter)
		{
			if (string.IsNullOrWhiteSpace(filter) || r.LobbyType != LobbyType.SqlLobby)
				return true;
			foreach (string term in Regex.Split(filter.Trim(), @"\s+AND\s+", RegexOptions.IgnoreCase))
			{
				Match m = Regex.Match(term, @"^\s*(C\d)\s*=\s*(?:'([^']*)'|(-?\d+(?:\.\d+)?))\s*$");
				if (!m.Success)
				{
					Debug.LogError("SQL lobby filter not understood: " + filter);
					return false;
				}
				object value = r.PropertiesForLobby.Contains(m.Groups[1].Value) ? r.Properties[m.Groups[1].Value] : null;
				bool equal = m.Groups[2].Success
					? value is string && (string)value == m.Groups[2].Value
					: value != null && !(value is string) && !(value is bool) && value is IConvertible
						&& Convert.ToDecimal(value, CultureInfo.InvariantCulture) == decimal.Parse(m.Groups[3].Value, CultureInfo.InvariantCulture);
				if (!equal)
					return false;
			}
			return true;
		}
	}
}

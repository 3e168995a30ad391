using System;
using UnityEngine;
using Hashtable = ExitGames.Client.Photon.Hashtable;

namespace AssemblyCSharp
{
	/// <summary>
	/// The table's join: a room of the chosen game type (its lobby) and boot, found at random or
	/// created, with the player's profile as the "profile" player property; and the room's
	/// callbacks, handed on to the table scene.
	/// </summary>
	public partial class GameController
	{
		public void JoinGame(GameType Type)
		{
			TypeOfGame = Type;
			Hashtable Props = new Hashtable();
			Props["profile"] = JsonUtility.ToJson(PlayerConfig.GetPlayerData());
			PhotonNetwork.player.SetCustomProperties(Props);
			PhotonManager.Instance.JoinRandomGame(GameVariationType, Type.ToString());
		}

		/// <summary>
		/// A bot's profile for the table, none of the seated ones (ids comma separated): answered
		/// with PhotonManager.BOT_DATA_RECEIVED.
		/// </summary>
		public void GetBot(string SeatedBots)
		{
			Send("GetBot", "Exclude", SeatedBots);
		}

		/// <summary>
		/// The limits of the table's type and boot for the info popup: answered with
		/// PhotonManager.INFO_DATA_RECEIVED.
		/// </summary>
		public void GetGameTableRules(string TableType, string BootAmount)
		{
			Send("getGameTableRules", "TableType", TableType, "BootAmount", BootAmount);
		}

		public void RoomJoined()
		{
			if (CurrentScene != null)
				CurrentScene.RoomJoinSuccess();
		}

		public void RoomCreated()
		{
			VLog.d("GameController", "RoomCreated");
		}

		/// <summary>
		/// No room of this type and boot is open: a new one is made.
		/// </summary>
		public void RandomRoomJoinFailed()
		{
			PhotonManager.Instance.CreateAndJoinGame(GameVariationType, TypeOfGame.ToString(), Guid.NewGuid().ToString("N"), TypeOfGame.ToString());
		}

		public void RoomJoinFailed()
		{
			if (CurrentScene != null)
				CurrentScene.RoomJoinFailure();
		}

		public void PlayerConnected(PhotonPlayer Player)
		{
			VLog.d("GameController", "PlayerConnected", Player.ToString());
		}

		public void PlayerDisconnected(PhotonPlayer Player)
		{
			VLog.d("GameController", "PlayerDisconnected", Player.ToString());
		}

		public void PlayerPropertiesChanged(PhotonPlayer Player, Hashtable Properties)
		{
			if (Properties.ContainsKey("profile") && TableGameScript.Instance != null)
				TableGameScript.Instance.PlayerProfileChanged(Player);
		}

		public void RoomPropertiesChanged(Hashtable Properties)
		{
		}
	}
}

/*
 * Callbacks for Photon networking events: server and master connection, room join, creation and
 * failures, players connecting or disconnecting, player or room property changes as Photon
 * Hashtables, and login success.
 */
using System.Collections;
using UnityEngine;

namespace AssemblyCSharp {
	public interface IPhotonCallbacks  {
		void ServerConnected ();
		void ServerDisconnected ();
		void ConnectedToMaster ();
		void RoomJoined ();
		void RoomCreated ();
		void RandomRoomJoinFailed ();
		void RoomJoinFailed ();
		void PlayerConnected (PhotonPlayer Player);
		void PlayerDisconnected (PhotonPlayer Player);
		void PlayerPropertiesChanged (PhotonPlayer Player,ExitGames.Client.Photon.Hashtable Properties);
		void RoomPropertiesChanged (ExitGames.Client.Photon.Hashtable Properties);
        void OnLoginApiSuccess(PlayerDataModel PlayerData);
    }
}

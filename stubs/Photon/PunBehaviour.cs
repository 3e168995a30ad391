// Stand-in for PUN classic's Photon.PunBehaviour: a MonoBehaviour with the callbacks PUN sends, overridable.
using System.Collections.Generic;
using ExitGames.Client.Photon;

namespace Photon
{
	/// <summary>
	/// Derives straight from MonoBehaviour here, unlike PUN, whose PunBehaviour derives from
	/// Photon.MonoBehaviour and so has photonView.
	/// </summary>
	public class PunBehaviour : UnityEngine.MonoBehaviour
	{
		public virtual void OnConnectedToPhoton() { }
		public virtual void OnConnectedToMaster() { }
		public virtual void OnConnectionFail(DisconnectCause cause) { }
		public virtual void OnCreatedRoom() { }
		public virtual void OnJoinedRoom() { }
		public virtual void OnCustomAuthenticationFailed(string debugMessage) { }
		public virtual void OnCustomAuthenticationResponse(Dictionary<string, object> data) { }
		public virtual void OnDisconnectedFromPhoton() { }
		public virtual void OnJoinedLobby() { }
		public virtual void OnLeftLobby() { }
		public virtual void OnLeftRoom() { }
		public virtual void OnLobbyStatisticsUpdate() { }
		public virtual void OnPhotonCreateRoomFailed(object[] codeAndMsg) { }
		public virtual void OnPhotonCustomRoomPropertiesChanged(Hashtable propertiesThatChanged) { }
		public virtual void OnPhotonJoinRoomFailed(object[] codeAndMsg) { }
		public virtual void OnPhotonMaxCccuReached() { }
		public virtual void OnPhotonPlayerConnected(PhotonPlayer newPlayer) { }
		public virtual void OnPhotonPlayerDisconnected(PhotonPlayer otherPlayer) { }
		public virtual void OnPhotonPlayerPropertiesChanged(object[] playerAndUpdatedProps) { }
		public virtual void OnPhotonRandomJoinFailed(object[] codeAndMsg) { }
		public virtual void OnUpdatedFriendList() { }
		public virtual void OnMasterClientSwitched(PhotonPlayer newMasterClient) { }
		public virtual void OnOwnershipRequest(object[] viewAndPlayer) { }
		public virtual void OnPhotonInstantiate(PhotonMessageInfo info) { }
		public virtual void OnReceivedRoomListUpdate() { }
		public virtual void OnWebRpcResponse(OperationResponse response) { }
	}
}

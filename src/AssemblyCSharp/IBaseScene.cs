/*
 * Notifications a scene receives for server connection, room joining and login outcomes.
 */
using UnityEngine;

namespace AssemblyCSharp {
	public interface IBaseScene  {
		void ServerConnected();
		void ServerDisconnected();
		void RoomJoinSuccess();
		void RoomJoinFailure();
        void LoginSuccessfully();
    }
}

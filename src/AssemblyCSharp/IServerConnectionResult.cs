/*
 * Connection and join results; clientJoinedGame reports success, a message and an error code.
 */
using UnityEngine;

namespace AssemblyCSharp {
	public interface IServerConnectionResult  {
		void serverConnectionSuccessCallBack(bool connected);
		void serverConnectionFailedCallBack(string message);
		void clientJoinedGame(bool success, string msg, int errorCode);
	}
}

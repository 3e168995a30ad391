/*
 * Handlers for in-game events, one per event kind, each taking the same three arguments: a byte
 * event code, an untyped content payload the handler must cast, and the sender's integer ID.
 */
using UnityEngine;

namespace AssemblyCSharp {
	public interface IGameEvent  {

		void receivedStartMatchingPlayersEvent (byte eventCode, object content, int senderID);
		void receivedSetGamePlayersEvent (byte eventCode, object content, int senderID);
		void receivedStartGamePlayEvent (byte eventCode, object content, int senderID);
		void receivedPlayerJoinedGameEvent (byte eventCode, object content, int senderID);
		void receivedPlayerLeftGameEvent (byte eventCode, object content, int senderID);
		void receivedShuffleCardEvent (byte eventCode, object content, int senderID);
		void receivedPlayerTurnEvent (byte eventCode, object content, int senderID);
		void receivedPlayerPackEvent(byte eventCode, object content, int senderID);

	}
}

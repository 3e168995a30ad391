/*
 * Table kinds passed to IGameController.JoinGame; NONE is value zero, the default.
 */
using UnityEngine;

namespace AssemblyCSharp {
	public enum GameType {
		NONE,
		NORMAL_TABLE,
		OPEN_TABLE,
		JOKER_TABLE,
		MUFLIS_TABLE,
		AK47_TABLE,
		HUKUM,
		TOURNAMENT
	}
}

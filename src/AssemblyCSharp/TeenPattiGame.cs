/*
 * Holds the serializable state of one teen patti round: the boot amount, limits, chips on the
 * table, turn history, dealer and side-show positions. Unity's JsonUtility does not write decimal
 * fields, so Serialize first copies each decimal into its string mirror and DeSerialize parses it
 * back. Every other field is copied directly. SetPlayerTurnPosition adds to PlayersTurns, and
 * MaxBlindLimitCrossed and GetLastPlayerTurnPosition read that history.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

namespace AssemblyCSharp
{
	[System.Serializable]
	public class TeenPattiGame {
		public TeenPattiGame()
		{

		}

		public long BootAmount;
		/// <summary>
		/// Changes only through AddChips and SetChipsOnTable, and travels in JSON as
		/// ChipsOnTableStr.
		/// </summary>
		[SerializeField] private decimal ChipsOnTable;
		[SerializeField] private int PlayerTurnPosition = -1;
		public long MaxBlind = -1;
		public decimal MaxChaal = -1;
		public decimal MaxPot = -1;
		public decimal PreviousStack = -1;
		public int PreviousChaalType = NONE;
		/// <summary>
		/// BLIND, SEEN and NONE are the values stored in PreviousChaalType.
		/// </summary>
		public const int BLIND = 0;
		public const int SEEN = 1;
		public const int NONE = -1;
		public int CurrentTurnLevel = -1;
		public const int ACTIVE = 0;
		public const int PACK = 1;
		public const int GUEST = 2;
		public int PackedPlayerPosition = -1;
		public int WinnerPosition = -1;
		[SerializeField] public PhotonUserData PlayerTurnData;
		/// <summary>
		/// Gets one entry per SetPlayerTurnPosition call, so a position repeats once for each turn
		/// it took.
		/// </summary>
		[SerializeField] private List<int> PlayersTurns = new List<int>();
		public int DealerPos = -1;
		public int SideShowFrom = -1;
		public int SideShowTo = -1;
		public string MaxChaalStr = string.Empty;
		public string MaxPotStr = string.Empty;
		public string ChipsOnTableStr = string.Empty;
		public string PreviousStackStr = string.Empty;

		public void AddChips(decimal Chips)
		{
			ChipsOnTable = ChipsOnTable + Chips;
		}

		/// <summary>
		/// DealerPos, SideShowFrom, SideShowTo and the string mirrors are left untouched.
		/// BootAmount goes to 0 rather than -1.
		/// </summary>
		public void Reset()
		{
			MaxBlind = -1;
			MaxChaal = -1;
			BootAmount = 0;
			MaxPot = -1;
			ChipsOnTable = 0;
			PlayerTurnPosition = -1;
			PreviousStack = -1;
			PreviousChaalType = NONE;
			CurrentTurnLevel = -1;
			PackedPlayerPosition = -1;
			WinnerPosition = -1;
			PlayerTurnData = null;
			PlayersTurns.Clear();
		}

		public string Serialize()
		{
			MaxChaalStr = MaxChaal.ToString ();
			MaxPotStr = MaxPot.ToString ();
			ChipsOnTableStr = ChipsOnTable.ToString ();
			PreviousStackStr = PreviousStack.ToString ();
			return JsonUtility.ToJson(this);
		}

		public void DeSerialize(string Json)
		{
			// The JSON must come from Serialize, so that the Str fields hold parseable numbers for
			// Convert.ToDecimal.
			TeenPattiGame Model = JsonUtility.FromJson<TeenPattiGame> (Json);
			this.MaxBlind = Model.MaxBlind;
			MaxChaal = Convert.ToDecimal(Model.MaxChaalStr);
			this.BootAmount = Model.BootAmount;
			MaxPot = Convert.ToDecimal(Model.MaxPotStr);
			ChipsOnTable = Convert.ToDecimal(Model.ChipsOnTableStr);
			this.PlayerTurnPosition = Model.PlayerTurnPosition;
			PreviousStack = Convert.ToDecimal(Model.PreviousStackStr);
			this.PreviousChaalType = Model.PreviousChaalType;
			this.CurrentTurnLevel = Model.CurrentTurnLevel;
			this.PackedPlayerPosition = Model.PackedPlayerPosition;
			this.WinnerPosition = Model.WinnerPosition;
			// Takes the deserialized list itself and replaces the current one. PlayerTurnData is
			// not copied.
			this.PlayersTurns = Model.PlayersTurns;
			this.DealerPos = Model.DealerPos;
			this.SideShowFrom = Model.SideShowFrom;
			this.SideShowTo = Model.SideShowTo;
		}

		public void SetPlayerTurnPosition(int Position)
		{
			this.PlayerTurnPosition = Position;
			this.PlayersTurns.Add (Position);
		}

		public int GetPlayerTurnPosition()
		{
			return PlayerTurnPosition;
		}

		public decimal GetChipsOnTable()
		{
			return ChipsOnTable;
		}

		public void SetChipsOnTable(decimal Chips)
		{
			this.ChipsOnTable = Chips;
		}

		/// <summary>
		/// Counts the turns taken by each position and returns true if any count exceeds MaxBlind.
		/// For example, with turns [1,2,1,2,1] and MaxBlind 2, position 1 has 3 turns, which is
		/// more than 2, so the result is true. After Reset, MaxBlind is -1, so any non-empty
		/// history returns true.
		/// </summary>
		public bool MaxBlindLimitCrossed()
		{
			Dictionary<int,int> Counts = new Dictionary<int,int>();
			for (int i = 0; i < PlayersTurns.Count; i++) {
				if (Counts.ContainsKey (PlayersTurns [i])) {
					Counts [PlayersTurns [i]]++;
				} else {
					Counts.Add (PlayersTurns [i], 1);
				}
			}
			foreach (int key in Counts.Keys) {
				int playerTurnsCount = Counts [key];
				if (playerTurnsCount > MaxBlind) {
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Returns the second-to-last entry, which is the turn before the current one. For example,
		/// [3,0,1] gives 0, and fewer than two entries gives -1.
		/// </summary>
		public int GetLastPlayerTurnPosition()
		{
			if (PlayersTurns.Count == 0 || PlayersTurns.Count == 1)
				return -1;
			return PlayersTurns [PlayersTurns.Count - 2];
		}

	}
}

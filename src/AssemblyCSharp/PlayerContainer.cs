using System.Collections.Generic;

namespace AssemblyCSharp
{
	/// <summary>
	/// The five seats. Players[0] is the local player's seat; the others follow it round the
	/// table, so a seat's global position is (the local player's position + its local position) % 5.
	/// Get takes global positions; -1 means no seat.
	/// </summary>
	public class PlayerContainer
	{
		public readonly PlayerController[] Players;

		readonly bool[] Occupied = new bool[5];

		public PlayerContainer(PlayerController[] Players)
		{
			this.Players = Players;
			SetMyPosition(0);
		}

		public void SetMyPosition(int GlobalPosition)
		{
			for (int i = 0; i < Players.Length; i++)
			{
				Players[i].LocalPosition = i;
				Players[i].GlobalPosition = (GlobalPosition + i) % Players.Length;
			}
		}

		public PlayerController Get(int GlobalPosition)
		{
			if (GlobalPosition < 0 || GlobalPosition >= Players.Length)
			{
				return null;
			}
			return Players[(GlobalPosition - Players[(int)PlayerReference.Me].GlobalPosition + Players.Length) % Players.Length];
		}

		public PlayerController GetPlayerUsingLocal(int LocalPosition)
		{
			return Players[LocalPosition];
		}

		/// <summary>
		/// The active seat before Position going back round the table, or -1.
		/// </summary>
		public int FindPreviousPlayer(int Position)
		{
			if (Position < 0)
			{
				return -1;
			}
			for (int i = 1; i < Players.Length; i++)
			{
				int Pos = (Position - i + Players.Length) % Players.Length;
				if (IsActive(Get(Pos)))
				{
					return Pos;
				}
			}
			return -1;
		}

		public List<PlayerController> GetActivePlayers()
		{
			List<PlayerController> Active = new List<PlayerController>();
			foreach (PlayerController Player in Players)
			{
				if (IsActive(Player))
				{
					Active.Add(Player);
				}
			}
			return Active;
		}

		bool IsActive(PlayerController Player)
		{
			return IsOccupant(Player) && Player.PlayerType == TeenPattiGame.ACTIVE;
		}

		public bool IsOccupant(PlayerController Player)
		{
			return Occupied[Player.LocalPosition];
		}

		public void AddGuestPlayer(int GlobalPosition, int PhotonID)
		{
			PlayerController Player = Get(GlobalPosition);
			Occupied[Player.LocalPosition] = true;
			Player.PhotonID = PhotonID;
		}

		public void PackPlayer(int GlobalPosition)
		{
			Get(GlobalPosition).PlayerType = TeenPattiGame.PACK;
		}

		public void Remove(int GlobalPosition)
		{
			PlayerController Player = Get(GlobalPosition);
			Occupied[Player.LocalPosition] = false;
			Player.PhotonID = -1;
			Player.IsBot = false;
		}

		/// <summary>
		/// The local player is in the hand: seated and not a guest.
		/// </summary>
		public bool isValidUser()
		{
			return Occupied[(int)PlayerReference.Me] && Players[(int)PlayerReference.Me].PlayerType != TeenPattiGame.GUEST;
		}
	}
}

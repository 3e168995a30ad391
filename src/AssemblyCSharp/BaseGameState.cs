using System.Collections.Generic;
using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// A state of the table, a component on TableController's object. TableGameScript enters and
	/// leaves the states; a state observes its notifications only while entered.
	/// </summary>
	public class BaseGameState : MonoBehaviour
	{
		public TableController TableController { get { return TableController.instance; } }

		public TableGameScript Controller { get { return TableGameScript.Instance; } }

		public TeenPattiGame Game { get { return TableController.Game; } }

		public PlayerContainer PlayerContainer { get { return Controller.PlayerContainer; } }

		public IEnumerable<PlayerController> AvailablePlayers { get { return PlayerContainer.Players; } }

		public GameType GameType { get { return GameController.Instance.TypeOfGame; } }

		public virtual void Enter()
		{
			AddListeners();
		}

		public virtual void Exit()
		{
			RemoveListeners();
		}

		protected virtual void AddListeners()
		{
		}

		protected virtual void RemoveListeners()
		{
		}

		/// <summary>
		/// A player joining during a hand sits as a guest until the next hand.
		/// </summary>
		public virtual void PlayerJoin(int PlayerPos, int PhotonID)
		{
			Controller.AddGuest(PlayerPos, PhotonID);
		}

		/// <summary>
		/// A leaver's seat empties and is hidden.
		/// </summary>
		public virtual void PlayerLeft(int GlobalPosition)
		{
			Controller.RemovePlayer(GlobalPosition);
		}

		void OnDestroy()
		{
			RemoveListeners();
		}
	}
}

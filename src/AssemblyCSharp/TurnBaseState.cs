using System.Collections;
using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// Another seat's turn: its wave timer runs and its actions, sent by the room, are played on
	/// the table. The room decides what happens when its time is up.
	/// </summary>
	public class TurnBaseState : BaseGameState
	{
		protected int PlayerPosition = -1;

		private Coroutine WaveCoroutine;

		public override void Enter()
		{
			base.Enter();
			VLog.d(GetType().Name, "Enter");
			PlayerPosition = Game.GetPlayerTurnPosition();
			PlayerController CurrentPlayer = PlayerContainer.Get(PlayerPosition);
			CurrentPlayer.ShowWaveView();
			WaveCoroutine = StartCoroutine(CurrentPlayer.RunWaveAnim(Game.PlayerTurnData.Time));
		}

		public override void Exit()
		{
			base.Exit();
			VLog.d(GetType().Name, "Exit");
			Stop();
		}

		void Stop()
		{
			if (WaveCoroutine != null)
			{
				StopCoroutine(WaveCoroutine);
				WaveCoroutine = null;
			}
			PlayerController CurrentPlayer = PlayerContainer.Get(PlayerPosition);
			CurrentPlayer.HideWaveView();
			CurrentPlayer.ResetBackgroundImage();
		}

		/// <summary>
		/// The seat's bet: its chips go into the pot.
		/// </summary>
		public IEnumerator PlayChaal(decimal ChaalValue, int ChaalType, Delegates.ActionFinish ActionFinish = null)
		{
			Stop();
			Game.SetChipsOnTable(Game.GetChipsOnTable() + ChaalValue);
			Game.PreviousStack = ChaalValue;
			Game.PreviousChaalType = ChaalType;
			PlayerController Player = PlayerContainer.Get(PlayerPosition);
			Player.PreviousChaal = ChaalValue;
			Player.ShowChaalAmountView(ChaalValue, ChaalType);
			Player.SetScore(Player.GetScore() - ChaalValue);
			yield return StartCoroutine(Player.MoveChaalView(ChaalValue));
			yield return StartCoroutine(TableController.AnimateTextSet(ChaalValue, true));
			if (ActionFinish != null)
			{
				ActionFinish();
			}
		}
	}
}

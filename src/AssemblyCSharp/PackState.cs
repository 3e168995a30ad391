/*
 * On entering the state, a coroutine marks the seat in Game.PackedPlayerPosition as packed and
 * updates its visuals, then after one frame sends a pack-turn event if
 * PlayerContainer.isValidUser() holds. For the local player's controller, the see-cards, pack and
 * chaal controls are also hidden and the game limit view is shown, while other seats only get the
 * pack object and animation.
 */
using System.Collections;

namespace AssemblyCSharp{public class PackState : BaseGameState
{	
	public PackState():base()
	{	
	}
	public override void Enter()
	{ 
		base.Enter();
		VLog.d (new string[]{"PackState","Enter"});
		StartCoroutine(PackPlayer());
	}

	public override void Exit()
	{
		base.Exit();
		VLog.d (new string[]{"PackState","Exit"});
	}

	public IEnumerator PackPlayer()
	{
		int PackPlayerPosition = Game.PackedPlayerPosition;
		// A value of -1 skips all seat updates, but the event below is still sent.
		if(PackPlayerPosition != -1)
		{
			PlayerController CurrentPlayerController = PlayerContainer.Get(PackPlayerPosition);
				if(CurrentPlayerController != null)
				{
					CurrentPlayerController.PlayerType = TeenPattiGame.PACK;
					CurrentPlayerController.ResetCardImages();
					CurrentPlayerController.GetComponent<DisabledState>().DeActiveState();
					PlayerContainer.PackPlayer(PackPlayerPosition);
					if(CurrentPlayerController is MyPlayerController)
					{
						CurrentPlayerController.HideSeeCardsButton();
						CurrentPlayerController.HideSeeCardsobject();
						CurrentPlayerController.ShowPackObject();
						CurrentPlayerController.StartPackCardAnimation();
						TableController.HidePackButton();
						TableController.HideChaalAmountView();
						TableController.HideChaalButton();
						TableController.ShowGameLimitView(Game.MaxBlind,Game.MaxChaal,Game.BootAmount,Game.MaxPot);
					}
					else
					{
						CurrentPlayerController.HideSeeCardsobject();
						CurrentPlayerController.ShowPackObject();
						CurrentPlayerController.StartPackCardAnimation();
					}
				}
		}
		// Yields one frame before the event check.
		yield return null;
		if(PlayerContainer.isValidUser())
		{
			Controller.SendPackTurnEvent();
		}
	}
}}

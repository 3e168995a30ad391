/*
 * Holds the table between rounds. Enter shows the wait message and resets the table, the Game data
 * and every available seat to an active blind player with no previous chaal, and it hides seats
 * that have no occupant. Exit hides the message and then hides every available seat. PlayerJoin
 * seats a newly joined Photon player as an active guest, loads their profile from the player's
 * custom properties, and shows or hides the score by table type.
 */
using System;
using UnityEngine;

namespace AssemblyCSharp
{
    public class NextGameWaitState : BaseGameState
	{
	    public NextGameWaitState()
	    {
	    }

        public override void Enter()
        {
            base.Enter ();
            this.TableController.ShowNextGameMessage();
			this.TableController.SetWaitMessage("Next game start shortly, Please wait...");
            this.TableController.Reset();
	        Game.Reset();
            this.TableController.HideFooterView();
            this.TableController.HideChatViews();
			this.TableController.HideSideShowFrom();
			this.TableController.HideHukumCard();
			this.TableController.HideSideShowTo();
			this.TableController.ResetCheckboxs();
			this.TableController.HideHammerView();
			this.TableController.PotPanel.Reset();
			this.TableController.PotPanel.HidePot();
            this.TableController.HideAnimPot();
            this.TableController.HideNextGameGuestMessage();
            this.TableController.HideRings();
            this.TableController.HideInvitePannel();
            // Each seat goes back to the defaults that MyTurn's SetChaalAmount relies on at the
            // start of a round.
            foreach (PlayerController Player in this.AvailablePlayers)
	        {
	            Player.PlayerType = TeenPattiGame.ACTIVE;
				Player.IsBot = false ;
	            Player.GetComponent<DisabledState>().ActiveState();
	            Player.ResetCardImages();
	            Player.HideWinnerTextImage();
	            Player.HideChaalAmountView();
	            Player.ResetCardAnimator();
	            // Seats without an occupant lose their image and are hidden; occupied seats stay
	            // visible.
	            if (!this.PlayerContainer.IsOccupant(Player))
	            {
	                Player.ResetPlayerImage();
	                Player.Hide();
	            }
	            Player.HideHammer();
	            // Every player starts the round blind, and PreviousChaal -1 marks that no chaal
	            // has been played yet.
	            Player.ChaalType = (int) ChaalType.Blind;
	            Player.PreviousChaal = -1;
	            Player.HideCardsPanel();
	            Player.HideShowView();
	            Player.SetDealer(false);
	            Player.HideState();
	            Player.HideWaveView();
				Player.HideWinnerWheal () ;
				Player.HideStarAnim ();
	        }
        }

        public override void Exit()
        {
            base.Exit();
            this.TableController.HideNextGameMessage();
            // Every available seat is hidden here, occupied ones included.
            foreach (PlayerController Player in this.AvailablePlayers)
            {
                Player.ResetPlayerImage();
                Player.Hide();
            }
        }

        public override void PlayerJoin(int PlayerPos, int PhotonID)
        {
            PhotonPlayer PhotonP = PhotonPlayer.Find(PhotonID);
            // An unknown PhotonID is only logged and no seat is changed.
            if (PhotonP != null)
            {
                VLog.d("PhotonId Id found");
                this.PlayerContainer.AddGuestPlayer (PlayerPos, PhotonID);
				PlayerController PlayerC = this.PlayerContainer.Get(PlayerPos);
				PlayerC.PlayerType = TeenPattiGame.ACTIVE;
				PlayerC.GlobalPosition = PlayerPos;
				PlayerC.PhotonID = PhotonID;
				string PlayerDataJson = (string)PhotonP.customProperties["profile"];
				VLog.d("PlayerDataJson", PlayerDataJson);
                PlayerC.Show();
                // An empty profile leaves the seat's existing data in place.
                if (!String.IsNullOrEmpty (PlayerDataJson))
				{
					PlayerDataModel PlayerDataM = JsonUtility.FromJson<PlayerDataModel>(PlayerDataJson);
					PlayerC.SetData(PlayerDataM);


                }

                // The score stays hidden on open and joker tables and is shown on every other
                // table type.
                if (this.GameType == GameType.OPEN_TABLE)
                {
                    PlayerC.HidePlayerScore ();
                }
                else if (this.GameType == GameType.JOKER_TABLE)
                {
					PlayerC.HidePlayerScore ();
                }
                else
                {
					PlayerC.ShowPlayerScore ();
                }

            }
            else
            {
                VLog.d("Photon Id not found");
            }
        }
	}
}

/*
 * Controller operations for connecting, joining a table by GameType, fetching score and guest or
 * Facebook login; AttachScene takes an IBaseScene.
 */
using UnityEngine;

namespace AssemblyCSharp {
	public interface IGameController {
		void AttachScene(IBaseScene BaseScene);
		void DetachScene();

		void ConnectToServer();
		void JoinGame(GameType Type);
		void GetScore();
        void GuestLogin();
		void FacebookLogin(string FacebookId, string UserName, string Email, string ProfilePic);
    }
}

using System.Collections.Generic;
using UnityEngine;

namespace AssemblyCSharp
{
    /// <summary>
    /// The app's controller: a DontDestroyOnLoad singleton that creates itself (and PhotonManager) on first use,
    /// receives PhotonManager's callbacks, hands them on to the attached scene and sends the WebRPCs.
    /// The table's join lives in GameController.Table.cs.
    /// </summary>
    public partial class GameController : MonoBehaviour, IGameController, IPhotonCallbacks
    {
        static GameController instance;
        IBaseScene Scene;
        public VariationType GameVariationType;
        public GameType TypeOfGame { get; private set; }

        public static GameController Instance
        {
            get
            {
                if (instance == null)
                {
                    if (PhotonManager.Instance == null)
                        new GameObject("PhotonManager").AddComponent<PhotonManager>();
                    instance = new GameObject("GameController").AddComponent<GameController>();
                    DontDestroyOnLoad(instance.gameObject);
                    PhotonManager.Instance.Attach(instance);
                    instance.ConnectToServer();
                }
                return instance;
            }
        }

        // the attached scene, or null once it was destroyed by a scene load
        IBaseScene CurrentScene
        {
            get { return (Scene as MonoBehaviour) != null ? Scene : null; }
        }

        public void AttachScene(IBaseScene BaseScene)
        {
            Scene = BaseScene;
        }

        public void DetachScene()
        {
            Scene = null;
        }

        public void ConnectToServer()
        {
            PhotonManager.Instance.Connect2Server();
        }

        public void SetGameType(GameType Type)
        {
            TypeOfGame = Type;
        }

        #region IPhotonCallbacks
        public void ServerConnected()
        {
            if (CurrentScene != null)
                CurrentScene.ServerConnected();
        }

        public void ServerDisconnected()
        {
            if (CurrentScene != null)
                CurrentScene.ServerDisconnected();
        }

        public void ConnectedToMaster()
        {
        }

        public void OnLoginApiSuccess(PlayerDataModel PlayerData)
        {
            PlayerConfig.SavePlayerData(PlayerData);
            if (CurrentScene != null)
                CurrentScene.LoginSuccessfully();
        }
        #endregion

        #region WebRPC
        static string UserId
        {
            get
            {
                PlayerDataModel Player = PlayerConfig.GetPlayerData();
                return Player == null || Player.UserID == null ? string.Empty : Player.UserID;
            }
        }

        void Send(string RPCName, params string[] KeyValues)
        {
            Dictionary<string, string> Data = new Dictionary<string, string>();
            Data["UserId"] = UserId;
            for (int i = 0; i + 1 < KeyValues.Length; i += 2)
                Data[KeyValues[i]] = KeyValues[i + 1];
            PhotonManager.Instance.WebRPC(RPCName, Data);
        }

        /// <summary>
        /// CreateProfile for a guest ("Login"), a new registration ("Register") or a website user the game
        /// doesn't know yet ("LoginWebsite", with the e-mail in tempEmail).
        /// </summary>
        public void GuestLogin()
        {
            Tour_game_handler Tour = Tour_game_handler.instance;
            PhotonManager.Instance.registerUser(new Dictionary<string, string> {
                { "InsertType", Tour.InsertType },
                { "UserId", UserId },
                { "Email", Tour.tempEmail } });
        }

        /// <summary>CreateProfile for a user the portal knows: its id there and e-mail.</summary>
        public void Login_User(string SqlId, string Email)
        {
            PhotonManager.Instance.registerUser(new Dictionary<string, string> {
                { "InsertType", Tour_game_handler.instance.InsertType },
                { "SqlId", SqlId },
                { "Email", Email } });
        }

        public void FacebookLogin(string FacebookId, string UserName, string Email, string ProfilePic)
        {
            PhotonManager.Instance.registerUser(new Dictionary<string, string> {
                { "InsertType", "Facebook" }, { "FacebookId", FacebookId },
                { "UserName", UserName }, { "Email", Email },
                { "ProfilePic", ProfilePic } });
        }

        public void GetCommonData()
        {
            Send("defaultuserdata");
        }

        public void GetScore()
        {
            Send("GetScoreWithSessionKeyAppVersion", "AppVersion", Application.version);
        }

        public void GetUserData()
        {
            Send("getuserdatanew");
        }

        public void GetBuyPlane(string OsType, string Version)
        {
            Send("getplanlist", "OsType", OsType, "AppVersion", Version);
        }

        public void SendBuyPlane(string PlanId, string Receipt)
        {
            Send("planpurchase", "PlanId", PlanId, "Receipt", Receipt);
        }

        public void CreatePrivateTable()
        {
            Send("createtable");
        }

        public void JoinPrivateTable(string TableCode)
        {
            Send("jointable", "TableCode", TableCode);
        }

        public void GetInviteData()
        {
            Send("invitedata");
        }

        public void GetNotificationList()
        {
            Send("notificationlist");
        }

        public void SendReferalCode(string Code)
        {
            Send("redeemreferral", "RefferCode", Code);
        }

        public void UpdateInboxStatus(string NotificationId)
        {
            Send("readnotification", "NotificationId", NotificationId);
        }

        public void GetRedeemBonus()
        {
            Send("redeembonus");
        }

        public void UpdateUserImage(string Image)
        {
            Send("updateprofilepic", "Image", Image);
        }
        #endregion
    }
}

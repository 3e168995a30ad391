using System;
using System.Collections.Generic;
using UnityEngine;
using Hashtable = ExitGames.Client.Photon.Hashtable;

namespace AssemblyCSharp
{
    /// <summary>
    /// The app's controller, kept across scenes: receives PhotonManager's callbacks, hands them on to the attached
    /// scene, joins the table's room (a room of the chosen game type, its lobby, and boot, found at random or created,
    /// with the player's profile as the "profile" player property) and sends the WebRPCs.
    /// </summary>
    public class GameController : MonoBehaviour, IGameController, IPhotonCallbacks
    {
        public static GameController Instance;
        IBaseScene Scene;
        public VariationType GameVariationType;
        public GameType TypeOfGame { get; private set; }

        void Awake()
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }

        void Start()
        {
            PhotonManager.Instance.Attach(this);
            ConnectToServer();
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

        public void JoinGame(GameType Type)
        {
            TypeOfGame = Type;
            Hashtable Props = new Hashtable();
            Props["profile"] = JsonUtility.ToJson(PlayerConfig.GetPlayerData());
            PhotonNetwork.player.SetCustomProperties(Props);
            PhotonManager.Instance.JoinRandomGame(GameVariationType, Type.ToString());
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

        public void RoomJoined()
        {
            if (CurrentScene != null)
                CurrentScene.RoomJoinSuccess();
        }

        public void RoomCreated()
        {
            VLog.d("GameController", "RoomCreated");
        }

        /// <summary>
        /// No room of this type and boot is open: a new one is made.
        /// </summary>
        public void RandomRoomJoinFailed()
        {
            PhotonManager.Instance.CreateAndJoinGame(GameVariationType, TypeOfGame.ToString(), Guid.NewGuid().ToString("N"), TypeOfGame.ToString());
        }

        public void RoomJoinFailed()
        {
            if (CurrentScene != null)
                CurrentScene.RoomJoinFailure();
        }

        public void PlayerConnected(PhotonPlayer Player)
        {
            VLog.d("GameController", "PlayerConnected", Player.ToString());
        }

        public void PlayerDisconnected(PhotonPlayer Player)
        {
            VLog.d("GameController", "PlayerDisconnected", Player.ToString());
        }

        public void PlayerPropertiesChanged(PhotonPlayer Player, Hashtable Properties)
        {
            if (Properties.ContainsKey("profile") && TableGameScript.Instance != null)
                TableGameScript.Instance.PlayerProfileChanged(Player);
        }

        public void RoomPropertiesChanged(Hashtable Properties)
        {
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

        /// <summary>
        /// A bot's profile for the table, none of the seated ones (ids comma separated): answered
        /// with PhotonManager.BOT_DATA_RECEIVED.
        /// </summary>
        public void GetBot(string ExcludedIds)
        {
            Send("GetBot", "Exclude", ExcludedIds);
        }

        /// <summary>
        /// The limits of the table's type and boot for the info popup: answered with
        /// PhotonManager.INFO_DATA_RECEIVED.
        /// </summary>
        public void GetGameTableRules(string TableType, string BootAmount)
        {
            Send("getGameTableRules", "TableType", TableType, "BootAmount", BootAmount);
        }
        #endregion
    }
}

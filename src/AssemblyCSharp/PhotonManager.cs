/*
 * Wraps Photon PUN networking for a five-seat card game in one persistent singleton: it connects,
 * creates or joins rooms in an SQL lobby filtered on a C0 property, and forwards Photon callbacks
 * to one attached IPhotonCallbacks receiver. Two pairs of matchmaking overloads set C0
 * differently. The VariationType overloads read the player's stored amount from a SQL Server table
 * and map it to a table boot amount. The server-call overloads sort the player's score into tiers
 * 1 to 5. Web RPC replies reach OnWebRpcResponse, which picks a branch by substring, parses the
 * JSON, then posts notifications or saves data through PlayerConfig.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using JsonData;
using UnityEngine;
using static JsonData.JsonUtils;
using Photon;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using Hashtable = ExitGames.Client.Photon.Hashtable;

namespace AssemblyCSharp
{
    public class PhotonManager : PunBehaviour {
        /// <summary>
        /// Notification names posted through PostNotification so that listeners elsewhere can
        /// subscribe to bot data, score and table-info results from the web RPC handler.
        /// </summary>
        public const string BOT_DATA_RECEIVED = "PhotonManager:Bot_data_received";
        public const string SCORE_RECEIVED = "PhotonManager:ScoreReceived";
        public const string INFO_DATA_RECEIVED = "PhotonManager.InfoDataReceived";
        /// <summary>
        /// The single receiver of forwarded callbacks; every forwarding override checks it for
        /// null, so events arriving while nothing is attached are only logged or dropped.
        /// </summary>
        IPhotonCallbacks PhotonCallbacks;
        /// make connection to the database
        private string _conString = DatabaseSettings.ConnectionString;
        //amount select by player
        public string ammt = String.Empty;
        //room name
        public string strroomnm = String.Empty;

        #region singleton code
        /// <summary>
        /// Set by the first instance to run Awake; later instances see it already set and destroy
        /// their own game object, so one manager survives scene loads.
        /// </summary>
        public static PhotonManager Instance = null;
        private void Awake()
        {
            if (Instance == null)
            {
                Instance = this;
            }
            else if (Instance != this)
            {
                Destroy(this.gameObject);
            }
            // Keeps the surviving manager, and with it the Photon connection callbacks, alive
            // across scene changes.
            DontDestroyOnLoad(this.gameObject);
        }
        #endregion

        /// <summary>
        /// Sets (Attach) or clears (Detach) the receiver of the Photon callbacks.
        /// </summary>
        /// <param name="Callbacks"></param>
        public void Attach (IPhotonCallbacks Callbacks)
        {
            // Replaces any previously attached receiver; only one receiver gets callbacks at a
            // time.
            PhotonCallbacks = Callbacks;
        }
        public void Detach ()
        {
            PhotonCallbacks = null;
        }

        public bool Connect2Server ()
        { 
            // With automatic lobby joining off, connecting stops at the master server and
            // OnConnectedToMaster fires instead of OnJoinedLobby, leaving the caller to decide
            // what to join.
            PhotonNetwork.autoJoinLobby = false;
            // The string is PUN's game version, and players connecting with a different version
            // string are kept apart on the server. The return value only says whether the connect
            // attempt started; success arrives through OnConnectedToPhoton and
            // OnConnectedToMaster.
            return PhotonNetwork.ConnectUsingSettings("v2");
        }
        //method for CreateProfile API
        public void registerUser (Dictionary<string,string> profile)
        {
            // Sends the profile to the CreateProfile web RPC; its reply comes back asynchronously
            // through OnWebRpcResponse, in the branch that matches "CreateProfile".
            PhotonNetwork.WebRpc("CreateProfile",profile);
        }
        //method to check whether player is master or not
        public bool IsMaster()
        {
            return PhotonNetwork.isMasterClient;
        }
        //method to create and join private game

        public void CreateAndJoinGame(VariationType GameVariation,string LobbyName, string RoomName,String NewGameType)
        {
            String bootValue = string.Empty;
            /// getting user amount from server
            using SqlConnection myConnection = new SqlConnection(_conString);
            PlayerDataModel playerdata = PlayerConfig.GetPlayerData();
            string userId = playerdata.UserID;
            myConnection.Open();
            SqlCommand myCommand = new SqlCommand("SELECT * from Clienttable where UserId=@UserId",myConnection);
            // A null UserID is sent as an empty string, which matches no row and so leads to the
            // default boot value.
            myCommand.Parameters.AddWithValue("@UserId", userId ?? string.Empty);
            String selectedAmount = string.Empty;

            SqlDataReader myReader;
            myReader = myCommand.ExecuteReader();
            // If several rows match, the last row read decides the amount; if none match, the
            // amount stays empty.
            while (myReader.Read())
            {
                selectedAmount = myReader["amounts1"].ToString();
            }

            // Only four exact amount strings map to their own boot value. Any other text,
            // including an empty result or a differently formatted number such as "5,000", falls
            // to the "100" table.
            if (selectedAmount == "5000")
            {
                bootValue = "5000";
            }
            else if (selectedAmount == "50000")
            {
                bootValue = "50000";
            }
            else  if (selectedAmount == "500000") 
            {
                bootValue = "500000";
            }
            else if (selectedAmount == "2500000")
            {
                bootValue = "2500000";
            }
            else
            {
                bootValue = "100";
            }
            myConnection.Close();

            // Picks the first table whose type and boot amount both match. A matching table must
            // exist, because FirstOrDefault gives null otherwise and the BootAmount read below
            // would then throw.
            TableInfo table = PlayerConfig.GetVariationTables().ToList().Where(x => x.TableType == NewGameType && x.BootAmount == bootValue).FirstOrDefault();
            Debug.Log ("Creating Room With Table Info" .Colored(Colors.blue)+"\n"+ Pathfinding.Serialization.JsonFx.JsonWriter.Serialize(table));
            TypedLobby tl = new TypedLobby (LobbyName,LobbyType.SqlLobby);
            RoomOptions options = new RoomOptions();
            // Names the server-side plugin that runs this room's game logic; a room can only be
            // created if that plugin is deployed for the application.
            options.Plugins = new string[] { "LatestTeenPatti" };
            // When a player leaves, Photon removes that player's cached events and instantiations,
            // so late joiners never replay them.
            options.CleanupCacheOnLeave = true;
            options.MaxPlayers = 5;
            // Exposing C0 to the lobby is what lets JoinRandomGame match rooms with an SQL filter
            // on C0, since an SQL lobby can filter only on the C0 to C9 property names.
            options.CustomRoomPropertiesForLobby = new string[] {"C0"};
            Hashtable roomProps = new Hashtable();
            roomProps.Add("room_name", RoomName);
            roomProps.Add("game_name", "1");
            // The whole table definition travels with the room as JSON so that every joining
            // client and the plugin read the same stakes.
            roomProps.Add("TableInfo", JsonUtility.ToJson(table));

            // Here C0 holds the boot amount string, such as "5000"; the score-tier overloads below
            // store an integer tier in C0 instead, so rooms made by one pair are not matched by
            // the other pair's filters.
            roomProps.Add("C0", table.BootAmount);

            options.CustomRoomProperties = roomProps;
            // Joins the room if one with this name already exists, otherwise creates it with these
            // options; the outcome arrives through OnJoinedRoom or the failure callbacks.
            PhotonNetwork.JoinOrCreateRoom(RoomName,options,tl);
            // Remembers the requested room name for other code; it is set as soon as the request
            // is sent, before the join is confirmed.
            strroomnm = RoomName;
        }

        public bool JoinRandomGame(VariationType GameVariation, string LobbyName)
        {
            String bootValue = string.Empty;
            /// getting user amount from server
            using SqlConnection myConnection = new SqlConnection(_conString);
            PlayerDataModel playerdata = PlayerConfig.GetPlayerData();
            string userId = playerdata.UserID;
            myConnection.Open();
            SqlCommand myCommand = new SqlCommand("SELECT * from Clienttable where UserId=@UserId",myConnection);
            myCommand.Parameters.AddWithValue("@UserId", userId ?? string.Empty);

            SqlDataReader myReader;
            myReader = myCommand.ExecuteReader();
            // Cleared first so an amount from an earlier call can't carry over when the query
            // returns no rows; the value stays readable afterwards through the public field.
            ammt = String.Empty;
            while (myReader.Read())
            {
                ammt = myReader["amounts1"].ToString();
            }
            myConnection.Close();
            if (ammt == null)
            {
                bootValue = "100";
            }
            if (ammt == "5000")
            {
                bootValue = "5000";
            }
            else if (ammt == "50000")
            {
                bootValue = "50000";
            }
            else if (ammt == "500000")
            {
                bootValue = "500000";
            }
            else if (ammt == "2500000")
            {
                bootValue = "2500000";
            }
            else
            {
                bootValue = "100";
            }
            // Unlike the create path, this lookup ignores table type and takes the first table
            // with the matching boot amount from any variation.
            TableInfo table = PlayerConfig.GetVariationTables().ToList().Where(x => x.BootAmount == bootValue).FirstOrDefault();
            Debug.Log ("Creating Room With Table Info" .Colored(Colors.blue)+"\n"+ Pathfinding.Serialization.JsonFx.JsonWriter.Serialize(table));
            TypedLobby tl = new TypedLobby (LobbyName,LobbyType.SqlLobby);
            // The boot amount is quoted as text in the SQL filter, which matches the string value
            // stored in C0 by the VariationType CreateAndJoinGame; for "50000" the filter reads C0
            // = '50000'.
            String GameFilter = "C0 = '" + table.BootAmount + "'";
            Debug.Log("JoinRandomGame request for room  :: "+ System.DateTime.Now.ToString());
            // Null expected properties with a limit of 5 players, and FillRoom, which fills the
            // oldest open room first. The bool only says the request was sent; a miss comes back
            // through OnPhotonRandomJoinFailed.
            bool Flag = PhotonNetwork.JoinRandomRoom(null,5,MatchmakingMode.FillRoom,tl,GameFilter);
            Debug.Log("JoinRandomGame response for room  :: "+ System.DateTime.Now.ToString());
            return Flag;
        }

        #region CALLS FROM SERVER
        //create and join game
        public bool CreateAndJoinGame(string LobbyName,string RoomName)
        {
            Debug.Log ("enter in methode CreateAndJoinGame :: "+ System.DateTime.Now.ToString());
            TypedLobby tl = new TypedLobby (LobbyName,LobbyType.SqlLobby);
            RoomOptions options = new RoomOptions();
            options.Plugins = new string[] { "LatestTeenPatti" };
            options.MaxPlayers = 5;
            options.CustomRoomPropertiesForLobby = new string[] { "C0" };
            Hashtable roomProps = new Hashtable();
            roomProps.Add ("room_name", RoomName);
            roomProps.Add("game_name", "1");
            PlayerDataModel playerdata = PlayerConfig.GetPlayerData();
            // Convert.ToDecimal parses the stored score; a score that can't be converted throws
            // here before any request is sent.
            Decimal point = Convert.ToDecimal(playerdata.Score);
            // Tiers by score: up to 5,000,000 is 1 (zero and negatives included), up to 50,000,000
            // is 2, up to 500,000,000 is 3, up to 100,000,000,000 is 4, above that 5. For example,
            // 6,000,000 gives tier 2.
            if (point <= 5000000)
            {
                roomProps.Add("C0", 1);
            }
            else if (point > 5000000 && point <= 50000000)
            {
                roomProps.Add("C0", 2);
            }
            else if (point > 50000000 && point <= 500000000)
            {
                roomProps.Add("C0", 3);
            }
            else if (point > 500000000 && point <= 100000000000)
            {
                roomProps.Add("C0", 4);
            }
            else if (point > 100000000000)
            {
                roomProps.Add("C0", 5);
            }
            options.CustomRoomProperties = roomProps;
            Debug.Log("CreateAndJoinGame request for room  :: "+ System.DateTime.Now.ToString());
            // Returns whether the request went out; the room properties above, with C0 as an
            // integer tier, apply only if this call creates the room.
            bool Flag = PhotonNetwork.JoinOrCreateRoom(RoomName, options, tl);
            Debug.Log("CreateAndJoinGame response for room  :: "+ System.DateTime.Now.ToString());
            return Flag;
        }


        //JOIN RANDOM GAME
        public bool JoinRandomGame(string LobbyName)
        {
            Debug.Log ("enter in methode JoinRandomGame :: "+ System.DateTime.Now.ToString());
            TypedLobby tl = new TypedLobby (LobbyName,LobbyType.SqlLobby);
            PlayerDataModel playerdata = PlayerConfig.GetPlayerData();
            Decimal point = Convert.ToDecimal(playerdata.Score);
            // Starts at 1 so that a score of zero or below, which no branch covers, still searches
            // tier 1 rooms.
            int c0 = 1;
            if (point > 0 && point <= 5000000)
            {
                c0 = 1;
            }
            else if (point > 5000000 && point <= 50000000)
            {
                c0 = 2;
            }
            else if (point > 50000000 && point <= 500000000)
            {
                c0 = 3;
            }
            else if (point > 500000000 && point <= 100000000000)
            {
                c0 = 4;
            }
            else if (point > 100000000000)
            {
                c0 = 5;
            }
            // An unquoted numeric filter, matching the integer C0 written by the score-based
            // CreateAndJoinGame; a score of 600,000,000 gives "C0 = 4".
            string value = "C0 = " + c0;
            Debug.Log("JoinRandomGame request for room  :: "+ System.DateTime.Now.ToString());
            bool Flag = PhotonNetwork.JoinRandomRoom(null,5,MatchmakingMode.FillRoom,tl,value);
            Debug.Log("JoinRandomGame response for room  :: "+ System.DateTime.Now.ToString());
            return Flag;
        }

        public void WebRPC (string RPCName, Dictionary<string,string> data)
        {
            // A general pass-through for any named web RPC; every reply is routed by
            // OnWebRpcResponse using text inside the reply string.
            PhotonNetwork.WebRpc(RPCName,data);
        }
        public bool IsConnected ()
        {
            return PhotonNetwork.connected;
        }
        #endregion

        #region CALLBACKS OVERRIDE
        //call when player connecting to photon for first time
        public override void OnConnectedToPhoton ()
        {
            // Forwarded only when a receiver is attached; with none attached the event is silently
            // dropped.
            if (PhotonCallbacks != null)
                PhotonCallbacks.ServerConnected();
        }
        public override void OnConnectedToMaster ()
        {
            // Because automatic lobby joining is off, this is the point at which the client is
            // ready to create or join rooms, and the receiver is told so.
            VLog.d("OnConnectedToMaster");
            if (PhotonCallbacks != null)
                PhotonCallbacks.ConnectedToMaster();
        }
        public override void OnConnectionFail(DisconnectCause cause)
        {
            // Only logged; the receiver hears about the loss through OnDisconnectedFromPhoton,
            // which follows a connection failure.
            VLog.d(new string[] { nameof (PhotonManager), nameof (OnConnectionFail) });
        }

        public override void OnCreatedRoom ()
        {
            VLog.d(new string[] { nameof (PhotonManager),nameof (OnCreatedRoom) });
        }
        public override void OnJoinedRoom ()
        {

            VLog.d(new string[] {nameof (PhotonManager), nameof (OnJoinedRoom) });
            // The receiver hears of a join here whether this client created the room or joined an
            // existing one; OnCreatedRoom above only logs.
            if (PhotonCallbacks != null)
                PhotonCallbacks.RoomJoined();
        }

        public override void OnCustomAuthenticationFailed (string debugMessage)
        {
            VLog.d(new string[] { nameof (PhotonManager), nameof (OnCustomAuthenticationFailed) });
        }
        public override void OnCustomAuthenticationResponse (Dictionary<string,object> data)
        {
            VLog.d(new string[] { nameof (PhotonManager),nameof (OnCustomAuthenticationResponse) });
        }

        public override void OnDisconnectedFromPhoton ()
        {
            VLog.d(new string[] { nameof (PhotonManager),nameof (OnDisconnectedFromPhoton) });
            // Lets the receiver react to a lost or closed connection, for example by reconnecting
            // or returning to a menu.
            if (PhotonCallbacks != null)
                PhotonCallbacks.ServerDisconnected();
        }

        public override void OnJoinedLobby ()
        {
            VLog.d(new string[] { nameof (PhotonManager), nameof (OnJoinedLobby) });

        }
        public override void OnLeftLobby ()
        {
            VLog.d(new string[] { nameof (PhotonManager), nameof (OnLeftLobby) });
        }

        public override void OnLeftRoom ()
        {
            VLog.d(new string[] { nameof (PhotonManager), nameof (OnLeftRoom) });
        }
        public override void OnLobbyStatisticsUpdate ()
        {
            VLog.d(new string[] { nameof (PhotonManager), nameof (OnLobbyStatisticsUpdate) });
        }
        public override void OnPhotonCreateRoomFailed (object[] codeAndMsg)
        {
            VLog.d(new string[] { nameof (PhotonManager), nameof (OnPhotonCreateRoomFailed) });
        }
        public override void OnPhotonCustomRoomPropertiesChanged (ExitGames.Client.Photon.Hashtable propertiesThatChanged)
        {
            // Reads the room's full property set, while the receiver gets only the changed subset
            // passed in by Photon.
            Hashtable hasTable = PhotonNetwork.room.customProperties;
            foreach (string key in hasTable.Keys)
            {
                object value=  hasTable[key];
            }
            if (PhotonCallbacks != null)
                PhotonCallbacks.RoomPropertiesChanged(propertiesThatChanged);
        }

        public override void OnPhotonJoinRoomFailed (object[] codeAndMsg)
        {
            VLog.d(new string[] { nameof (PhotonManager),nameof (OnPhotonJoinRoomFailed) });
            // The failure is passed on only when a receiver is attached, and the room turn is read
            // right before it.
            if (PhotonCallbacks != null)
            {
                PhotonNetwork.room.GetTurn();
                PhotonCallbacks.RoomJoinFailed();
            }
        }
        public override void OnPhotonMaxCccuReached ()
        {
            VLog.d(new string[] { nameof (PhotonManager), nameof (OnPhotonMaxCccuReached) });
        }

        public override void OnPhotonPlayerConnected (PhotonPlayer newPlayer)
        {
            VLog.d(new string[] { nameof (PhotonManager),nameof (OnPhotonPlayerConnected) });
            if (PhotonCallbacks != null)
                PhotonCallbacks.PlayerConnected(newPlayer);
        }

        public override void OnPhotonPlayerDisconnected (PhotonPlayer otherPlayer)
        {
            VLog.d(new string[] { nameof (PhotonManager),nameof (OnPhotonPlayerDisconnected) });
            if (PhotonCallbacks != null)
                PhotonCallbacks.PlayerDisconnected(otherPlayer);
        }

        public override void OnPhotonPlayerPropertiesChanged (object[] playerAndUpdatedProps)
        {
            // Photon packs the player first and the changed properties second; the as casts give
            // null if either element has another type.
            PhotonPlayer player = playerAndUpdatedProps[0] as PhotonPlayer;
            Hashtable  props = playerAndUpdatedProps[1] as Hashtable;
            if (PhotonCallbacks != null)
                PhotonCallbacks.PlayerPropertiesChanged(player,props);
        }

        //method for JOIN RANDOM
        public override void OnPhotonRandomJoinFailed (object[] codeAndMsg)
        {
            VLog.d(new string[] { nameof (PhotonManager),nameof (OnPhotonRandomJoinFailed) });
            // Raised when no room matched the C0 filter and the other join criteria; the receiver
            // can respond, for example by creating a room.
            if (PhotonCallbacks != null)
                PhotonCallbacks.RandomRoomJoinFailed();
        }

        public override void OnUpdatedFriendList ()
        {
            VLog.d(new string[] {nameof (PhotonManager), nameof (OnUpdatedFriendList)});
        }
        #endregion
        #region NOT_USED_CODE
        public override void OnMasterClientSwitched (PhotonPlayer newMasterClient)
        {
            // Logged only; a change of master client is not forwarded, so IsMaster must be polled
            // to notice it.
            VLog.d(new string[] {nameof (PhotonManager), nameof (OnMasterClientSwitched)});
        }
        public override void OnOwnershipRequest (object[] viewAndPlayer)
        {

            VLog.d(new string[] {nameof (PhotonManager), nameof (OnOwnershipRequest)});
        }
        public override void OnPhotonInstantiate (PhotonMessageInfo info)
        {
            VLog.d(new string[] {nameof (PhotonManager), nameof (OnPhotonInstantiate)});
        }
        public override void OnReceivedRoomListUpdate ()
        {
            VLog.d(new string[] {nameof (PhotonManager), nameof (OnReceivedRoomListUpdate)});
        }
        #endregion

        // call web rpc 

        public override void OnWebRpcResponse (ExitGames.Client.Photon.OperationResponse response)
        {
            // The first response parameter must be the reply text; the cast throws if it is
            // missing or not a string.
            String result = (string)response.Parameters[0];
            // Branches are tried in order and the first substring match wins, so a reply that
            // contains an earlier keyword never reaches a later branch; most checks are
            // case-sensitive, while a few lowercase the reply first.
            if (result.Contains("CreateProfile"))
            {
                int Index = result.Length;
                // Drops the first and last characters, the wrapper around the JSON object; for a
                // reply of length 20 it keeps characters 1 through 18.
                result = result.Substring(1,Index - 2);
                UserPojo user = UserPojo.CreateFromJSON(result);
                // A player already logged in elsewhere gets an "Alreadylogin" notification, and no
                // login success is reported.
                if (user.AlreadyPlaying)
                {
                    this.PostNotification("Alreadylogin",user);
                    return;
                }
                PlayerDataModel model = new PlayerDataModel();
                // Builds the local player model from the parsed reply before handing it to the
                // receiver as a successful login.
                model.SaveFromUserResponse(user);
                if (PhotonCallbacks != null)
                    PhotonCallbacks.OnLoginApiSuccess(model);
            }

            else if (result.Contains("UpdatePoints"))
            {
                int Index = result.Length;
                result = result.Substring(1, Index - 2);
                // Parsed for its side effects only; the returned object is not used here.
                GetScorePojo.CreateFromJSON(result);
            }
            //getscorewithsessionkeyappversion
            else if (result.ToLower().Contains("getscorewithsessionkeyappversion"))
            {
                int Index = result.Length;
                result = result.Substring(1, Index - 2);
                GetScorePojo.CreateFromJSON(result);
            }
            else if (result.Contains("UpdateHammer"))
            {
                int Index = result.Length;
                // The reply is stripped, but nothing further is done with it in this branch.
                result = result.Substring(1, Index - 2);
            }
            else if (result.ToLower().Contains("StartGame".ToLower()))
            {
                VLog.d("Game Started api hit");
                int Index = result.Length;
                result = result.Substring(1, Index - 2);
                StartGamePojo startGame = StartGamePojo.CreateFromJSON(result);
                string gameid = startGame.GameId;
                // Writes the new game id into a copy of the room's current properties and sends
                // them all back, so the other properties are set again with their present values.
                Hashtable ht = PhotonNetwork.room.customProperties;
                if (ht.ContainsKey("game_id"))
                {
                    ht["game_id"] = gameid;
                }
                else
                {
                    ht.Add("game_id", gameid);
                }
                PhotonNetwork.room.SetCustomProperties(ht);
            }
            else if (result.Contains("GameChalnew".ToLower()))
            {
                int Index = result.Length;
                result = result.Substring(1, Index - 2);
                GetScorePojo score = GetScorePojo.CreateFromJSON(result);
                // Only the exact lowercase value "invalid" triggers the exit notification; an
                // empty or other value lets play go on.
                if (!string.IsNullOrEmpty(score.ValidChal) && score.ValidChal.Equals("invalid")) {
                    this.PostNotification("ExitToSeen");
                }
            }

            else if (result.Contains("GameHammer"))
            {
                int Index = result.Length;
                result = result.Substring(1, Index - 2);
                GetScorePojo.CreateFromJSON(result);
            }
            else if (result.Contains("gamewinnernew"))
            {
                int Index = result.Length;
                result = result.Substring(1, Index - 2);
                GetScorePojo.CreateFromJSON(result);
            }
            #region BotRPC
            else if (result.ToLower().Contains("GetBot".ToLower()))
            {
                int Index = result.Length;
                result = result.Substring(1, Index - 2);
                BotPojo bot = BotPojo.CreateFromJSON(result);
                PlayerDataModel botModel = new PlayerDataModel();
                botModel.CopyBotData(bot);
                // Listeners subscribed to BOT_DATA_RECEIVED get a player model filled from the bot
                // reply, ready to seat like a real player.
                this.PostNotification(BOT_DATA_RECEIVED, botModel);
            }
            #endregion
            else if (result.Contains("getplanlist"))
            {
                // Parsed as sent without stripping the outer characters, and sent to two listeners
                // that use the plan list.
                PlanPurchagePojo plans = PlanPurchagePojo.CreateFromJSON(result);
                this.PostNotification("GetBuyList",plans);
                this.PostNotification("IAPPlanList", plans);
            }
            else if (result.Contains("planpurchase"))
            {
                int Index = result.Length;
                result = result.Substring(1, Index - 2);
                GetScorePojo plans = GetScorePojo.CreateFromJSON(result);
                this.PostNotification("UpdateUserData", plans);
                this.PostNotification("UpdateUserData", plans);
                // Saving a fresh IAPDataPojo replaces any stored purchase data after the server
                // confirms the purchase.
                PlayerConfig.SaveIAPData(new IAPDataPojo());
            }
            else if (result.Contains("createtable"))
            {
                int Index = result.Length;
                result = result.Substring(1, Index - 2);
                CreatePrivateTable plans = CreatePrivateTable.CreateFromJSON(result);               
                this.PostNotification("PrivateTableData", plans);

            }
            else if (result.Contains("jointable"))
            {
                int Index = result.Length;
                result = result.Substring(1, Index - 2);
                CreatePrivateTable plans = CreatePrivateTable.CreateFromJSON(result);
                // Compares the Exists field as text, so only the exact string "true" counts as
                // found; any other value posts the invalid-code notification.
                if (plans.Exists.Equals("true"))
                {
                    this.PostNotification("PrivateTableData", plans);
                }
                else
                {
                    this.PostNotification("PrivateTablePopupScript.CodeInvalid");
                }
            }
            else if (result.Contains("redeemreferral"))
            {
                int Index = result.Length;
                result = result.Substring(1, Index - 2);
                RefrralCodeData plans = RefrralCodeData.CreateFromJSON(result);
                this.PostNotification("EnterCodeTableResponse", plans);
            }
            else if (result.Contains("notificationlist"))
            {
                // The reply is a bare JSON array, and Unity's JsonUtility cannot parse a top-level
                // array, so it is wrapped as the Items field of an object for JsonHelper.
                result = String.Concat("{\"Items\":", result, "}");
                InboxData[] inbox = JsonHelper.FromJson<InboxData>(result);
                this.PostNotification("GetNotificationList", inbox);
            }
            else if (result.Contains("readnotification"))
            {
                int Index = result.Length;
                result = result.Substring(1, Index - 2);
                 RefrralCodeData InboxResponse = RefrralCodeData.CreateFromJSON(result);
                this.PostNotification("ReciveInboxResponse", InboxResponse);
            }
            else if (result.Contains("invitedata"))
            {
                int Index = result.Length;
                result = result.Substring(1, Index - 2);
                InviteData InviteData = InviteData.CreateFromJSON(result);
                this.PostNotification("InviteData", InviteData);
            }
            else if (result.Contains("getbonustime"))
            {
                int Index = result.Length;
                result = result.Substring(1, Index - 2);
                BonusData GetBonusTime = BonusData.CreateFromJSON(result);
                this.PostNotification("GetBonusTime", GetBonusTime);
            }
            else if (result.Contains("redeembonus"))
            {
                int Index = result.Length;
                result = result.Substring(1, Index - 2);
                BonusData RedeemBonus = BonusData.CreateFromJSON(result);
                this.PostNotification("RedeemBonus", RedeemBonus);
            }
            else if (result.Contains("SignUpBenefit"))
            {
                int Index = result.Length;
                result = result.Substring(1, Index - 2);
                SignUpBenefit SignUpBenefit = SignUpBenefit.CreateFromJSON(result);
                this.PostNotification("SignUpBenefit", SignUpBenefit);
            }

            else if (result.Contains("GetChatMessage"))
            {
                result = String.Concat("{\"Items\":", result, "}");
                ChattingMessagemain main = ChattingMessagemain.CreateFromJSON(result);
                // Chat messages are stored through PlayerConfig instead of being posted, so
                // screens must read them from there.
                PlayerConfig.SaveMessageData(main);
            }
            else if (result.Contains("getGameTableRules"))
            {
                result = String.Concat("{\"Items\":", result, "}");
                TablePotInfo ptable = TablePotInfo.CreateFromJSON(result);
                // The table rules are stored first, so listeners on INFO_DATA_RECEIVED can read
                // the saved data as soon as they are notified.
                PlayerConfig.SaveTableData(ptable);              
                this.PostNotification(INFO_DATA_RECEIVED);
            }
            else if (result.Contains("updatedevicetoken"))
            {
                int Index = result.Length;
                result = result.Substring(1, Index - 2);
                // Parsed only; the reply is not passed on.
                UpdateDeviceToken.CreateFromJSON(result);
            }
                else if (result.Contains("RedeemOffer"))
            {
                int Index = result.Length;
                result = result.Substring(1, Index - 2);
               GiftPojo OfferData = GiftPojo.CreateFromJSON(result);
                // Both this branch and getstageplan post "OfferData", so a listener cannot tell
                // the two replies apart by notification name.
                this.PostNotification("OfferData", OfferData);
            }
            else if (result.Contains("getstageplan"))
            {
                int Index = result.Length;
                result = result.Substring(1, Index - 2);
                GiftPojo OfferData = GiftPojo.CreateFromJSON(result);
                this.PostNotification("OfferData", OfferData);
            }
            else if (result.Contains("GetAvatarImage"))
            {
                result = String.Concat("{\"Items\":", result, "}");
                AvtarData AvtarData = AvtarData.CreateFromJSON(result);
                this.PostNotification("GetAvtarList", AvtarData);
            }
            else if (result.Contains("updateprofilepic"))
            {
                int Index = result.Length;
                result = result.Substring(1, Index - 2);
                AvtarPojo AvtarPojo = AvtarPojo.CreateFromJSON(result);
                this.PostNotification("UpdateImageProfilePic", AvtarPojo);
            }
            else if (result.Contains("defaultuserdata"))
            {
                // Parsed without stripping, saved as common data, then announced under the
                // "SignUpBenefit" name with no payload.
                CommonUserDataPojo cu = CommonUserDataPojo.CreateFromJSON(result);
                PlayerConfig.SaveCommonData(cu);
                this.PostNotification("SignUpBenefit");
            }
            else if (result.Contains("getuserdatanew"))
            {
                CommonUserData cu = CommonUserData.CreateFromJSON(result);
                PlayerConfig.SaveCommonUserData(cu);
                // Listeners on SCORE_RECEIVED should read the refreshed data from PlayerConfig,
                // because the notification carries no payload.
                this.PostNotification(SCORE_RECEIVED);
            }
            else if (result.Contains("redeemvideobonus"))
            {
                int Index = result.Length;
                result = result.Substring(1, Index - 2);
                // A video bonus reply is posted under the same "RedeemBonus" name as the plain
                // bonus, so one listener handles both.
                BonusData RedeemBonus = BonusData.CreateFromJSON(result);
                this.PostNotification("RedeemBonus", RedeemBonus);
            }
        }
    }
}

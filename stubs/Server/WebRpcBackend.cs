// Stand-in for the game's WebRPC backend (the web service Photon hands WebRpc calls to): each call is answered from the database.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Microsoft.Data.Sqlite;
using Newtonsoft.Json;
using UnityEngine.Purchasing.Security;

namespace PhotonStandIn
{
    /// <summary>
    /// Answers in the shapes PhotonManager.OnWebRpcResponse parses: "[{...}]" (it strips the brackets), a bare
    /// object (getplanlist, defaultuserdata, getuserdatanew) or a list it wraps as {"Items": body}. Every answer
    /// carries "Method": its name, as the client tells the answers apart by the name in the body.
    /// </summary>
    public static class WebRpcBackend
    {
        public static void Install()
        {
            Server.WebRpcHandler = Handle;
        }

        public static string Handle(string name, object parameters)
        {
            using (var db = StandIn.Database.Open())
                return new Call(db, parameters).Answer(name);
        }

        class Call
        {
            static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
            const string DateFormat = "yyyy-MM-dd HH:mm:ss";
            readonly SqliteConnection db;
            readonly Dictionary<string, string> p = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            readonly string uid;

            public Call(SqliteConnection db, object parameters)
            {
                this.db = db;
                if (parameters is IDictionary d)
                    foreach (DictionaryEntry e in d)
                        p[Convert.ToString(e.Key, Inv)] = Convert.ToString(e.Value, Inv) ?? string.Empty;
                uid = Get("UserId");
            }

            string Get(string key) => p.TryGetValue(key, out var v) ? v : string.Empty;

            public string Answer(string name)
            {
                switch (name)
                {
                    case "CreateProfile": return CreateProfile();
                    case "defaultuserdata": return DefaultUserData();
                    case "getuserdatanew": return UserData();
                    case "GetScoreWithSessionKeyAppVersion": return One(name, Score(uid));
                    case "getplanlist": return PlanList();
                    case "planpurchase": return PlanPurchase();
                    case "createtable": return CreateTable();
                    case "jointable":
                        return One(name, new Dictionary<string, object> { ["TableCode"] = Get("TableCode"),
                            ["Exists"] = Value("SELECT COUNT(*) FROM tbl_PrivateTable WHERE TableCode=@p0", Get("TableCode")) == "0" ? "false" : "true" });
                    case "redeemreferral": return RedeemReferral();
                    case "notificationlist":
                        return Items(name, Rows("SELECT Id, Msg FROM tbl_Notification WHERE Id NOT IN (SELECT NotificationId FROM tbl_NotificationRead WHERE UserId=@p0) ORDER BY Id", uid));
                    case "readnotification": return ReadNotification();
                    case "invitedata": return One(name, Invite());
                    case "redeembonus": return RedeemBonus();
                    case "updateprofilepic":
                        Exec("UPDATE UserProfileTbl SET Pic=@p0 WHERE UserId=@p1", Get("Image"), uid);
                        return One(name, new Dictionary<string, object> { ["Image"] = Value("SELECT Pic FROM UserProfileTbl WHERE UserId=@p0", uid) });
                    case "getGameTableRules":
                        return Items(name, Rows("SELECT BootAmount AS BootAmt, MaxBlind, MaxChaal, MaxPot FROM tbl_TableGameBootOption WHERE (@p0='' OR TableType=@p0) AND (@p1='' OR BootAmount=@p1) ORDER BY Id", Get("TableType"), Get("BootAmount"))
                            .Select(r => { r["MaxPot"] = (int)Num((string)r["MaxPot"]); return r; }).ToList());
                    case "GetBot": return GetBot();
                    case "StartGame":
                        Exec("INSERT INTO tbl_Game (RoomName, GameType, BootAmount, StartedOn) VALUES (@p0, @p1, @p2, @p3)", Get("RoomName"), Get("GameType"), Num(Get("BootAmount")), Now);
                        return One(name, new Dictionary<string, object> { ["GameId"] = Value("SELECT last_insert_rowid()") });
                    case "UpdateHammer":
                        Exec("UPDATE tbl_UserDetail SET Hammer=@p0 WHERE UserId=@p1", Num(Get("Hammer")), uid);
                        return One(name, Score(uid));
                    case "UpdatePoints":
                        Exec("UPDATE UserProfileTbl SET Points=@p0 WHERE UserId=@p1", Num(Get("Points")), uid);
                        return One(name, Score(uid));
                    case "gamewinnernew":
                        // the pot goes to the winner (UserId) and the hand is recorded for the profile's wins and pots
                        Credit(uid, Get("PotValue"), "0");
                        Exec("INSERT INTO tbl_GameMaster (GameId, UserId, WinnerUserId, PotValue, GameType) VALUES (@p0, @p1, @p1, @p2, @p3)", Get("GameId"), uid, Num(Get("PotValue")), Get("GameType"));
                        return One(name, Score(uid));
                }
                throw new ArgumentException("No WebRPC named " + name);
            }

            #region profiles
            string CreateProfile()
            {
                // "Login": a returning guest (UserId) or a portal user (SqlId, the game's user id the portal keeps);
                // "LoginWebsite": a website user the game doesn't know yet (Email); anything else ("Register") is a new profile
                string type = Get("InsertType"), sqlId = Get("SqlId"), email = Get("Email"), id = string.Empty;
                if (type == "Login")
                    id = sqlId != string.Empty ? sqlId : uid;
                else if (type == "LoginWebsite")
                    id = Value("SELECT UserId FROM PortalUser WHERE Email=@p0", email) ?? string.Empty;
                bool known = id != string.Empty && Value("SELECT UserId FROM UserProfileTbl WHERE UserId=@p0", id) != null;
                if (!known)
                {
                    if (type != "Login" || sqlId == string.Empty)
                        id = Guid.NewGuid().ToString("N");
                    NewProfile(id, type == "Login" && sqlId == string.Empty, email);
                }
                var user = Profile(id);
                // a user seated in a live room of the game server is at a table
                user["AlreadyPlaying"] = known && Server.Rooms.Any(r => r.Actors.Any(a => !a.IsBot && a.Properties["profile"] is string profile
                    && (string)Newtonsoft.Json.Linq.JObject.Parse(profile)["UserID"] == id));
                if ((bool)user["AlreadyPlaying"])
                    user["LogoutMsg"] = Setting("LogoutMsg");
                return One("CreateProfile", user);
            }

            void NewProfile(string id, bool guest, string email)
            {
                string playerId = (100001 + Num(Value("SELECT COUNT(*) FROM tbl_UserDetail WHERE IsBot=0"))).ToString(Inv);
                Exec("INSERT INTO UserProfileTbl (UserId, PlayerId, Name, Pic, Points) VALUES (@p0, @p1, @p2, (SELECT Image FROM tbl_Avatar ORDER BY Id LIMIT 1), @p3)",
                    id, playerId, (guest ? "Guest" : "Player") + playerId, Num(Setting("SignupPoints")));
                Exec("INSERT INTO tbl_UserDetail (UserId, Hammer, Email, IsGuest, RefferCode, NextBonusOn) VALUES (@p0, @p1, @p2, @p3, @p4, @p5)",
                    id, Num(Setting("SignupHammer")), email == string.Empty ? null : email, guest ? 1 : 0, "TP" + playerId,
                    DateTime.Now.AddHours(Num(Setting("BonusHours"))).ToString(DateFormat, Inv));
                if (email != string.Empty)
                    Exec("UPDATE PortalUser SET UserId=@p0 WHERE Email=@p1 AND IFNULL(UserId, '')=''", id, email);
            }

            Dictionary<string, object> Profile(string id)
            {
                var user = Rows("SELECT u.UserId AS UserID, Name AS UserName, IFNULL(Email, '') AS UserEmail, Points, Hammer, Pic AS ProfilePicUrl, " +
                    "CASE IsGuest WHEN 1 THEN 'true' ELSE 'false' END AS IsGuest, PlayerId, RefferCode AS RefferalUrl " +
                    "FROM UserProfileTbl u JOIN tbl_UserDetail d ON d.UserId=u.UserId WHERE u.UserId=@p0", id)[0];
                user["RefferalUrl"] = Setting("RefferalUrl") + user["RefferalUrl"];
                user["TableCoin"] = Setting("TableCoin");
                user["CoinLength"] = Setting("CoinLength");
                return user;
            }

            Dictionary<string, object> Score(string id)
            {
                var score = Rows("SELECT u.PlayerId, Name, Points, Hammer FROM UserProfileTbl u JOIN tbl_UserDetail d ON d.UserId=u.UserId WHERE u.UserId=@p0", id)
                    .FirstOrDefault() ?? new Dictionary<string, object> { ["Points"] = "0", ["Hammer"] = "0" };
                score["TableCoin"] = Setting("TableCoin");
                score["CoinLength"] = Setting("CoinLength");
                return score;
            }

            string DefaultUserData()
            {
                var benefit = new Dictionary<string, object> { ["FacebookPoint"] = Setting("FacebookPoint"), ["MaxCoinLength"] = Setting("MaxCoinLength"), ["CurrentVersion"] = Setting("CurrentVersion") };
                // one rule a table type, in the boot options' order (the info popup reads them by index)
                var rules = Rows("SELECT BootAmount, MaxBlind, MaxChaal, MaxPot FROM tbl_TableGameBootOption WHERE Id IN (SELECT MIN(Id) FROM tbl_TableGameBootOption GROUP BY TableType) ORDER BY Id");
                return Json(new Dictionary<string, object> { ["Method"] = "defaultuserdata", ["signupbenefit"] = new[] { benefit }, ["tablerules"] = rules });
            }

            string UserData()
            {
                var score = Score(uid);
                var gift = RedeemGift();
                return Json(new Dictionary<string, object> { ["Method"] = "getuserdatanew", ["Score"] = new[] { score }, ["bonustime"] = new[] { Bonus("0", "0") },
                    ["invitedate"] = new[] { Invite() }, ["redeemoffer"] = (string)gift["OfferCoins"] == "0" ? new object[0] : new[] { gift },
                    ["AvatarImage"] = Rows("SELECT Image FROM tbl_Avatar ORDER BY Id") });
            }
            #endregion

            #region chips
            string PlanList()
            {
                var normal = Rows("SELECT PlanId, StoreKey, PlanPrice, TotalCoins, TotalHammer, Extra FROM tbl_Plan WHERE OsType='' OR OsType=@p0 ORDER BY CAST(PlanId AS INTEGER)", Get("OsType"));
                var vip = Rows("SELECT CoinLimit, ContactNo, MonthAmt, SixMonthAmt, YearAmt FROM tbl_VipPlan ORDER BY VipId").Select(r => new Dictionary<string, object> {
                    ["PlanDetail"] = new[] { "MonthAmt", "SixMonthAmt", "YearAmt" }.Select(k => new { Amt = r[k] }).ToArray(),
                    ["CoinLimit"] = r["CoinLimit"], ["ContactNo"] = r["ContactNo"] });
                return Json(new Dictionary<string, object> { ["Method"] = "getplanlist", ["NormalPlan"] = normal, ["VipPlan"] = vip });
            }

            string PlanPurchase()
            {
                // chips only for a plan the store sells and a receipt verified and not credited before; the client checks the receipt itself first
                string receipt = Get("Receipt");
                // the lobby's notice before a purchase carries no receipt: refused, with no answer
                if (receipt == string.Empty)
                    return null;
                var plan = Rows("SELECT PlanId, TotalCoins, TotalHammer FROM tbl_Plan WHERE PlanId=@p0", Get("PlanId")).FirstOrDefault();
                bool accepted = plan != null && Verified(receipt) && Value("SELECT COUNT(*) FROM tbl_Purchase WHERE Receipt=@p0", receipt) == "0";
                if (accepted)
                {
                    Exec("INSERT INTO tbl_Purchase (UserId, PlanId, Receipt, PurchasedOn) VALUES (@p0, @p1, @p2, @p3)", uid, plan["PlanId"], receipt, Now);
                    Credit(uid, (string)plan["TotalCoins"], (string)plan["TotalHammer"]);
                }
                var score = Score(uid);
                score["Status"] = accepted ? "Purchased" : "Refused";
                return One("planpurchase", score);
            }

            // the backend holds no store key, as the client's validator holds none: a receipt it cannot verify is refused
            static bool Verified(string receipt)
            {
                try { return new CrossPlatformValidator(new byte[0], new byte[0], null).Validate(receipt).Length > 0; }
                catch (IAPSecurityException) { return false; }
            }

            string CreateTable()
            {
                string code;
                do code = Server.Random.Next(100000, 1000000).ToString(Inv);
                while (Value("SELECT COUNT(*) FROM tbl_PrivateTable WHERE TableCode=@p0", code) != "0");
                Exec("INSERT INTO tbl_PrivateTable (TableCode, UserId, CreatedOn) VALUES (@p0, @p1, @p2)", code, uid, Now);
                return One("createtable", new Dictionary<string, object> { ["TableCode"] = code, ["Exists"] = "true" });
            }

            string RedeemReferral()
            {
                string owner = Value("SELECT UserId FROM tbl_UserDetail WHERE RefferCode=@p0 AND UserId<>@p1 AND IsBot=0", Get("RefferCode"), uid);
                string status = owner == null ? "Invalid Referral Code"
                    : Value("SELECT ReferredBy FROM tbl_UserDetail WHERE UserId=@p0", uid) != null ? "Already Redeemed" : "Redeemed";
                string coins = "0", hammer = "0";
                if (status == "Redeemed")
                {
                    Exec("UPDATE tbl_UserDetail SET ReferredBy=@p0 WHERE UserId=@p1", owner, uid);
                    Credit(uid, coins = Setting("InviteeCoins"), hammer = Setting("InviteeHammer"));
                    Credit(owner, Setting("InvitorCoins"), "0");
                }
                return One("redeemreferral", Offer(status, coins, hammer));
            }

            string ReadNotification()
            {
                var note = Rows("SELECT Id, OfferCoins, OfferHammer FROM tbl_Notification WHERE Id=@p0 AND Id NOT IN (SELECT NotificationId FROM tbl_NotificationRead WHERE UserId=@p1)", Get("NotificationId"), uid).FirstOrDefault();
                if (note == null)
                    return One("readnotification", Offer("Already Read", "0", "0"));
                Exec("INSERT INTO tbl_NotificationRead (NotificationId, UserId) VALUES (@p0, @p1)", note["Id"], uid);
                Credit(uid, (string)note["OfferCoins"], (string)note["OfferHammer"]);
                return One("readnotification", Offer("Read", (string)note["OfferCoins"], (string)note["OfferHammer"]));
            }

            Dictionary<string, object> Offer(string status, string coins, string hammer)
            {
                var s = Score(uid);
                return new Dictionary<string, object> { ["Status"] = status, ["OfferCoins"] = coins, ["OfferHammer"] = hammer, ["TotalCoins"] = s["Points"], ["TotalHammer"] = s["Hammer"] };
            }

            // a daily gift the player has not had today
            Dictionary<string, object> RedeemGift()
            {
                string today = DateTime.Now.ToString("yyyy-MM-dd", Inv);
                var gift = Rows("SELECT OfferId, OfferMessage, OfferCoins, OfferHammer FROM tbl_Offer " +
                    "WHERE OfferId NOT IN (SELECT OfferId FROM tbl_OfferRedeemed WHERE UserId=@p0 AND RedeemedOn=@p1) ORDER BY OfferId LIMIT 1", uid, today).FirstOrDefault();
                if (gift != null)
                {
                    Exec("INSERT INTO tbl_OfferRedeemed (OfferId, UserId, RedeemedOn) VALUES (@p0, @p1, @p2)", gift["OfferId"], uid, today);
                    Credit(uid, (string)gift["OfferCoins"], (string)gift["OfferHammer"]);
                }
                var o = Offer(null, gift == null ? "0" : (string)gift["OfferCoins"], gift == null ? "0" : (string)gift["OfferHammer"]);
                o.Remove("Status");
                o["OfferMessage"] = gift == null ? string.Empty : gift["OfferMessage"];
                return o;
            }

            Dictionary<string, object> Invite() => new Dictionary<string, object> {
                ["RefferCode"] = Value("SELECT RefferCode FROM tbl_UserDetail WHERE UserId=@p0", uid),
                ["InviteeCoins"] = Setting("InviteeCoins"), ["InviteeHammer"] = Setting("InviteeHammer"), ["InvitorCoins"] = Setting("InvitorCoins") };

            Dictionary<string, object> Bonus(string coins, string hammer)
            {
                var s = Score(uid);
                string next = Value("SELECT NextBonusOn FROM tbl_UserDetail WHERE UserId=@p0", uid) ?? Now;
                return new Dictionary<string, object> { ["CurrentDate"] = Now, ["UpComingRedeemOn"] = next, ["BonusCoins"] = coins, ["BonusHammer"] = hammer, ["TotalCoins"] = s["Points"], ["TotalHammer"] = s["Hammer"] };
            }

            string RedeemBonus()
            {
                // the timed bonus once its time has come; then the next one is due BonusHours later
                string next = Value("SELECT NextBonusOn FROM tbl_UserDetail WHERE UserId=@p0", uid);
                if (next != null && DateTime.ParseExact(next, DateFormat, Inv) > DateTime.Now)
                    return One("redeembonus", Bonus("0", "0"));
                Exec("UPDATE tbl_UserDetail SET NextBonusOn=@p0 WHERE UserId=@p1", DateTime.Now.AddHours(Num(Setting("BonusHours"))).ToString(DateFormat, Inv), uid);
                Credit(uid, Setting("BonusCoins"), Setting("BonusHammer"));
                return One("redeembonus", Bonus(Setting("BonusCoins"), Setting("BonusHammer")));
            }

            void Credit(string id, string coins, string hammer)
            {
                Exec("UPDATE UserProfileTbl SET Points=Points+@p0 WHERE UserId=@p1", Num(coins), id);
                Exec("UPDATE tbl_UserDetail SET Hammer=Hammer+@p0 WHERE UserId=@p1", Num(hammer), id);
            }
            #endregion

            string GetBot()
            {
                // the first bot not already seated (Exclude: the seated bots' ids, comma separated) that can cover the boot of the caller's table
                var seated = new HashSet<string>(Get("Exclude").Split(','));
                string table = Server.CurrentRoom?.Properties["TableInfo"] as string;
                long boot = table == null ? 0 : Num((string)Newtonsoft.Json.Linq.JObject.Parse(table)["BootAmount"]);
                var bot = Rows("SELECT u.UserId AS UserID, Name AS UserName, Points, Hammer, Pic AS ProfilePicUrl FROM UserProfileTbl u JOIN tbl_UserDetail d ON d.UserId=u.UserId WHERE IsBot=1 AND Points>=@p0 ORDER BY u.UserId", boot)
                    .FirstOrDefault(b => !seated.Contains((string)b["UserID"]));
                return One("GetBot", bot ?? new Dictionary<string, object>());
            }

            #region database and JSON
            static string Now => DateTime.Now.ToString(DateFormat, Inv);

            static long Num(string s) => decimal.TryParse(s, NumberStyles.Any, Inv, out var d) ? (long)d : 0;

            string Setting(string name) => Value("SELECT Value FROM tbl_WebSetting WHERE Name=@p0", name);

            SqliteCommand Command(string sql, object[] args)
            {
                var command = db.CreateCommand();
                command.CommandText = sql;
                for (int i = 0; i < args.Length; i++)
                    command.Parameters.AddWithValue("@p" + i, args[i] ?? DBNull.Value);
                return command;
            }

            int Exec(string sql, params object[] args)
            {
                using (var command = Command(sql, args))
                    return command.ExecuteNonQuery();
            }

            string Value(string sql, params object[] args)
            {
                using (var command = Command(sql, args))
                {
                    object v = command.ExecuteScalar();
                    return v == null || v is DBNull ? null : Convert.ToString(v, Inv);
                }
            }

            List<Dictionary<string, object>> Rows(string sql, params object[] args)
            {
                var rows = new List<Dictionary<string, object>>();
                using (var command = Command(sql, args))
                using (var reader = command.ExecuteReader())
                    while (reader.Read())
                    {
                        var row = new Dictionary<string, object>();
                        for (int i = 0; i < reader.FieldCount; i++)
                            row[reader.GetName(i)] = reader.IsDBNull(i) ? string.Empty : Convert.ToString(reader.GetValue(i), Inv);
                        rows.Add(row);
                    }
                return rows;
            }

            static string Json(object o) => JsonConvert.SerializeObject(o);

            // "[{...}]": the client strips the first and last characters
            static string One(string method, Dictionary<string, object> o)
            {
                o["Method"] = method;
                return "[" + Json(o) + "]";
            }

            // a list the client wraps as {"Items": body}: the name follows the list, so an empty list is still told apart
            static string Items(string method, object rows) => Json(rows) + ",\"Method\":" + Json(method);
            #endregion
        }
    }
}

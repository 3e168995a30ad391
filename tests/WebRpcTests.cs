using System.Collections.Generic;
using AssemblyCSharp;
using UnityEngine;
using Xunit;
using static JsonData.JsonUtils;

// The WebRPC backend through the client's own calls: GameController sends, PhotonManager.OnWebRpcResponse posts.
public class WebRpcTests
{
    readonly Dictionary<string, object> posted = new Dictionary<string, object>();

    void Observe(params string[] names)
    {
        foreach (string name in names)
            this.AddObserver((sender, args) => posted[name] = args, name);
    }

    T Await<T>(string name)
    {
        posted.Remove(name);
        Assert.True(Engine.RunUntil(() => posted.ContainsKey(name), 5), name + " was not posted");
        return (T)posted[name];
    }

    // a new guest signs in as the login scene's Guest button does; PlayerConfig then holds the profile
    static PlayerDataModel SignIn(string insertType = "Login")
    {
        PlayerConfig.Clear();
        Tour_game_handler.instance.InsertType = insertType;
        GameController.Instance.GuestLogin();
        Assert.True(Engine.RunUntil(() => !string.IsNullOrEmpty(PlayerConfig.GetPlayerData().UserID), 5));
        return PlayerConfig.GetPlayerData();
    }

    static void Start()
    {
        TestSupport.Start();
        Assert.True(Engine.RunUntil(() => GameController.Instance != null && PhotonNetwork.connectedAndReady, 5));
    }

    static string Value(string sql, string arg)
    {
        using (var db = StandIn.Database.Open())
        using (var command = db.CreateCommand())
        {
            command.CommandText = sql;
            command.Parameters.AddWithValue("@a", arg);
            return System.Convert.ToString(command.ExecuteScalar(), System.Globalization.CultureInfo.InvariantCulture);
        }
    }

    [Fact]
    public void GuestProfileIsSavedAndFoundAgain()
    {
        Start();
        PlayerDataModel guest = SignIn();
        Assert.Equal(Value("SELECT Name FROM UserProfileTbl WHERE UserId=@a", guest.UserID), guest.UserName);
        Assert.Equal("10000", guest.Score);
        Assert.Equal("true", guest.IsGuest);

        // the same guest signing in again gets the same profile back
        Tour_game_handler.instance.InsertType = "Login";
        GameController.Instance.GuestLogin();
        Engine.Run(1);
        Assert.Equal(guest.UserID, PlayerConfig.GetPlayerData().UserID);
        Assert.Equal("1", Value("SELECT COUNT(*) FROM tbl_UserDetail WHERE IsBot=@a", "0"));
    }

    [Fact]
    public void PlayerAtATableIsToldSo()
    {
        Start();
        PlayerDataModel player = SignIn("Register");
        Value("INSERT INTO Clienttable (UserId, amounts1) VALUES (@a, '100')", player.UserID);
        PlayerConfig.Clear();
        Observe(LoginSceneScript.Alreadylogin);
        Tour_game_handler.instance.InsertType = "Login";
        GameController.Instance.Login_User(player.UserID, string.Empty);
        UserPojo user = Await<UserPojo>(LoginSceneScript.Alreadylogin);
        Assert.True(user.AlreadyPlaying);
        Assert.Equal(Value("SELECT Value FROM tbl_WebSetting WHERE Name=@a", "LogoutMsg"), user.LogoutMsg);
        Assert.True(string.IsNullOrEmpty(PlayerConfig.GetPlayerData().UserID));
    }

    [Fact]
    public void PlanListPostsThePlatformsPlans()
    {
        Start();
        SignIn();
        Value("INSERT INTO tbl_Plan (PlanId, OsType, StoreKey, PlanPrice, TotalCoins, TotalHammer, Extra) VALUES (@a, 'iOs', 'ios.only', '5', 1000, 0, '0')", "9");
        Observe("GetBuyList", "IAPPlanList");
        GameController.Instance.GetBuyPlane("Android", "1.0");
        PlanPurchagePojo plans = Await<PlanPurchagePojo>("GetBuyList");
        Assert.Same(plans, posted["IAPPlanList"]);
        Assert.Equal(new[] { "com.demo.teenpatti.chips1", "com.demo.teenpatti.chips2", "com.demo.teenpatti.chips3" }, System.Array.ConvertAll(plans.NormalPlan, p => p.StoreKey));
        Assert.Equal("300000", plans.NormalPlan[1].TotalCoins);
        Assert.Equal(3, plans.VipPlan.Length);
        Assert.Equal("2500", plans.VipPlan[0].PlanDetail[1].Amt);
    }

    [Fact]
    public void PurchaseCreditsOnlyANewReceipt()
    {
        Start();
        SignIn();
        Observe(ChooseGameSceneScript.UpdateUserData);
        GameController.Instance.SendBuyPlane("2", string.Empty);
        Engine.Run(1);
        Assert.False(posted.ContainsKey(ChooseGameSceneScript.UpdateUserData));
        Assert.Equal("10000", PlayerConfig.GetPlayerData().Score);
        GameController.Instance.SendBuyPlane("2", "store-receipt-1");
        Assert.Equal("310000", Await<GetScorePojo>(ChooseGameSceneScript.UpdateUserData).Points);
        GameController.Instance.SendBuyPlane("2", "store-receipt-1");
        Assert.Equal("310000", Await<GetScorePojo>(ChooseGameSceneScript.UpdateUserData).Points);
    }

    [Fact]
    public void ReferralCodeRedeemsOnce()
    {
        Start();
        PlayerDataModel friend = SignIn();
        string code = Value("SELECT RefferCode FROM tbl_UserDetail WHERE UserId=@a", friend.UserID);
        SignIn();
        Observe(ChooseGameSceneScript.EnterCodeTableResponse);
        GameController.Instance.SendReferalCode("NOCODE");
        Assert.Equal("Invalid Referral Code", Await<RefrralCodeData>(ChooseGameSceneScript.EnterCodeTableResponse).Status);
        GameController.Instance.SendReferalCode(code);
        RefrralCodeData redeemed = Await<RefrralCodeData>(ChooseGameSceneScript.EnterCodeTableResponse);
        Assert.Equal("Redeemed", redeemed.Status);
        Assert.Equal("15000", redeemed.TotalCoins);
        Assert.Equal("20000", Value("SELECT Points FROM UserProfileTbl WHERE UserId=@a", friend.UserID));
        GameController.Instance.SendReferalCode(code);
        Assert.Equal("Already Redeemed", Await<RefrralCodeData>(ChooseGameSceneScript.EnterCodeTableResponse).Status);
    }

    [Fact]
    public void PrivateTableCodeJoinsOnlyWhenItExists()
    {
        Start();
        PlayerDataModel player = SignIn();
        Observe(ChooseGameSceneScript.PrivateTableData, PrivateTablePopupScript.PRIVATE_TABLE_CODE_INVALID);
        GameController.Instance.CreatePrivateTable();
        Assert.Equal("true", Await<CreatePrivateTable>(ChooseGameSceneScript.PrivateTableData).Exists);
        string code = Value("SELECT TableCode FROM tbl_PrivateTable WHERE UserId=@a", player.UserID);
        GameController.Instance.JoinPrivateTable(code);
        Assert.Equal("true", Await<CreatePrivateTable>(ChooseGameSceneScript.PrivateTableData).Exists);
        GameController.Instance.JoinPrivateTable("1" + code);
        Await<object>(PrivateTablePopupScript.PRIVATE_TABLE_CODE_INVALID);
    }
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AssemblyCSharp;
using ExitGames.Client.Photon;
using UnityEngine;
using Xunit;
using static JsonData.JsonUtils;

public class DataTests
{
	static void FreshData()
	{
		StandIn.Settings.DataFolder = Path.Combine(Path.GetTempPath(), "teenpatti-data-" + Guid.NewGuid().ToString("N"));
	}

	[Fact]
	public void TeenPattiGameSurvivesSerializeAndCountsEachPlayersBlindTurns()
	{
		var game = new TeenPattiGame { BootAmount = 100, MaxBlind = 2, MaxChaal = 12800, MaxPot = 150000 };
		game.SetChipsOnTable(450.5m);
		foreach (int seat in new[] { 0, 1, 0, 1 })
			game.SetPlayerTurnPosition(seat);

		var copy = new TeenPattiGame();
		copy.DeSerialize(game.Serialize());

		Assert.Equal(100, copy.BootAmount);
		Assert.Equal(12800m, copy.MaxChaal);
		Assert.Equal(150000m, copy.MaxPot);
		Assert.Equal(450.5m, copy.GetChipsOnTable());
		Assert.Equal(1, copy.GetPlayerTurnPosition());
		Assert.Equal(0, copy.GetLastPlayerTurnPosition());
		Assert.False(copy.MaxBlindLimitCrossed());
		copy.SetPlayerTurnPosition(0);
		Assert.True(copy.MaxBlindLimitCrossed());
	}

	[Fact]
	public void CardsTravelAsTypeCommaNumberJoinedByUnderscores()
	{
		var cards = new[] { new Card(0, 14), new Card(3, 2), new Card(2, 11) };
		string text = GameUtils.getFormattedStringFromCardArray(cards);
		Assert.Equal("0,14_3,2_2,11", text);
		Assert.Equal(text, GameUtils.getFormattedStringFromCardArray(GameUtils.getCardArrayFromString(text)));
		Assert.Equal(text, GameUtils.getFormattedStringFromCardArray(GameUtils.getCardPairFromString(text)));

		string[] dealt = GameUtils.getFormattedStringFromCardArray(GameUtils.shuffleCards(5)).Split('_');
		Assert.Equal(15, dealt.Distinct().Count());
	}

	[Theory]
	[InlineData("999", "999")]
	[InlineData("1000", "1K")]
	[InlineData("99999", "99.99K")]
	[InlineData("100000", "1L")]
	[InlineData("25000000", "2.5Cr")]
	public void CoinsInWordsSwitchUnitAtThousandLakhAndCrore(string coins, string words)
	{
		Assert.Equal(words, CommonUtils.getCoinsInWord(decimal.Parse(coins)));
	}

	[Fact]
	public void PostReachesObserversByNameWhileHandlersAddAndRemoveObservers()
	{
		var calls = new List<string>();
		Action<object, object> second = (s, a) => calls.Add("second");
		Action<object, object> late = (s, a) => calls.Add("late");
		Action<object, object> other = (s, a) => calls.Add("other");
		Action<object, object> first = (s, a) =>
		{
			calls.Add("first:" + a);
			this.RemoveObserver(second, "DataTests.N");
			this.AddObserver(late, "DataTests.N");
		};
		this.AddObserver(first, "DataTests.N");
		this.AddObserver(first, "DataTests.N");
		this.AddObserver(second, "DataTests.N");
		this.AddObserver(other, "DataTests.Other");
		try
		{
			new object().PostNotification("DataTests.N", 7);
			Assert.Equal(new[] { "first:7" }, calls);
			calls.Clear();
			new object().PostNotification("DataTests.N");
			Assert.Equal(new[] { "first:", "late" }, calls);
		}
		finally
		{
			this.RemoveObserver(first, "DataTests.N");
			this.RemoveObserver(late, "DataTests.N");
			this.RemoveObserver(other, "DataTests.Other");
		}
	}

	[Fact]
	public void PlayerConfigKeepsThePlayerUntilSignOutAndTheSettingsAfterIt()
	{
		FreshData();
		Assert.Null(PlayerConfig.GetPlayerData().UserID);
		Assert.True(GameUtils.isSoundEnabled());

		var model = new PlayerDataModel();
		model.SaveFromUserResponse(UserPojo.CreateFromJSON("{\"UserID\":\"u1\",\"UserName\":\"Asha\",\"Points\":\"5000\",\"Hammer\":\"3\",\"IsGuest\":\"true\"}"));
		PlayerConfig.SavePlayerData(model);
		PlayerConfig.SaveSoundData(0);
		PlayerConfig.SaveIAPData(new IAPDataPojo { PlanId = "p2", ReceptDetail = "receipt" });

		Assert.Equal("Asha", GamePrefs.getUserName());
		Assert.Equal("5000", PlayerConfig.GetPlayerData().Score);
		Assert.True(GameUtils.isGuestUser());
		Assert.False(GameUtils.isSoundEnabled());

		PlayerConfig.Clear();
		Assert.Null(PlayerConfig.GetPlayerData().UserID);
		Assert.Equal(0, PlayerConfig.GetSoundata());
		Assert.Equal("p2", PlayerConfig.GetIAPData().PlanId);
	}

	[Fact]
	public void VariationTablesAnswerPhotonManagersLookups()
	{
		List<TableInfo> tables = PlayerConfig.GetVariationTables().ToList();
		TableInfo random = tables.Where(x => x.BootAmount == "100").FirstOrDefault();
		Assert.Equal("NORMAL_TABLE", random.TableType);
		Assert.Equal(new[] { "4", "12800", "150000" }, new[] { random.MaxBlind, random.MaxChaal, random.MaxPot });

		TableInfo open = tables.Where(x => x.TableType == "OPEN_TABLE" && x.BootAmount == "2500000").FirstOrDefault();
		TableInfo roomProperty = JsonUtility.FromJson<TableInfo>(JsonUtility.ToJson(open));
		Assert.Equal(new[] { "2500000", "-1", "-1" }, new[] { roomProperty.BootAmount, roomProperty.MaxChaal, roomProperty.MaxPot });
	}

	[Fact]
	public void WebRpcAnswersReachPlayerConfigAndTheObservers()
	{
		FreshData();
		Engine.Reset();
		PhotonManager manager = new GameObject("PhotonManager").AddComponent<PhotonManager>();
		var posted = new Dictionary<string, object>();
		Action<object, object> inbox = (s, a) => posted["inbox"] = a;
		Action<object, object> score = (s, a) => posted["score"] = a;
		Action<object, object> bot = (s, a) => posted["bot"] = a;
		this.AddObserver(inbox, "GetNotificationList");
		this.AddObserver(score, PhotonManager.SCORE_RECEIVED);
		this.AddObserver(bot, PhotonManager.BOT_DATA_RECEIVED);
		try
		{
			manager.OnWebRpcResponse(Answer("[{\"Rpc\":\"notificationlist\",\"Id\":\"4\",\"Msg\":\"Welcome\"}]"));
			manager.OnWebRpcResponse(Answer("{\"Rpc\":\"getuserdatanew\",\"Score\":[{\"Points\":\"900\",\"Name\":\"Asha\"}]}"));
			manager.OnWebRpcResponse(Answer("[{\"Rpc\":\"GetBot\",\"UserID\":\"bot7\",\"UserName\":\"Ravi\",\"Points\":\"20000\"}]"));
			manager.OnWebRpcResponse(Answer("[{\"Rpc\":\"getGameTableRules\",\"BootAmt\":\"100\",\"MaxBlind\":\"4\",\"MaxChaal\":\"12800\",\"MaxPot\":-1}]"));

			InboxData message = ((InboxData[])posted["inbox"]).Single();
			Assert.Equal("4", message.Id);
			Assert.Equal("Welcome", message.Msg);
			Assert.True(posted.ContainsKey("score"));
			Assert.Equal("900", PlayerConfig.GetCommonUserData().Score[0].Points);
			PlayerDataModel botModel = (PlayerDataModel)posted["bot"];
			Assert.Equal(new[] { "bot7", "Ravi", "20000" }, new[] { botModel.UserID, botModel.UserName, botModel.Score });
			TableRules rules = PlayerConfig.getTableRules();
			Assert.Equal("12800", rules.MaxChaal);
			Assert.Equal(-1, rules.MaxPot);
		}
		finally
		{
			this.RemoveObserver(inbox, "GetNotificationList");
			this.RemoveObserver(score, PhotonManager.SCORE_RECEIVED);
			this.RemoveObserver(bot, PhotonManager.BOT_DATA_RECEIVED);
		}
	}

	static OperationResponse Answer(string body)
	{
		var response = new OperationResponse();
		response.Parameters[0] = body;
		return response;
	}
}

using System;
using System.Collections.Generic;
using UnityEngine;
using static JsonData.JsonUtils;

namespace AssemblyCSharp
{
	/// <summary>
	/// What the client keeps between runs, saved through PlayerPrefs (objects as JSON): the player's profile,
	/// the server's common data, a purchase waiting for its check, the table rules, the settings.
	/// </summary>
	public static class PlayerConfig
	{
		const string PLAYER_DATA = "PlayerData";
		const string COMMON_DATA = "CommonData";
		const string COMMON_USER_DATA = "CommonUserData";
		const string IAP_DATA = "IAPData";
		const string MESSAGE_DATA = "MessageData";
		const string TABLE_DATA = "TableData";
		const string LIMIT_TIME = "LimitTime";
		const string SOUND = "Sound";
		const string VIBRATION = "Vibration";
		const string BOT_AVAILABILITY = "BotAvailability";

		/// <summary>The boots a table can have (Clienttable.amounts1 picks one) and the table types (GameType names).</summary>
		static readonly string[] Boots = { "100", "5000", "50000", "500000", "2500000" };

		static void Save(string Key, object Value)
		{
			PlayerPrefs.SetString(Key, JsonUtility.ToJson(Value));
			PlayerPrefs.Save();
		}

		// a saved object, or a blank one when nothing was saved
		static T Load<T>(string Key) where T : new()
		{
			string Json = PlayerPrefs.GetString(Key, string.Empty);
			return string.IsNullOrEmpty(Json) ? new T() : JsonUtility.FromJson<T>(Json);
		}

		public static PlayerDataModel GetPlayerData() { return Load<PlayerDataModel>(PLAYER_DATA); }
		public static void SavePlayerData(PlayerDataModel Data) { Save(PLAYER_DATA, Data); }

		public static CommonUserDataPojo GetCommonData() { return Load<CommonUserDataPojo>(COMMON_DATA); }
		public static void SaveCommonData(CommonUserDataPojo Data) { Save(COMMON_DATA, Data); }

		public static CommonUserData GetCommonUserData() { return Load<CommonUserData>(COMMON_USER_DATA); }
		public static void SaveCommonUserData(CommonUserData Data) { Save(COMMON_USER_DATA, Data); }

		public static IAPDataPojo GetIAPData() { return Load<IAPDataPojo>(IAP_DATA); }
		public static void SaveIAPData(IAPDataPojo Data) { Save(IAP_DATA, Data); }

		public static void SaveMessageData(ChattingMessagemain Data) { Save(MESSAGE_DATA, Data); }

		public static void SaveTableData(TablePotInfo Data) { Save(TABLE_DATA, Data); }

		/// <summary>The rules of the table last asked for (the first of the saved getGameTableRules answer), or null.</summary>
		public static TableRules getTableRules()
		{
			TablePotInfo Info = Load<TablePotInfo>(TABLE_DATA);
			if (Info.Items == null || Info.Items.Length == 0)
				return null;
			PotInfo Rules = Info.Items[0];
			return new TableRules { BootAmt = Rules.BootAmt, MaxBlind = Rules.MaxBlind, MaxChaal = Rules.MaxChaal, MaxPot = Rules.MaxPot };
		}

		public static string GetLimitTime() { return PlayerPrefs.GetString(LIMIT_TIME, string.Empty); }
		public static void SaveLimitTime(string Time) { PlayerPrefs.SetString(LIMIT_TIME, Time); PlayerPrefs.Save(); }

		/// <summary>1 on (the default), 0 off.</summary>
		public static int GetSoundata() { return PlayerPrefs.GetInt(SOUND, 1); }
		public static void SaveSoundData(int Value) { PlayerPrefs.SetInt(SOUND, Value); PlayerPrefs.Save(); }

		public static int GetVibrationData() { return PlayerPrefs.GetInt(VIBRATION, 1); }
		public static void SaveVibrationData(int Value) { PlayerPrefs.SetInt(VIBRATION, Value); PlayerPrefs.Save(); }

		/// <summary>1 when the lobby must say that no bot was available, 0 otherwise.</summary>
		public static int GetBotAvailabilioty() { return PlayerPrefs.GetInt(BOT_AVAILABILITY, 0); }
		public static void SaveBotAvailabilioty(int Value) { PlayerPrefs.SetInt(BOT_AVAILABILITY, Value); PlayerPrefs.Save(); }

		/// <summary>Sign-out: forgets the player and the server's data; the settings and a purchase waiting for its check stay.</summary>
		public static void Clear()
		{
			foreach (string Key in new[] { PLAYER_DATA, COMMON_DATA, COMMON_USER_DATA, MESSAGE_DATA, TABLE_DATA, LIMIT_TIME })
				PlayerPrefs.DeleteKey(Key);
			PlayerPrefs.Save();
		}

		/// <summary>
		/// Every table: each type with each boot. Blind turns are at most 4; chaal 128 boots and pot 1500 boots,
		/// except the open table, which has no chaal or pot limit (-1).
		/// </summary>
		public static TableInfo[] GetVariationTables()
		{
			List<TableInfo> Tables = new List<TableInfo>();
			foreach (GameType Type in Enum.GetValues(typeof(GameType)))
			{
				if (Type == GameType.NONE)
					continue;
				bool NoLimit = Type == GameType.OPEN_TABLE;
				foreach (string Boot in Boots)
				{
					long BootValue = long.Parse(Boot);
					Tables.Add(new TableInfo {
						TableType = Type.ToString(), BootAmount = Boot, MaxBlind = "4",
						MaxChaal = NoLimit ? "-1" : (BootValue * 128).ToString(),
						MaxPot = NoLimit ? "-1" : (BootValue * 1500).ToString() });
				}
			}
			return Tables.ToArray();
		}
	}
}

using System;
using UnityEngine;
using static JsonData.JsonUtils;

namespace AssemblyCSharp
{
	/// <summary>
	/// The signed-in player's profile as the client keeps it (PlayerConfig saves it as JSON);
	/// also a bot's or another player's profile at the table.
	/// </summary>
	[Serializable]
	public class PlayerDataModel
	{
		public string UserID;
		public string UserName;
		public string UserEmail;
		public string Score;
		public string Hammer;
		public string ProfilePicUrl;
		public string IsGuest;
		public string PlayerId;
		public string TableCoin;
		public string CoinLength;
		public string RefferalUrl;
		public string Difference;

		public void SaveFromUserResponse(UserPojo User)
		{
			CopyFrom(User, User.Points);
		}

		public void CopyBotData(BotPojo Bot)
		{
			CopyFrom(Bot, Bot.Points);
			IsGuest = "false";
		}

		// the answer's fields of the same names, and its Points as the Score
		void CopyFrom(object Answer, string Points)
		{
			JsonUtility.FromJsonOverwrite(JsonUtility.ToJson(Answer), this);
			Score = Points;
		}
	}
}

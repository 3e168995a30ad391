using System;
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
			UserID = User.UserID;
			UserName = User.UserName;
			UserEmail = User.UserEmail;
			Score = User.Points;
			Hammer = User.Hammer;
			ProfilePicUrl = User.ProfilePicUrl;
			IsGuest = User.IsGuest;
			PlayerId = User.PlayerId;
			TableCoin = User.TableCoin;
			CoinLength = User.CoinLength;
			RefferalUrl = User.RefferalUrl;
		}

		public void CopyBotData(BotPojo Bot)
		{
			UserID = Bot.UserID;
			UserName = Bot.UserName;
			Score = Bot.Points;
			Hammer = Bot.Hammer;
			ProfilePicUrl = Bot.ProfilePicUrl;
			IsGuest = "false";
		}
	}
}

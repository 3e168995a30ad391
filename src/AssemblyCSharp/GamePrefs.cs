namespace AssemblyCSharp
{
	/// <summary>The saved player's values and settings as strings, read from PlayerConfig.</summary>
	public static class GamePrefs
	{
		public static string getUserId() { return PlayerConfig.GetPlayerData().UserID ?? string.Empty; }
		public static string getUserName() { return PlayerConfig.GetPlayerData().UserName ?? string.Empty; }
		public static string getScore() { return PlayerConfig.GetPlayerData().Score ?? string.Empty; }
		public static string getUserProfilePicUrl() { return PlayerConfig.GetPlayerData().ProfilePicUrl ?? string.Empty; }
		public static string getIsGuest() { return PlayerConfig.GetPlayerData().IsGuest ?? "false"; }
		public static string getIsSound() { return (PlayerConfig.GetSoundata() == 1).ToString(); }
		public static string getIsVibrate() { return (PlayerConfig.GetVibrationData() == 1).ToString(); }
	}
}

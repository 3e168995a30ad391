/*
 * Reads the saved player profile and the sound and vibration settings as strings; each call loads
 * PlayerConfig afresh, so nothing is cached here.
 */
namespace AssemblyCSharp
{
	/// <summary>The saved player's values and settings as strings, read from PlayerConfig.</summary>
	public static class GamePrefs
	{
		public static string getUserId() { return PlayerConfig.GetPlayerData().UserID; }
		public static string getUserName() { return PlayerConfig.GetPlayerData().UserName; }
		public static string getScore() { return PlayerConfig.GetPlayerData().Score; }
		public static string getUserProfilePicUrl() { return PlayerConfig.GetPlayerData().ProfilePicUrl; }
		public static string getIsGuest() { return PlayerConfig.GetPlayerData().IsGuest; }
		/// <summary>
		/// A setting becomes "True" only when its saved int is exactly 1, otherwise "False".
		/// </summary>
		public static string getIsSound() { return (PlayerConfig.GetSoundata() == 1).ToString(); }
		public static string getIsVibrate() { return (PlayerConfig.GetVibrationData() == 1).ToString(); }
	}
}

/// <summary>
/// The game database's connection string. The database account is no part of the client: the setting
/// TEENPATTI_DB_LOGIN ("user id=...;password=...") supplies it where the server asks for one.
/// </summary>
public static class DatabaseSettings
{
	public static readonly string ConnectionString = "Data Source =203.0.113.10;Initial Catalog=GameTeenPatti;" + System.Environment.GetEnvironmentVariable("TEENPATTI_DB_LOGIN");
}

using System;

namespace AssemblyCSharp
{
	/// <summary>
	/// One table: its type (a GameType name) and boot, with its limits (-1: no limit), as the room's
	/// "TableInfo" property carries it. Strings, since JsonUtility has no decimal.
	/// </summary>
	[Serializable]
	public class TableInfo
	{
		public string TableType;
		public string BootAmount;
		public string MaxBlind;
		public string MaxChaal;
		public string MaxPot;
	}
}

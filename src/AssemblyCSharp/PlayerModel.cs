using System;

namespace AssemblyCSharp
{
	/// <summary>A seat's entry in PlayerStructure.</summary>
	[Serializable]
	public class PlayerModel
	{
	}
}

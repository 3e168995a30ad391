namespace AssemblyCSharp
{
	/// <summary>
	/// How a seat plays its turn: without looking at its cards (Blind) or having seen them (Chaal).
	/// PlayerController.ChaalType holds it as an int.
	/// </summary>
	public enum ChaalType
	{
		Blind = 0,
		Chaal = 1
	}
}

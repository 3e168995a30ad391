namespace AssemblyCSharp
{
	/// <summary>
	/// Local seat positions: the local player always sits at local position 0.
	/// </summary>
	public enum PlayerReference
	{
		Me = 0
	}
}

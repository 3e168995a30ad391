namespace AssemblyCSharp
{
	public static class Delegates
	{
		/// <summary>
		/// Called when a played action's animation on the table is over.
		/// </summary>
		public delegate void ActionFinish();
	}
}

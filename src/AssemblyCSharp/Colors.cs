namespace AssemblyCSharp
{
	/// <summary>Unity rich-text colour names used by the log lines.</summary>
	public enum Colors
	{
		blue,
		cyan
	}

	public static class ColorsExtensions
	{
		public static string Colored(this string Text, Colors Color)
		{
			return "<color=" + Color + ">" + Text + "</color>";
		}
	}
}

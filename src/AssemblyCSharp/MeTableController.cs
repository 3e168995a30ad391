namespace AssemblyCSharp
{
	/// <summary>
	/// The local player's table buttons as MyTurn observes them: the same notifications that
	/// TableController posts when its buttons are clicked.
	/// </summary>
	public static class MeTableController
	{
		public const string CHAAL_CLICK = TableController.CHAAL_BUTTON_CLICK;
		public const string PACK_CLICK = TableController.PACK_BUTTON_CLICK;
		public const string SHOW_CLICK = TableController.SHOW_BUTTON_CLICK;
		public const string HAMMER_CLICK = TableController.HAMMER_CLICK;
	}
}

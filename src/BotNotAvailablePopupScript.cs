/// <summary>
/// Tells the player that no bot could join the table. The popup object is shown by its host
/// (ChoosePopScript, PopupHandler); OK hides it and the host's overlay, as the coming-soon popup does.
/// </summary>
public class BotNotAvailablePopupScript : ComingSoonScript {
}

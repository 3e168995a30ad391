/// <summary>
/// One-line message with an OK button, shown by ChoosePopScript and PopupHandler: the coming-soon
/// popup's behaviour (OK hides it and the overlay root that hosts it).
/// </summary>
public class MessagePopupScript : ComingSoonScript {
}

using JsonData;
using UnityEngine;
using UnityEngine.UI;

public class NotificationListItemScript : MonoBehaviour
{

	public Text Message;
	// Start is called before the first frame update
	void Start()
	{
		
	}
	public void SetDetailOfOffer(JsonUtils.InboxData item, int Possition)
	{
		// Position is zero-based; 0 gives "1. " followed by the message.
		Message.text = (Possition + 1)+". "+item.Msg;
	}
}

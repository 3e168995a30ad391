/// <summary>Named game events; a trigger is posted as a notification of that name (no sender, no args).</summary>
public static class EventManager
{
	public static void TriggerEvent(string EventName)
	{
		NotificationExtensions.PostNotification(null, EventName);
	}
}

using System;
using System.Collections.Generic;

/// <summary>
/// A notification centre: observers register a handler under a name;
/// a post calls, synchronously and in registration order, every handler registered under its name.
/// Handlers may add or remove observers during a post: those added are called from the next post on,
/// those removed are not called any more. A handler's exception reaches the poster.
/// </summary>
public static class NotificationExtensions
{
	static readonly Dictionary<string, List<Action<object, object>>> Table = new Dictionary<string, List<Action<object, object>>>();

	public static void AddObserver(this object observer, Action<object, object> handler, string notificationName)
	{
		List<Action<object, object>> list;
		if (!Table.TryGetValue(notificationName, out list))
			Table[notificationName] = list = new List<Action<object, object>>();
		if (!list.Contains(handler))
			list.Add(handler);
	}

	public static void RemoveObserver(this object observer, Action<object, object> handler, string notificationName)
	{
		List<Action<object, object>> list;
		if (Table.TryGetValue(notificationName, out list))
			list.Remove(handler);
	}

	public static void PostNotification(this object sender, string notificationName, object args = null)
	{
		List<Action<object, object>> list;
		if (!Table.TryGetValue(notificationName, out list))
			return;
		foreach (Action<object, object> handler in list.ToArray())
		{
			if (list.Contains(handler))
				handler(sender, args);
		}
	}
}

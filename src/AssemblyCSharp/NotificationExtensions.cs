using System;
using System.Collections.Generic;

/// <summary>
/// A notification centre: observers register a handler under a name (optionally only for one sender);
/// a post calls, synchronously and in registration order, every handler registered under its name.
/// Handlers may add or remove observers during a post: those added are called from the next post on,
/// those removed are not called any more. A handler's exception reaches the poster.
/// </summary>
public static class NotificationExtensions
{
	class Entry
	{
		public Action<object, object> Handler;
		public object Sender;
	}

	static readonly Dictionary<string, List<Entry>> Table = new Dictionary<string, List<Entry>>();

	public static void AddObserver(this object observer, Action<object, object> handler, string notificationName, object sender = null)
	{
		List<Entry> list;
		if (!Table.TryGetValue(notificationName, out list))
			Table[notificationName] = list = new List<Entry>();
		if (list.FindIndex(e => e.Handler == handler && e.Sender == sender) < 0)
			list.Add(new Entry { Handler = handler, Sender = sender });
	}

	public static void RemoveObserver(this object observer, Action<object, object> handler, string notificationName, object sender = null)
	{
		List<Entry> list;
		if (Table.TryGetValue(notificationName, out list))
			list.RemoveAll(e => e.Handler == handler && e.Sender == sender);
	}

	public static void PostNotification(this object sender, string notificationName, object args = null)
	{
		List<Entry> list;
		if (!Table.TryGetValue(notificationName, out list))
			return;
		foreach (Entry e in list.ToArray())
		{
			if (list.Contains(e) && (e.Sender == null || e.Sender == sender))
				e.Handler(sender, args);
		}
	}
}

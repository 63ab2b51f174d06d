// Stand-in for the Messenger the game broadcasts through (not served by any registry): listeners by
// message name; a broadcast calls every listener of that name, and with none nothing happens.
using System;
using System.Collections.Generic;

public delegate void Callback();
public delegate void Callback<T>(T arg);

public static class Messenger
{
	internal static Dictionary<string, Delegate> eventTable = new Dictionary<string, Delegate>();

	internal static void Add(string eventType, Delegate handler)
	{
		Delegate listeners;
		eventTable.TryGetValue(eventType, out listeners);
		eventTable[eventType] = Delegate.Combine(listeners, handler);
	}

	public static void AddListener(string eventType, Callback handler) { Add(eventType, handler); }

	public static void Broadcast(string eventType)
	{
		Delegate listeners;
		if (eventTable.TryGetValue(eventType, out listeners))
			((Callback)listeners)();
	}
}

public static class Messenger<T>
{
	public static void AddListener(string eventType, Callback<T> handler) { Messenger.Add(eventType, handler); }

	public static void Broadcast(string eventType, T arg)
	{
		Delegate listeners;
		if (Messenger.eventTable.TryGetValue(eventType, out listeners))
			((Callback<T>)listeners)(arg);
	}
}

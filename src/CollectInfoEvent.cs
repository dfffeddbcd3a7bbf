using System.Text;
using UnityEngine;

/// <summary>
/// There is no analytics service here: each event is written to the log with its key=value pairs.
/// </summary>
public static class CollectInfoEvent
{
	public enum EventType
	{
		BossGift,
	}

	public static void SendEvent(EventType type, string[] keysAndValues)
	{
		StringBuilder line = new StringBuilder("Event " + type);
		for (int i = 0; i + 1 < keysAndValues.Length; i += 2)
		{
			line.Append(" " + keysAndValues[i] + "=" + keysAndValues[i + 1]);
		}
		Debug.Log(line);
	}
}

// Stand-in for the analytics service's client (not the real service): each event goes to the log.

/// <summary>
/// Writes each event to the log in one line with its four values.
/// </summary>
public class AnalyticsClient
{
	public void LogEvent(string eventCategory, string eventAction, string eventLabel, long value)
	{
		UnityEngine.Debug.Log(string.Format("Analytics event: {0} | {1} | {2} | {3}", eventCategory, eventAction, eventLabel, value));
	}
}

/// <summary>
/// The analytics service's client that the game logs its events to.
/// </summary>
public static class Analitics
{
	public static readonly AnalyticsClient Provider = new AnalyticsClient();
}

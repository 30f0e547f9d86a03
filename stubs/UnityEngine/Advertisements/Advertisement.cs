// Stand-in for Unity's ad network (not the real network): no ad can be shown here, so every show
// ends Failed unless a test's own call sets another result.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		/// <summary>
		/// What every show ends with. Only a test's own call may set it.
		/// </summary>
		public static ShowResult Result = ShowResult.Failed;

		public static void Show(string placementId, ShowOptions showOptions)
		{
			Debug.Log("Advertisement.Show " + placementId + ": " + Result);
			if (showOptions != null && showOptions.resultCallback != null) showOptions.resultCallback(Result);
		}
	}
}

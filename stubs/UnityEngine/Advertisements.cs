// Stand-in for the ad service: it shows nothing and reports every ad watched to the end.
namespace UnityEngine.Advertisements
{
	public enum ShowResult
	{
		Failed,
		Skipped,
		Finished
	}

	public class ShowOptions
	{
		public System.Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static void Show(string zoneId, ShowOptions options)
		{
			options.resultCallback(ShowResult.Finished);
		}
	}
}

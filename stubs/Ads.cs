// Ads stand-in: a plain replacement for the ad service. It is ready once initialised, and Show prints
// a line that an ad was shown; no ad is fetched or played.
namespace UnityEngine.Advertisements {
	public class ShowOptions {}

	public static class Advertisement {
		static bool initialized;

		public static void Initialize(string gameId, bool testMode) => initialized = true;
		public static bool isReady() => initialized;
		public static void Show(string placementId, ShowOptions options) => Debug.Log("Advertisement shown");
		internal static void Forget() => initialized = false;
	}
}

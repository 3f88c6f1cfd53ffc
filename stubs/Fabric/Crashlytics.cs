// Stand-in for Fabric's Crashlytics: what it is given is written to the log, nothing else.
namespace Fabric.Crashlytics
{
	public static class Crashlytics
	{
		public static void Log(string message)
		{
			UnityEngine.Debug.Log("Crashlytics.Log: " + message);
		}

		public static void ThrowNonFatal()
		{
			UnityEngine.Debug.Log("Crashlytics.ThrowNonFatal");
		}
	}
}

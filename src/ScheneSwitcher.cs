using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

/// <summary>
/// Loads a scene behind the FadeManager's fade out, then fades the new scene in.
/// </summary>
public static class ScheneSwitcher {

	public static void LoadScene(string sceneName, bool immediate) {
		var fade = FadeManager.Instance;
		if (immediate || fade == null) {
			SceneManager.LoadScene(sceneName);
			return;
		}
		// Run on the FadeManager, which is kept across scene loads.
		fade.StartCoroutine(CoLoadScene(sceneName, fade.interval));
	}

	private static IEnumerator CoLoadScene(string sceneName, float interval) {
		FadeManager.Begin();
		yield return new WaitForSeconds(interval);
		SceneManager.LoadScene(sceneName);
		yield return null;
		FadeManager.Compreate(true);
	}
}

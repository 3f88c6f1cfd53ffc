using UnityEngine;

/// <summary>
/// The scene's one T, or null when the scene has none.
/// </summary>
public class SingletonMonoBehaviour<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T _instance;

	public static T Instance {
		get {
			if (_instance == null) {
				_instance = (T)FindObjectOfType(typeof(T));
			}
			return _instance;
		}
	}
}

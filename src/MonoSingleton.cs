using UnityEngine;

/// <summary>
/// The one live T: found in the scene, or else made on a new object kept across scene loads.
/// OnInitialize runs once per instance, before the first caller gets it.
/// </summary>
public class MonoSingleton<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T _instance;
	private bool initialized;

	public static T instance {
		get {
			if (_instance == null) {
				_instance = (T)FindObjectOfType(typeof(T));
				if (_instance == null) {
					var obj = new GameObject(typeof(T).Name);
					DontDestroyOnLoad(obj);
					_instance = obj.AddComponent<T>();
				}
			}
			var singleton = _instance as MonoSingleton<T>;
			if (!singleton.initialized) {
				singleton.initialized = true;
				singleton.OnInitialize();
			}
			return _instance;
		}
	}

	protected virtual void OnInitialize() {
	}
}

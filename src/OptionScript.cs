using UnityEngine;

/// <summary>
/// The sound volume kept in PlayerPrefs; 1 until one is kept.
/// </summary>
public static class OptionScript {

	const string KEY_VOLUME = "volume";

	static float? volume;

	public static void Init() {
		volume = PlayerPrefs.GetFloat(KEY_VOLUME, 1f);
	}

	public static float GetVolume {
		get {
			if (volume == null) Init();
			return volume.Value;
		}
	}
}

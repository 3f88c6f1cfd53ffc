/*
 * Keeps one title object alive across scene loads. It starts API initialization without waiting
 * for it, then waits for sound effects to load.
 */
using System.Collections;
using UnityEngine;

public class TitleScript : SingletonMonoBehaviour<TitleScript> {
  void Awake() {
    if (this != Instance) {
      Destroy(this.gameObject);
      return;
    }

    DontDestroyOnLoad(this.gameObject);
  }

  // Use this for initialization
  IEnumerator Start() {
    StartCoroutine(MonoSingleton<ApiManager>.instance.Init());

    yield return StartCoroutine(MonoSingleton<SEManager>.instance.Load());
  }
}

/*
 * Fades a full-screen widget on this object between clear and opaque through the static Begin and
 * Compreate calls, and persists across scenes as one instance. Each call stops any running fade
 * first, so the latest call wins.
 */
using UnityEngine;
using System.Collections;


public class FadeManager : SingletonMonoBehaviour<FadeManager> {

	UIWidget blackTexture;

	internal float interval = 0.3f;

	float fadeAlpha = 1;

	public void Awake () {
		if ( this != Instance ) {
			Destroy ( this.gameObject );
		} else {
			DontDestroyOnLoad ( this.gameObject );
			blackTexture = GetComponent<UIWidget> ();
		}
	}

	// 通常処理
	#region done fade
	public static void Compreate ( bool show = true ) {
		if ( FadeManager.Instance != null ) {
            FadeManager.Instance._Compreate(show);
		}
	}

	private void _Compreate ( bool show ) {
		// The coroutines are started by name, which is what lets these name-based StopCoroutine
		// calls stop them.
		StopCoroutine ( "CoBegin" );
		StopCoroutine ( "CoCompreate" );

		blackTexture.alpha = 1;

		// With show false, the screen is left fully opaque.
		if ( show ) {
			StartCoroutine ( "CoCompreate" );
		}
	}

	/// <summary>
	/// カメラのフェードを親から呼ばれた時にこの関数を呼びます
	/// </summary>
	private IEnumerator CoCompreate () {
		blackTexture.alpha = 1;
		TweenAlpha.Begin ( blackTexture.gameObject , interval , 0 );

		yield return new WaitForSeconds ( interval );
		// Forces the exact end value once the interval has passed.
		blackTexture.alpha = 0;
	}
	#endregion

	#region begin fade
	public static void Begin () {
		Debug.Log ( "Begin " + FadeManager.Instance );
		if ( FadeManager.Instance != null ) {
			FadeManager.Instance._Begin ();
		}
	}

	private void _Begin () {
		StopCoroutine ( "CoBegin" );
		StopCoroutine ( "CoCompreate" );
		StartCoroutine ( "CoBegin" );
	}

	/// <summary>
	/// カメラのフェードを親から呼ばれた時にこの関数を呼びます
	/// </summary>
	private IEnumerator CoBegin () {
		blackTexture.alpha = 0;
		TweenAlpha.Begin ( blackTexture.gameObject , interval , fadeAlpha );

		yield return new WaitForSeconds ( interval );
		blackTexture.alpha = 1;
	}
	#endregion
}

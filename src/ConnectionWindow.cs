/*
 * Shows a connecting label and a message window over a shared input mask, and can spawn a
 * registration dialog. Both text properties feed one static count: text going from empty to
 * non-empty calls ShowMask, and going back calls HideMask, so the mask clears only when nothing is
 * shown. The object persists across scenes as a single instance.
 */
using UnityEngine;
using Ralsafen.Ikusei;

public class ConnectionWindow : SingletonMonoBehaviour<ConnectionWindow> {
	[SerializeField]
	private GameObject RegistDialogPrefab;

	/// <summary>
	/// E.g. connecting text shown (1), error window shown (2), connecting text cleared (1, mask
	/// kept), window cleared (0, mask alpha 0).
	/// </summary>
	private static int MaskCount =0;
	private void OnApplicationPause ( bool pauseStatus ) {
		Debug.Log ( "OnApplicationPause" );
	}

	private UILabel _connectionLabel;
	private UILabel connectionLabel {
		get {
			if ( _connectionLabel == null ) {
				// Assumes the label sits at child 0 of child 0; it is looked up once and cached.
				_connectionLabel = transform.GetChild ( 0 ).GetChild ( 0 ).GetComponent<UILabel> ();
			}
			return _connectionLabel;
		}
	}
	public string connectionText {
		get {
			return connectionLabel.text;
		}
		set {
			// The mask is counted once while the text shows, however often the text changes.
			bool shown = !string.IsNullOrEmpty ( connectionLabel.text );
			connectionLabel.text = value;
			if ( string.IsNullOrEmpty ( value ) ) {
				if ( shown ) HideMask ();
			} else if ( !shown ) {
				ShowMask ();
			}
		}
	}

	public UIWidget _connectionWindow;
	public UIWidget Mask;
	public UILabel _connectionWindowLabel;

	public string connectionWindowText {
		get {
			return _connectionWindowLabel.text;
		}
		set {
			bool shown = !string.IsNullOrEmpty ( _connectionWindowLabel.text );
			_connectionWindowLabel.text = value;
			if ( string.IsNullOrEmpty ( value ) ) {
				if ( shown ) HideMask ();
				_connectionWindow.alpha = 0;
			} else {
				if ( !shown ) ShowMask ();
				_connectionWindow.alpha = 1;
			}
		}
	}

	public void Awake () {
		if ( this != Instance ) {
			Destroy ( this.gameObject );
		} else {
			DontDestroyOnLoad ( this.gameObject );
		}
	}

	public void ShowRegistDialog () {
		if ( DialogControl.Instance == null )
			return;

		GameObject canvas = DialogControl.Instance.gameObject;
		NGUITools.AddChild ( canvas, RegistDialogPrefab );
	}

	public static void ShowMask() {
        MaskCount++;
        Debug.logger.Log("ShowMask : " + MaskCount);
        // An alpha of 1/255 keeps the mask nearly invisible while it is active.
        MaskTo(1f/255f);
	}
    public static void HideMask() {
        MaskCount--;
        Debug.logger.Log("HideMask : "+ MaskCount);
        if ( MaskCount > 0)
            return;
        // Reached at zero or below, so surplus Hide calls cannot leave the count negative.
        MaskCount = 0;
        MaskTo(0f);
    }
    /// <summary>
    /// Does nothing without an instance, though the count has still changed.
    /// </summary>
    public static void MaskTo(float alpha) {
        if ( Instance == null)
            return;
        Instance.Mask.alpha = alpha;
    }
}

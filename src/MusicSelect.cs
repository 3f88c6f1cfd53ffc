/*
 * Drives a carousel of song discs. It loads the player's owned song ids, falling back to the free
 * songs and saving them when nothing is stored. It builds one disc per owned id under a wrap
 * container and keeps the selected song in step with whichever disc is centred. Start hides the
 * discs, waits a frame, hooks the scroll-view callbacks, then starts a coroutine that waits for
 * master music data and a centred object before building. The owned list lives in the static
 * myMusic, and SongIndex maps positions in it to and from SongDataManager.INDEX. Pressing play
 * spends hearts unless free play applies, then loads the game scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Ralsafen.Data.Model.Master;
using Ralsafen.Data.Model.User;

public class MusicSelect : SingletonMonoBehaviour<MusicSelect> {

	public const bool RESET_DATA = false;

	public const string KEY_OWN_MUSIC = "own_music";

	// 初期化
	public static List<int> myMusic;

	/// <summary>
	/// Indexed by song id, not by position: song id 3 uses cdPrefabs[3].
	/// </summary>
	public UISprite[] cdPrefabs;

	public UISprite[] cds;

	public UICenterOnChild scroll;

	[SerializeField]
	private UIScrollView scrollView;

	public ButtonPlayer sound;

	public UILabel livesLabel;

	[SerializeField]
	private GameObject playButton;

	public UIWrapContent wrap;

	public bool freePlay;

	/// <summary>
	/// Discs from the last SetUpItems call, in the same order as myMusic, so a position from
	/// myMusic.IndexOf picks the matching disc.
	/// </summary>
	private List<UISprite> cdSelection;

	IEnumerator Start() {

		for(int i=0; i<cds.Length; ++i ) {
			cds[i].enabled = false;
		}
		livesLabel.enabled = false;
		
		yield return null;

		scrollView.onDragStarted = OnDragStartedScrollView;
		scrollView.onStoppedMoving = OnMoveStoppedScrollView;
		scroll.onCloseFinish = OnCdCenter;

		StartCoroutine( "WaitForInitilization" );
	}

	IEnumerator WaitForInitilization() {
		// Polls about once a frame until master music rows exist and the centring component has
		// picked an object. SetUpItems needs both.
		while(Music.Data.Count == 0) {
			yield return new WaitForSeconds(0.0F);
		}
		while(!scroll.mCenteredObject) {
			yield return new WaitForSeconds(0.0F);
		}
		InitMusic ();
		SetUpItems (true);
	}
		
	public static void SetActive(bool active) {
		if (SingletonMonoBehaviour<MusicSelect>.Instance == null) {
			return;
		}
	}

	// ゲーム開始時に登録されている曲を取得する
	public List<int> GetDefaultMusic() {
		List<int> defaultMusic = new List<int>();

		// 全ての曲のIdを取得
		var q = Music.Data.Where(s => s.is_free == true).ToList();
		foreach(var s in q) {
			if(defaultMusic.IndexOf(s.id) == -1) {
				defaultMusic.Add(s.id);
			}
		}
		return defaultMusic;
	}
		
	public void InitMusic() {
		// Fills the list once: a saved list wins, otherwise the free songs are used and written
		// back so the next Load finds them.
		if (myMusic == null) {
			myMusic = Load ();
			if (myMusic == null) {
				myMusic = GetDefaultMusic ();
				Save ();
			}
		}
	}

	// インデックスはここで指定
	public static int SongIndex {
		get {
			// Position of the current song in the owned list: for myMusic [0,2,5] and INDEX 2 this
			// gives 1. The setter does the reverse, so setting 2 stores song id 5.
			return myMusic.IndexOf(SongDataManager.INDEX);
		}
		set {
			SongDataManager.INDEX = myMusic[value];
		}
	}
	
	public void SetUpItems(bool setCentre = true) {
		
		cdSelection = new List<UISprite>();
		// Horizontal spacing in world units, so disc i is placed at x = i * 2.08333.
		float cd_pos = 2.08333f;
		
		// Destroys the previous discs first, so repeated calls don't stack copies under the wrap.
		for(int i=0; i<cds.Length; ++i ) {
			if(cds[i] != null) {
				NGUITools.Destroy(cds[i].gameObject);
			}
		}

		for(int i=0; i< myMusic.Count; ++i ) {
			GameObject instance = NGUITools.AddChild(wrap.gameObject, cdPrefabs[myMusic[i]].gameObject);
			cds[i] = instance.GetComponent<UISprite>();
			cds[i].transform.position = new Vector3(i * cd_pos, cds[i].transform.position.y);
			// The song id is stored as the object name. OnScrollUpdate and the arrow handlers
			// parse it back with int.Parse, so the name must stay numeric.
			cds[i].name = myMusic[i].ToString();
			cdSelection.Add(cds[i]);
		}
		// Re-runs the wrap container's setup after the new children were added.
		wrap.Start ();

		SetLives();
		// Marks the current song's disc as centred and snaps to it without animation.
		scroll.mCenteredObject = cdSelection[SongIndex].gameObject;
		scroll.CenterOn (cdSelection[SongIndex].transform, true);
	}

	public void OnScrollUpdate() {
		
		SetPlayButtonActive (true);
		if(scroll.mCenteredObject) {
			// Turns the centred disc's name back into a song id and finds its position. The
			// position is stored through SongIndex, which updates SongDataManager.INDEX before
			// SetLives reads it.
			SongIndex = myMusic.IndexOf(int.Parse(scroll.mCenteredObject.name));
		}
		SetLives();
	}

	public void OnCDChangeLeft() {
		GameObject current = scroll.mCenteredObject;
		int ind = myMusic.IndexOf(int.Parse(current.name));
		// Wraps from the first disc to the last: with 4 owned songs, position 0 moves to 3.
		ind = (ind-1 > -1)  ? ind-1 : myMusic.Count-1;
		
		SetPlayButtonActive (false);
		// Animated centring. The play button stays hidden until the centring callback reaches
		// OnScrollUpdate.
		scroll.CenterOn(cdSelection[ind].transform, false);
		SetLives();
	}

	public void OnCDChangeRight() {
		GameObject current = scroll.mCenteredObject;
		int ind = myMusic.IndexOf(int.Parse(current.name));
		// Wraps from the last disc back to the first: with 4 owned songs, position 3 moves to 0.
		ind = (ind+1 < myMusic.Count) ? ind+1 : 0;

		SetPlayButtonActive (false);
		scroll.CenterOn(cdSelection[ind].transform, false);
		SetLives();
	}

	public void SetLives() {
		// Shows the current song's heart cost only when it is above zero.
		if (SongDataManager.GetMusicInfo ().heart > 0) {
			livesLabel.enabled = true;
			livesLabel.text = SongDataManager.GetMusicInfo ().heart.ToString ();
		} else {
			livesLabel.enabled = false;
		}
	}

	public void OnOngaku() {
		if (sound) {
			sound.type = SEType.switch1;
			sound.ClickCallback ();
		}
		// Auto-play state or debug mode forces free play on; otherwise the current value is kept.
		freePlay = (MidiManager.state == MidiManager.STATE_AUTO_PLAY || Game.debug)? true : freePlay;
		if (!freePlay) {
			int heart = SongDataManager.GetMusicInfo ().heart;
			// If the header holds fewer hearts than the cost, a dialog opens and nothing is spent.
			// Otherwise the cost is subtracted before the game scene loads.
			if (Header.Instance.Heart < heart) {
				Ralsafen.Ikusei.DialogControl.CreateWindow ("ハートが足りません。\nしめじを育成してハートをゲットしよう！", Ralsafen.Ikusei.ButtonType.OK);
				return;
			}
			Header.Instance.Heart -= heart;
		}
		ScheneSwitcher.LoadScene("otoge-", false);

	}

	public void SetPlayButtonActive(bool isActive) {
		playButton.SetActive (isActive);
	}

	public void OnDragStartedScrollView()
	{
		SetPlayButtonActive (false);
	}

	public void OnMoveStoppedScrollView()
	{
		SetPlayButtonActive (true);
		OnScrollUpdate ();
	}

	public void OnCdCenter()
	{
		OnScrollUpdate ();
	}

	/// <summary>
	/// Reads the id list saved under KEY_OWN_MUSIC; InitMusic treats null as no save.
	/// </summary>
	public static List<int> Load() {
		return FileManager.Load<List<int>>(KEY_OWN_MUSIC);
	}

	public static void Save() {
		FileManager.Save (KEY_OWN_MUSIC, myMusic);
	}
}

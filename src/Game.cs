/*
 * Runs the falling-key rhythm game. Awake fits the camera and waits for an audio configuration
 * change, whose handler builds the MIDI manager, the score and background controllers and the
 * first screen of keys. New keys are appended to the end of keys while the last one's top is below
 * the screen's upper edge, sometimes with a coin riding on them, and only keys[0] is checked for
 * leaving the screen. Key, coin and star objects are recycled through pools that the Remove
 * methods fill and AddKey and AddStars draw from. The game over coroutines mute the MIDI, wait 1.5
 * seconds and load the finish scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Game : MonoBehaviour {
	public enum MidiState {
		game,
		playRecord,
		autoplay
	}
	public enum MidiSong {
		Song1,
		Song2,
		Song3,
		Song4,
		Song5,
		Song6
	}

	public string midiFilePath = "Midis/";
	public string bankFilePath = "GM Bank/gm";
	public MidiState midiState;
	public MidiSong midiSong;
	public bool forcePlay;
	public bool includeDelay;
	public float fps;
	public InputControl input;
	public MidiManager midiControl;
	public ScoreController scoreControl;
	public BGController bgControl;
	public GameObject[] keyPrefabs;
	public GameObject starPrefab;
	[HideInInspector]
	public int keyIndex;
	[HideInInspector]
	public int state;
	[HideInInspector]
	public List<KeyController> keys;
	[HideInInspector]
	public float chordLength;
	private List<KeyController> keyPool;
	private List<KeyController> keyCoinPool;
	private List<GameObject> stars;
	private List<GameObject> starPool;
	public const int STATE_INTRO = 0;
	public const int STATE_PLAY = 1;
	public const int STATE_GAME_OVER = 2;
	public static Rect screenArea;
	public static bool debug = false;
	public static float speed;
	public const float START_SPEED = 1f;
	public const float SPEED_INCREASE = 0.05f;
	public const float SPEED_LIMIT = 0.2f;

	/// <summary>
	/// The component starts disabled and stays so until EnableOnceSetUp, so Update does not touch
	/// keys or input before Init has created them.
	/// </summary>
	public void Awake() {
		//パフォーマンス重視、iPhone4含めてのターゲット機種はクオリティレベル0でいいと思う
		QualitySettings.SetQualityLevel (0);
		Application.targetFrameRate = -1;

		CameraRenderer camRender = GameObject.Find ("Main Camera").GetComponent<CameraRenderer>();
		screenArea = camRender.FitToScreen();
		enabled = false;

		SetAudioConfiguration ();
	}

	public void SetAudioConfiguration()
	{
		// Init runs from this event, not from here, so no gameplay object exists until the event
		// fires.
		AudioSettings.OnAudioConfigurationChanged += OnAudioConfigurationChanged;
		MidiManager.SetAudioForPlatform();
	}

	private void OnAudioConfigurationChanged(bool deviceWasChanged)
	{
		// Unsubscribed first so that a later device change does not run Init again and duplicate
		// the instantiated controllers.
		AudioSettings.OnAudioConfigurationChanged -= OnAudioConfigurationChanged;
		Init();
	}

	private void Init()
	{
		state = STATE_INTRO;
		SetMidi ();
		// In playRecord mode no gameplay objects are built.
		if (MidiManager.state == MidiManager.STATE_RECORD)
			return;
		speed = START_SPEED;
		SetInput ();
		// Instantiate replaces the prefab reference in the field with the scene copy.
		scoreControl = Instantiate (scoreControl, Vector3.zero, Quaternion.identity) as ScoreController;
		bgControl = Instantiate (bgControl, Vector3.zero, Quaternion.identity) as BGController;
		keys = new List<KeyController> ();
		keyPool = new List<KeyController> ();
		keyCoinPool = new List<KeyController>();
		stars = new List<GameObject> ();
		starPool = new List<GameObject>();
		keyIndex = 0;
		KeyController.SetKeyPositions ();
		chordLength = 0;
		BuildFirstScreen ();
		bgControl.Init (midiControl);
		// AddObjectPools waits 0.1 s before filling the pools; EnableOnceSetUp enables Update at
		// once, but MIDI playback only once midiControl reports ready.
		StartCoroutine ("AddObjectPools");
		StartCoroutine ("EnableOnceSetUp");
	}

	private void SetInput() {
		input = new InputControlMobile ();
		input.Init (InputControl.TYPE_MOBILE);
	}

	public IEnumerator EnableOnceSetUp()
	{
		enabled = true;
		while (!midiControl.isReady)
			yield return new WaitForSeconds (0);
		midiControl.enabled = true;
	}

	public void SetMidi()
	{
		MidiManager.state = (int)midiState;
		// SongDataManager.INDEX is overwritten only when forcePlay is set or in record state;
		// otherwise the index it already holds is kept.
		if ((forcePlay || MidiManager.state == MidiManager.STATE_RECORD)) {
			SongDataManager.INDEX = (int)midiSong;
		}
		midiFilePath = "Midis/" + midiSong.ToString ();
		midiControl = Instantiate (midiControl, Vector3.zero, Quaternion.identity) as MidiManager;
	}

	private void BuildFirstScreen() {
		//AddKeyで追加した分はkeys.Countで強制的に回らなくちゃいけないので、-1はしていない。-1するならkeyIndexも-1する
		AddKey(KeyController.KEY_TYPE_START, keyPool);
		while (keys [keys.Count - 1].transform.position.y < screenArea.yMax)
		{
			AddKey(KeyController.KEY_TYPE_NORMAL, keyPool);
		}

		//activeがなくなると、流せるキーを探すときに引っかかるので、Introにしといて初期の動きが必要ならGame側で。
		for (int i = 0;i < keys.Count;i++)
			keys [i].state = KeyController.STATE_STILL;
	}

	//ゲームスタートするまでのイントロ
	public void OnStart() {
		state = STATE_PLAY;
		// Starts at 1 so the start key at index 0 stays still while every other key waits to be
		// tapped.
		for (int i = 1;i < keys.Count;i++)
		{
			keys [i].state = KeyController.STATE_BEFORE_TAP;
		}
	}

	public IEnumerator AddObjectPools() {
	    yield return new WaitForSeconds(0.1f);

	    System.GC.Collect();

		for (int i = 0; i < 3; i++)
		{
			// Pooled objects are parked at screenArea.height on every axis, the same point
			// KeyControlCoin uses for hidden coins.
			keyPool.Add((Instantiate (keyPrefabs [KeyController.KEY_TYPE_NORMAL], Vector3.one * Game.screenArea.height, Quaternion.identity) as GameObject).GetComponent<KeyController>());
	    }

		for (int i = 0; i < 3; i++)
		{
			keyCoinPool.Add((Instantiate (keyPrefabs [KeyController.KEY_TYPE_COIN], Vector3.one * Game.screenArea.height, Quaternion.identity) as GameObject).GetComponent<KeyControlCoin>());
		}

		for (int i = 0; i < 3; i++)
		{
			starPool.Add((Instantiate (starPrefab, Vector3.one * Game.screenArea.height, Quaternion.identity) as GameObject));
		}

	    scoreControl.AddObjectPool ();
	}

	/// <summary>
	/// Freezes stars and gameplay and reloads the MIDI through InitMidi, then waits one more second
	/// after it is ready before unpausing and re-enabling both.
	/// </summary>
	public IEnumerator WaitForMidiResume()
	{
		enabled = false;
		for (int i = 0; i < stars.Count; i++)
			stars [i].GetComponent<StarController> ().state = StarController.STATE_INACTIVE;
		midiControl.SetPause (true);
		midiControl.StartCoroutine ("InitMidi");
		while (!midiControl.isReady)
			yield return new WaitForSeconds (0);
		yield return new WaitForSeconds (1);
		midiControl.SetPause (false);
		enabled = true;
		for (int i = 0; i < stars.Count; i++)
			stars [i].GetComponent<StarController> ().state = StarController.STATE_ACTIVE;
	}

	/// <summary>
	/// Acts only during play: pausing stops Update and the MIDI together, and resuming goes through
	/// WaitForMidiResume instead of unpausing directly.
	/// </summary>
	public void OnApplicationPause(bool pauseStatus)
	{
		if (state == STATE_PLAY)
		{
			if (pauseStatus)
			{
				enabled = false;
				midiControl.SetPause (pauseStatus);
			}
			else
			{
				StartCoroutine ("WaitForMidiResume");
			}
		}
	}

	public static float GetNoteWait(float noteWait, float divide) {
		return noteWait * divide;
	}

	/// <summary>
	/// Takes the object at the end of the pool, or instantiates the prefab for type when the pool
	/// is empty; Init then resets it. Only normal keys advance keyIndex, wrapping after the last
	/// songData entry (with 40 entries, 39 goes to 0), so a coin gets the index that the next
	/// normal key will get.
	/// </summary>
	private void AddKey(int type, List<KeyController> pool) {
		KeyController key;

		//プールにあるかどうか。
		if (pool.Count > 0)
		{
			key = pool [pool.Count - 1];
			pool.RemoveAt (pool.Count - 1);
		}
		else
		{
			key = (Instantiate(keyPrefabs[type], Vector3.zero, Quaternion.identity) as GameObject).GetComponent<KeyController>();
		}
		key.Init (keyIndex, type, this);
		keys.Add (key);
		if (type == KeyController.KEY_TYPE_NORMAL)
			keyIndex = (keyIndex < MidiManager.songData.Count - 1) ? keyIndex + 1 : 0;
	}

	/// <summary>
	/// A pooled star is taken from the front of the pool and re-initialised at pos; otherwise a new
	/// one is spawned at pos.
	/// </summary>
	public void AddStars(Vector3 pos) {
		GameObject star;
		if (starPool.Count > 0)
		{
			star = starPool[0];
			starPool.RemoveAt(0);
			star.GetComponent<StarController> ().Init (this, pos);
		}
		else
			star = Instantiate(starPrefab, pos, Quaternion.identity) as GameObject;
		
		stars.Add(star);
	}

	/// <summary>
	/// In game over, keys keep moving but input is no longer read.
	/// </summary>
	public void Update () {
		switch (state) {
			case STATE_PLAY:
				UpdateKeys ();
				UpdateInput ();
				break;
			case STATE_INTRO:
				GetFPS ();
				UpdateInput ();
				break;
			case STATE_GAME_OVER:
				UpdateKeys ();
				break;
		}
	}
	float deltaTime;
	public float GetFPS()
	{
		// Smooths the frame time with weight 0.1: from 0.02 s, a 0.03 s frame gives 0.021 s, so
		// fps is about 47.6.
		deltaTime += (Time.deltaTime - deltaTime) * 0.1f;
		fps = 1.0f / deltaTime;
		return fps;
	}

	private void UpdateInput(){
		input.UpdateInputGame ();
	}

	private void UpdateKeys(){
		// The state check stops spawning as soon as a game over starts, even in the middle of the
		// loop. keyIndex is back at 0 after a wrap, so each pass through the song lowers speed by
		// SPEED_INCREASE within [SPEED_LIMIT, 50] and reports a loop: 1, 0.95, 0.9, and never
		// below 0.2.
		while (keys [keys.Count - 1].keyTop.transform.position.y < screenArea.yMax && state == STATE_PLAY) {
			if (keyIndex == 0) {
				speed = Mathf.Clamp(speed - SPEED_INCREASE, SPEED_LIMIT, 50f);
				scoreControl.UpdateLoop(1, false);
			}
			AddKey (KeyController.KEY_TYPE_NORMAL, keyPool);
			MaybeAddCoin ();
		}
		for (int i = 0; i < keys.Count; i++)
			keys [i].UpdateKey ();
		// Only the first key is checked for leaving the screen each frame.
		if (keys.Count > 0)
			keys [0].CheckForOffScreen ();

	}

	/// <summary>
	/// Returns the chordIndex of the first normal key still waiting for a tap.
	/// </summary>
	public int GetNextKeyIndex() {
		for (int i = 0; i < keys.Count; i++)
		{
			if (keys[i].type == KeyController.KEY_TYPE_NORMAL && keys[i].state == KeyController.STATE_BEFORE_TAP)
			{
				return keys[i].chordIndex;
			}
		}
		//arrayの「-1」はそれぞれの条件で処理を分ける
		return -1;
	}

	public void CheckForMissTouch (Vector2 touchPos) {
		// A miss key is created at the touch; if it reports notTarget it joins keys and triggers
		// game over, otherwise it is cleaned up at once.
		KeyControlMiss key = (Instantiate (keyPrefabs [KeyController.KEY_TYPE_MISS], Vector3.zero, Quaternion.identity) as GameObject).GetComponent<KeyControlMiss>();
		key.Init (keyIndex, touchPos, KeyController.KEY_TYPE_MISS, this);
		if (key.collisionType == KeyController.Collision.notTarget)
		{
			keys.Add (key);
			StartCoroutine ("GameOverMissedKey");
		}
			else
			key.CleanUp ();
	}

	private IEnumerator GameOverKeyOffScreen()
	{
		state = STATE_GAME_OVER;
		for (int i = 0; i < keys.Count; i++)
			keys [i].state = KeyController.STATE_REVERSE;
		midiControl.Mute ();
		MonoSingleton<SEManager>.instance.Play (SEType.tin1);
		yield return new WaitForSeconds (1.5f);
		GameOver ();
	}

	private IEnumerator GameOverMissedKey() {
		state = STATE_GAME_OVER;
		for (int i = 0;i < keys.Count;i++)
			keys[i].state = KeyController.STATE_STILL;

		midiControl.Mute ();
		MonoSingleton<SEManager>.instance.Play (SEType.tin1);
		yield return new WaitForSeconds (1.5f);
		GameOver ();
	}

	public void OnStopReverse() {
		for (int i = 0; i < keys.Count; i++)
			keys [i].state = KeyController.STATE_STILL;
	}

	public void GameOver() {
		StopAllCoroutines ();
		ScheneSwitcher.LoadScene ("finish", false);

	}

	private void MaybeAddCoin() {
		// A coin is added only from keyIndex 29 on, only when the newest key cannot be held, and
		// then with a 1 in 6 chance, when Random.Range(0, 6) returns 2.
		if (keyIndex >= 29 &&
			(!keys [keys.Count - 1].canHold) &&
			Random.Range(0, 6) == 2)
			AddKey (KeyController.KEY_TYPE_COIN, keyCoinPool);
	}

	/// <summary>
	/// A known index skips the IndexOf search, and a key not in keys is ignored; with poolObject
	/// false the key leaves keys and is not reused.
	/// </summary>
	public void RemoveKey(KeyController key, int index = -1, bool poolObject = true) {
		if (index == -1)
			index = keys.IndexOf(key);
		if (index != -1) {
			if (poolObject)
				keyPool.Add (keys [index]);
			keys.RemoveAt (index);
		}
	}

	/// <summary>
	/// Same rules as RemoveKey, but the object returns to the coin pool that AddKey draws coins
	/// from.
	/// </summary>
	public void RemoveKeyCoin(KeyController key, int index = -1, bool poolObject = true) {
		if (index == -1)
			index = keys.IndexOf(key);
		if (index != -1) {
			if (poolObject)
				keyCoinPool.Add (keys [index]);
			keys.RemoveAt (index);
		}
	}

	/// <summary>
	/// Same rules for stars, which return to starPool for AddStars.
	/// </summary>
	public void RemoveStar(GameObject star, int index = -1, bool poolObject = true) {
		if (index == -1)
			index = stars.IndexOf(star);
		if (index != -1) {
			if (poolObject)
				starPool.Add (stars [index]);
			stars.RemoveAt (index);
		}
	}
}

/*
 * Base behaviour for a falling key made of a body sprite plus four separate part objects: face,
 * top cap, bottom cap and a hold overlay. Awake creates the parts off screen and disabled. Init
 * reads the song data to size and score the key, picks a lane next to the previous key and enables
 * everything. Each frame UpdateKey moves the key according to its state, CheckCollision turns
 * touches into taps and holds, and CheckForOffScreen either removes tapped keys or starts game
 * over for missed ones. speed, fade and startPositions are static, so every key shares them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using CSharpSynth.Sequencer;
using CSharpSynth.Synthesis;

public class KeyController : MonoBehaviour
{
    public const int STATE_HIDDEN = 0;
    public const int STATE_BEFORE_TAP = 1;
    public const int STATE_AFTER_TAP = 2;
	public const int STATE_STILL = 3;
	public const int STATE_REVERSE = 4;

	public const int KEY_ANIMATION_STATE_ALIVE = 0;
	public const int KEY_ANIMATION_STATE_DEAD = 1;

    public const int KEY_TYPE_NORMAL = 0;
    public const int KEY_TYPE_START = 1;
	public const int KEY_TYPE_COIN = 2;
	public const int KEY_TYPE_MISS = 3;

	/// <summary>
	/// Init divides this by Game.speed to get the shared fall speed, and SetKeyDimensions
	/// multiplies it by length to turn a duration into a body height.
	/// </summary>
	public const float FALL_SPEED = 9.0f;	// px/s
	public const float FADE_SPEED = 2.0f;	// px/s
    public const float START_HEIGHT = 0.2f;

    /// <summary>
    /// Lane centre x values filled by SetKeyPositions; they must exist before any key's SetPos
    /// runs.
    /// </summary>
    public static float[] startPositions;
    /// <summary>
    /// Shared by all keys: every Init resets it, and CheckForOffScreen flips its sign, which makes
    /// every key move upward at once.
    /// </summary>
    public static Vector3 speed;
    public static Color fade;

    public enum Collision {target, notTarget, miss}

	public Sprite[] keyBodyPrefab;
	public Sprite[] keyFacePrefab;
	public Sprite[] keyTopPrefab;
	public GameObject keyFace;
    public GameObject keyTop;
    public GameObject keyBottom;
    public GameObject keyBody;

    public int chordIndex;
	public float length;
    public int state;
    public int type;
    public bool canHold;
    public int pointsTotal;
	/// <summary>
	/// Finger id of the touch that tapped this key, or -1 when there is none; CheckForHold matches
	/// live touches against it.
	/// </summary>
	public int collisionID;
    public int posIndex;
	public bool keyOffScreen;
	
	public Rect bodyArea;
	public Rect topArea;
	public Rect bodyAreaHalf;
	public Rect topAreaHalf;
	public Rect collisionArea;
	
	protected Game game;
	protected InputControl input;
	public int animationState;
	private float amount;
	protected KeyController target;
	
	/// <summary>
	/// Small inward pull on both caps while the key is alive; it is 0 once the key is dead.
	/// </summary>
	protected float partsPositionOffset;

	// Controller
    public void Awake()
    {
		// Each prefab reference is replaced by its own instance, placed at (h, h, h) where h is
		// the screen area height, so the parts start off screen. The key then stays disabled until
		// Init.
		keyFace = Instantiate(keyFace, Vector3.one * Game.screenArea.height, Quaternion.identity) as GameObject;
        keyTop = Instantiate(keyTop, Vector3.one * Game.screenArea.height, Quaternion.identity) as GameObject;
        keyBottom = Instantiate(keyBottom, Vector3.one * Game.screenArea.height, Quaternion.identity) as GameObject;
        keyBody = Instantiate(keyBody, Vector3.one * Game.screenArea.height, Quaternion.identity) as GameObject;
        
		SetEnable(false);
    }
    
    public virtual void Init(int chordIndex, int type, Game game)
    {
		// SETUP
        this.chordIndex = chordIndex;
        this.type = type;
        this.game = game;
		input = game.input.type == InputControl.TYPE_MOBILE ? (InputControlMobile)game.input : game.input;
		state = STATE_BEFORE_TAP;
		// Every Init resets these shared values, which also turns a reversed game-over speed back
		// to falling.
		speed = new Vector3(0, FALL_SPEED / Game.speed);
		fade = new Color(0, 0, 0, FADE_SPEED / Game.speed);

		// PROPERTIES
		pointsTotal = CalcPoints();
		collisionID = -1; // No collision
		// Only keys worth more than one point can be held.
		canHold = pointsTotal > 1 ? true : false;
		length = CalcHeight();
		keyOffScreen = false;

		// BODY STUFF
		SetKeyAnimation(KEY_ANIMATION_STATE_ALIVE);
		// Points and length have to be computed first, because SetKeyDimensions reads length and
		// SetVisible reads canHold.
		SetKeyDimensions(length);
		// SetPos needs topArea from SetKeyDimensions, and UpdateKeyParts needs the final position
		// and areas.
		SetPos();
		UpdateKeyParts(transform.position);
		SetVisible();
		SetEnable(true);
    }

	public static void SetKeyPositions()
	{
		startPositions = new float[4];
		
		float screenQuarter = Game.screenArea.width / 4f;
		for (int i = 0; i < startPositions.Length; i++)
		{
			// Centre of lane i. Example: an area 8 wide starting at x = -4 gives -3, -1, 1 and 3.
			startPositions[i] = Game.screenArea.x + screenQuarter * (i + 1) - screenQuarter * 0.5f;
		}
	}
	
	protected void SetVisible(bool visible = true)
	{
		GetComponent<SpriteRenderer>().color = visible ? Color.white : Color.clear;
		keyFace.GetComponent<SpriteRenderer>().color = visible ? Color.white : Color.clear;
		keyTop.GetComponent<SpriteRenderer>().color = visible ? Color.white : Color.clear;
		keyBottom.GetComponent<SpriteRenderer>().color = visible ? Color.white : Color.clear;
		// The overlay shows as a faint dark tint, and only on holdable keys.
		keyBody.GetComponent<SpriteRenderer>().color = canHold && visible ? new Color(0.1f, 0.1f, 0.1f, 0.075f) : Color.clear;
	}

	protected virtual void SetKeyDimensions(float length, bool reset = true)
	{
		topArea = new Rect(0, 0, keyTop.GetComponent<Renderer>().bounds.size.x, keyTop.GetComponent<Renderer>().bounds.size.y);
		topAreaHalf = new Rect(0, 0, keyTop.GetComponent<Renderer>().bounds.size.x * 0.5f, keyTop.GetComponent<Renderer>().bounds.size.y * 0.5f);

		// Collapses the overlay so that UpdateHold can grow it during a hold.
		keyBody.transform.localScale = new Vector3(1, 0.001f);
		
		// Body height is FALL_SPEED times the note length, less room for both caps. Example:
		// length 0.5 gives 4.5 minus two top heights.
		Vector3 goal = new Vector3(transform.position.x, FALL_SPEED * length - topArea.height * 2.0f);
		float newSize = Mathf.Abs(goal.y);
		base.gameObject.transform.localScale = NewScale (base.gameObject, newSize);

		// Areas are read after scaling so they match the new rendered size.
		bodyArea = new Rect(0, 0, base.GetComponent<Renderer>().bounds.size.x, base.GetComponent<Renderer>().bounds.size.y);
		bodyAreaHalf = new Rect(0, 0, base.GetComponent<Renderer>().bounds.size.x * 0.5f, base.GetComponent<Renderer>().bounds.size.y * 0.5f);
	}
	
	public Vector3 NewScale (GameObject theGameObject, float newSize)
	{
		float currentHeight = theGameObject.GetComponent<Renderer>().bounds.size.y;
		Vector3 theScale = theGameObject.transform.localScale;
		// Scales y by the ratio of wanted to current rendered height. Example: a body 2 tall at y
		// scale 1 that must be 5 tall gets y scale 2.5.
		theScale.y = newSize * theScale.y / currentHeight;
		return theScale;
	}

	protected void SetKeyAnimation(int animationState)
	{
		this.animationState = animationState;
		GetComponent<SpriteRenderer>().sprite = keyBodyPrefab[animationState];
		keyFace.GetComponent<SpriteRenderer>().sprite = keyFacePrefab[animationState];
		keyTop.GetComponent<SpriteRenderer>().sprite = keyTopPrefab[animationState];
		// The bottom cap reuses the top sprite array.
		keyBottom.GetComponent<SpriteRenderer>().sprite = keyTopPrefab[animationState];

		// Prevent ugly seem
		partsPositionOffset = animationState == KEY_ANIMATION_STATE_ALIVE ? 0.01f : 0;
	}
	
	// Update Functions
	public virtual void UpdateKey()
	{
		// Keys in STATE_STILL or STATE_HIDDEN do not move.
		switch (state)
		{
		case STATE_BEFORE_TAP:
			UpdateBeforeTap();
			break;
		case STATE_AFTER_TAP:
			UpdateAfterTap();
			break;
		case STATE_REVERSE:
			UpdateReverse();
			break;
		case STATE_STILL:
			break;
		case STATE_HIDDEN:
			break;
		}
	}

	protected virtual void UpdateBeforeTap()
	{
		UpdateMovement ();
	}
	
	protected virtual void UpdateAfterTap()
	{
		UpdateMovement();
		UpdateFade();
		UpdateHold();

	}

	protected void UpdateReverse()
	{
		UpdateMovement ();
	}
	
	protected virtual void UpdateMovement()
	{
		transform.position -= speed * Time.deltaTime;
		UpdateKeyParts(transform.position);
	}

	protected virtual void UpdateKeyParts(Vector3 pos)
	{
		// The key position is treated as the base of the body. The bottom cap sits half a top
		// height below it, and the top cap sits half a top height above the body's full height;
		// partsPositionOffset pulls each cap inward.
		keyBottom.transform.position = pos - new Vector3(0, topAreaHalf.height - partsPositionOffset);
		keyFace.transform.position = pos + new Vector3(0, bodyAreaHalf.height * 0.6f);
		keyTop.transform.position = pos + new Vector3(0, bodyArea.height + topAreaHalf.height - partsPositionOffset);
		keyBody.transform.position = pos;
	}

	private void UpdateFade()
	{
		// Holdable keys keep their full colour while they are held.
		if (canHold)
			return;

		Color color = GetComponent<SpriteRenderer>().color;
		// fade only has alpha, so alpha drops by FADE_SPEED / Game.speed per second, while the
		// overlay is cleared at once.
		color -= fade * Time.deltaTime;

		GetComponent<SpriteRenderer>().color = color;
		keyFace.GetComponent<SpriteRenderer>().color = color;
		keyBottom.GetComponent<SpriteRenderer>().color = color;
		keyTop.GetComponent<SpriteRenderer>().color = color;
		keyBody.GetComponent<SpriteRenderer>().color = Color.clear;
	}

	protected int CheckForHold(int collisionID)
	{
		// Returns the index of the first touch that has not ended or been cancelled and whose
		// finger id matches, or -1.
		for (int i = 0; i < input.myTouches.Length; i++)
		{
			Touch myTouch = input.myTouches[i];
			if (myTouch.fingerId == collisionID && myTouch.phase != TouchPhase.Ended && myTouch.phase != TouchPhase.Canceled)
			{
				return i;
			}
		}
		
		return -1;
	}

	protected void UpdateHold()
	{
		if (!canHold)
			return;
		
		if (game.input.type == InputControl.TYPE_MOBILE)
		{
			// Losing the tapping finger ends the hold, and nothing outside Init sets canHold true
			// again.
			int touchIndex = CheckForHold (collisionID);
			canHold = touchIndex != -1 ? canHold : false;
			if (!canHold)
				return;
			
			Touch thisTouch = input.myTouches[touchIndex];
			Vector2 screenPos = canHold ? game.input.GetScreenTouch(thisTouch) : new Vector2(-666, -666);
			bool hit = screenPos.x != -666 ? CheckBounds(screenPos) : false;
			
			if (pointsTotal > 1 && canHold && hit)
			{
				// The overlay grows while the touch stays inside the hit area. Once its y scale
				// passes the body's, the hold is complete: the big bonus is added, the overlay is
				// clamped to full size and stars appear at the top.
				keyBody.transform.localScale += new Vector3(0, speed.y * 3.0f * Time.deltaTime);
				if (keyBody.transform.localScale.y > transform.localScale.y)
				{
					game.scoreControl.UpdateTapScore(ScoreController.POINTS_BIG);
					keyBody.transform.localScale = transform.localScale;
					game.AddStars(transform.position + new Vector3(0, bodyArea.height));
					canHold = false;
				}
			}
		}
		else
		{
			// Any release of the single pointer ends the hold, and the overlay grows at two thirds
			// of the mobile rate.
			canHold = input.screenPressed ? canHold : false;
			if (!canHold)
				return;

			Vector2 screenPos = canHold ? game.input.GetScreenTouch() : new Vector2(-666, -666);
			bool hit = screenPos.x != -666 ? CheckBounds(screenPos) : false;
			
			if (pointsTotal > 1 && canHold && hit)
			{
				keyBody.transform.localScale += new Vector3(0, speed.y * 2.0f * Time.deltaTime);
				if (keyBody.transform.localScale.y > transform.localScale.y)
				{
					game.scoreControl.UpdateTapScore(ScoreController.POINTS_BIG);
					keyBody.transform.localScale = transform.localScale;
					game.AddStars(transform.position + new Vector3(0, bodyArea.height));
					canHold = false;
				}
			}
		}
	}
	
	protected virtual void SetPos(bool startFromTop = false, bool linearOrder = true)
	{
		// Without a previous key, the key starts on the floor or, when startFromTop is set, ten
		// top heights above the screen.
		float posY = startFromTop ? Game.screenArea.yMax + topArea.height * 10.0f : Game.screenArea.yMin + topArea.height;
		
		int[] possiblePos = new int[]{0, 1, 2, 3};
		KeyController lastKey = GetLastKey();
		if (lastKey != null)
		{
			// The new key's lane always neighbours the last non-coin key's lane: lane 1 allows 0
			// or 2, while lane 0 allows only 1.
			switch (lastKey.posIndex)
			{
			case 0:
				possiblePos = new int[] { 1 };
				break;
			case 1:
				possiblePos = new int[] { 0, 2 };
				break;
			case 2:
				possiblePos = new int[] { 1, 3 };
				break;
			case 3:
				possiblePos = new int[] { 2 };
				break;
			}
			
			if (linearOrder)
				posY = lastKey.GetTopPos().y + topArea.height;
		}
		
		// Random.Range on ints excludes the upper bound, so every listed lane can be picked.
		posIndex = possiblePos[Random.Range(0, possiblePos.Length)];
		float pos = startPositions[posIndex];
		transform.position = new Vector3(pos, posY);
	}

	public Vector3 GetTopPos()
	{
		// Body height plus one full top height gives the upper edge of the top cap.
		return transform.position + new Vector3(0, bodyArea.height + topArea.height);
	}

	public void StackLinear(bool setFirstToFloor = true)
	{
		// Walks keys in list order so each key is placed after its predecessor has already moved.
		for (int i = 0; i < game.keys.Count; i++)
		{
			KeyController thisKey = game.keys[i];
			if (i == 0)
			{
				// The first key drops back to the floor only when it is flagged off screen and
				// setFirstToFloor is true.
				if (thisKey.keyOffScreen && setFirstToFloor)
					thisKey.transform.position = new Vector3(thisKey.transform.position.x, Game.screenArea.yMin + thisKey.topArea.height);
			}
			else
			{
				if (thisKey.type == KEY_TYPE_COIN)
				{
					KeyController prevKey = thisKey.GetPreviousKey();
					thisKey.transform.position = new Vector3(thisKey.transform.position.x, prevKey.transform.position.y);
				}
				else
				{
					KeyController prevKey = thisKey.GetPreviousKey();
					thisKey.transform.position = new Vector3(thisKey.transform.position.x, prevKey.GetTopPos().y + thisKey.topArea.height);
				}
			}
			thisKey.UpdateKeyParts(thisKey.transform.position);
		}
	}

	public KeyController GetLastKey()
	{
		// Scans from the end and skips coins; returns null when the list is empty or holds only
		// coins.
		for (int i = game.keys.Count - 1; i > -1; i--)
		{
			if (game.keys[i].type != KEY_TYPE_COIN)
			{
				return game.keys[i];
			}
		}
		return null;
	}
	
	public KeyController GetPreviousKey()
	{
		int index = game.keys.IndexOf(this) - 1;
		// Returns null for the first key in the list.
		return index != -1 ? game.keys[index] : null;
	}

	protected virtual float CalcHeight()
	{
		// The next index wraps to 0 for the last chord, but that value is then replaced by the
		// song length, so the last key runs to the end of the song.
		int nextIndex = chordIndex < MidiManager.songData.Count - 1 ? chordIndex + 1 : 0;
		int nextSample = MidiManager.songData[nextIndex][0][3];
		int thisSample = MidiManager.songData[chordIndex][0][3];
		if (chordIndex == MidiManager.songData.Count - 1)
		{
			nextSample = SongDataManager.SONG_LENGTH[SongDataManager.INDEX];
		}
		int deltaSamples = nextSample - thisSample;
		// Converts the sample difference into a time, which SetKeyDimensions multiplies by
		// FALL_SPEED.
		length = SynthHelper.getTimeFromSample(MidiManager.SAMPLE_RATE, deltaSamples);
		return length;
	}
	
	protected virtual int CalcPoints()
	{
		int nextIndex = chordIndex < MidiManager.songData.Count - 1 ? chordIndex + 1 : 0;
		// Positions are divided by 1000 before subtracting, which truncates each one; for the last
		// chord, the song length over 1000 is added to the first chord's value. Example: 40000 and
		// 52000 give 40 and 52, a difference of 12; with MIN_KEY_LENGTH 6 that is 2 points, enough
		// to make the key holdable.
		int nextSample = MidiManager.songData[nextIndex][0][3] / 1000;
		int thisSample = MidiManager.songData[chordIndex][0][3] / 1000;
		if (chordIndex == MidiManager.songData.Count - 1)
		{
			nextSample += SongDataManager.SONG_LENGTH[SongDataManager.INDEX] / 1000;
		}

		int deltaSamples = nextSample - thisSample;

		int points = deltaSamples / SongDataManager.MIN_KEY_LENGTH[SongDataManager.INDEX];
		return points;
	}
	
	public virtual void CheckForOffScreen()
	{
		switch (MidiManager.state)
		{
		// In play, a key missed past the floor reverses the fall speed and starts
		// game over. Once a reversed key is back above the floor, keys are stacked again and the
		// reverse stops.
		case MidiManager.STATE_GAME:
		{
			if (state == STATE_BEFORE_TAP)
			{
				if (keyTop.transform.position.y + topAreaHalf.height <= Game.screenArea.y)
				{
					keyOffScreen = true;
					// speed is static, so reversing it sends every key upward, not just this one.
					speed = new Vector3(0, FALL_SPEED / Game.speed);
					speed.y = -speed.y;
					game.StartCoroutine("GameOverKeyOffScreen");
				}
			}
			else if (state == STATE_AFTER_TAP)
			{
				if (keyTop.transform.position.y + topAreaHalf.height <= Game.screenArea.y)
				{
					RemoveKey();
				}
			}
			else if (state == STATE_REVERSE)
			{
				// Only the key that went off screen ends the reverse, once its bottom cap is back
				// above the floor.
				if (keyOffScreen && keyBottom.transform.position.y - topAreaHalf.height >= Game.screenArea.y)
				{
					StackLinear();
					game.OnStopReverse();
				}
			}
			break;
		}
		// In autoplay, keys tap themselves when they reach the floor.
		case MidiManager.STATE_AUTO_PLAY:
		{
			if (state == STATE_BEFORE_TAP)
			{
				if (keyBottom.transform.position.y - topAreaHalf.height <= Game.screenArea.y)
				{
					OnCollision();
				}
			}
			else if (state == STATE_AFTER_TAP)
			{
				if (keyTop.transform.position.y + topAreaHalf.height <= Game.screenArea.y)
				{
					RemoveKey();
				}
			}
			break;
		}
		}
	}

	protected virtual void OnCollision()
	{
		// Reports the chord before the state changes. Parts are repositioned afterwards because
		// the dead animation sets partsPositionOffset to 0.
		game.midiControl.OnKeyPress(chordIndex);
		state = STATE_AFTER_TAP;
		SetKeyAnimation(KEY_ANIMATION_STATE_DEAD);
		UpdateKeyParts(transform.position);
	}
	
	protected virtual bool CheckBounds(Vector2 pos)
	{
		collisionArea = CalculateHitArea();
		bool hit = collisionArea.Contains(pos);
		return hit;
	}
	
	protected virtual Rect CalculateHitArea(bool inputDelay = true, float padding = 0.3f)
	{
		Rect collider = new Rect();
		float frameDelay;
		float screenQuarter = Game.screenArea.width / 4f;
		float xPos = Game.screenArea.x + posIndex * screenQuarter;
		float width = screenQuarter;
		float yPos = transform.position.y - topArea.height;
		float height = bodyArea.height + topArea.height * 2;
		
		if (game.includeDelay && game.fps < 40) // Based on FPS
		{
			frameDelay = speed.y * 4.2f * 2 * Time.deltaTime;
			collider = new Rect(xPos - padding, yPos - padding * 2, width + padding * 2, height + padding * 4);
		}
		else
		{
			frameDelay = speed.y * 4.0f * Time.deltaTime;
			collider = new Rect(xPos - padding, yPos - padding, width + padding * 2, height + padding * 2);
		}
		
		if (inputDelay)
			collider.y += frameDelay;
		
		return collider;
	}

	public virtual Collision CheckCollision(Vector2 touchPos, int targetKeyIndex,  int fingerID = -1)
	{
		Collision collisionType = Collision.miss;
		bool hit = CheckBounds(touchPos);
		
		if (hit)
		{
			// A hit counts as target only for the chord the caller expects and only before the key
			// is tapped; any other hit inside the bounds is notTarget.
			collisionType = chordIndex == targetKeyIndex && state == STATE_BEFORE_TAP ? Collision.target : Collision.notTarget;
			if (collisionType == Collision.target)
			{
				OnCollision();
				game.AddStars(touchPos);
				StartCoroutine(WaitThenUpdate());
				// Stored so UpdateHold can follow the same finger.
				collisionID = fingerID;
			}
		}
		
		return collisionType;
	}

    private IEnumerator WaitThenUpdate()
    {
        // The small tap points arrive START_HEIGHT, 0.2 seconds, after the tap.
        yield return new WaitForSeconds(START_HEIGHT);
        game.scoreControl.UpdateTapScore(ScoreController.POINTS_SMALL);
    }
	
	protected virtual void RemoveKey()
	{
		state = STATE_HIDDEN;
		game.RemoveKey(this, -1, true);
		// Moves the key to the same off-screen point used in Awake and disables it rather than
		// destroying it; CleanUp is the path that destroys.
		transform.position = Vector3.one * Game.screenArea.height;
		keyFace.transform.position = transform.position;
		keyBottom.transform.position = transform.position;
		keyTop.transform.position = transform.position;
		keyBody.transform.position = transform.position;
		
		SetEnable(false);
	}
	
	protected virtual void SetEnable(bool val)
	{
		// Switches the component off and deactivates the body together with all four parts.
		enabled = val;
		gameObject.SetActive(val);
		keyBottom.gameObject.SetActive(val);
		keyTop.gameObject.SetActive(val);
		keyBody.gameObject.SetActive(val);
		keyFace.gameObject.SetActive(val);
	}

	public void CleanUp()
	{
		// The parts are separate objects, so each one is destroyed explicitly along with this one.
		Destroy(keyFace);
		Destroy(keyTop);
		Destroy(keyBottom);
		Destroy(keyBody);
		Destroy(gameObject);
	}
}

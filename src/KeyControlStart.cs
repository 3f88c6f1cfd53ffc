/*
 * A start key of fixed height that is worth no points and cannot be held; tapping it begins the
 * game. A touch inside its lane reports notTarget. Only while the key is in STATE_STILL does that
 * touch also switch it to after-tap and call game.OnStart, so later touches do nothing more. The
 * key is removed and destroyed once its top passes the screen bottom.
 */
using System.Linq;
using UnityEngine;

public class KeyControlStart : KeyController
{
    public const float HEIGHT = 0.29f;	// Start Key height should always be the same, regardless of the song's notel ength

	public KeyControlStart() {}

	// overrides
    public override void Init(int chordIndex, int type, Game game)
    {
        // Controller Things
        base.Init(chordIndex, type, game);
    }

	/// <summary>
	/// Zero points also makes canHold false in the base Init, so no hold overlay or hold scoring
	/// applies.
	/// </summary>
	protected override int CalcPoints()
	{
		return 0;
	}

	protected override float CalcHeight()
	{
		return HEIGHT;
	}

	public override KeyController.Collision CheckCollision(Vector2 touchPos, int targetKeyIndex, int fingerID = -1)
	{
		Collision collisionType = Collision.miss;
		bool hit = CheckBounds(touchPos);
		if (hit)
		{
			collisionType = Collision.notTarget;
			if (state == STATE_STILL)
				OnCollision ();
		}
		
		return collisionType;
	}
	
	protected override bool CheckBounds(Vector2 pos)
	{
		float screenQuarter = Game.screenArea.width / 4f;
		Vector2 colliderXAndWidth = new Vector2(Game.screenArea.x + posIndex * screenQuarter, screenQuarter);
		// The area starts half a top height below the bottom cap and spans the body plus two top
		// heights. Unlike the base hit area, it has no padding and no frame-delay shift.
		Vector2 colliderYAndHeight = new Vector2(keyBottom.transform.position.y - topAreaHalf.height, bodyArea.height + topArea.height * 2);
		
		collisionArea = new Rect(colliderXAndWidth.x, colliderYAndHeight.x, colliderXAndWidth.y, colliderYAndHeight.y);
		bool hit = collisionArea.Contains(pos);
		
		return hit;
	}
	
	protected override void UpdateKeyParts(Vector3 pos)
	{
		keyBottom.transform.position = pos - new Vector3(0, topAreaHalf.height - partsPositionOffset);
		// Places the face at the full half body height, not the 0.6 fraction the base uses, which
		// centres it on the body.
		keyFace.transform.position = pos + new Vector3(0, bodyAreaHalf.height);
		keyTop.transform.position = pos + new Vector3(0, bodyArea.height + topAreaHalf.height - partsPositionOffset);
		keyBody.transform.position = pos;
	}

	protected override void OnCollision()
	{
		// Moved to after-tap before OnStart so that a second tap no longer matches the still state.
		state = STATE_AFTER_TAP;
		game.OnStart();
	}
    
	protected override void SetKeyDimensions(float length, bool reset = true)
	{
		topArea = new Rect(0, 0, keyTop.GetComponent<Renderer>().bounds.size.x, keyTop.GetComponent<Renderer>().bounds.size.y);
		topAreaHalf = new Rect(0, 0, keyTop.GetComponent<Renderer>().bounds.size.x * 0.5f, keyTop.GetComponent<Renderer>().bounds.size.y * 0.5f);
		
		// MIN_KEY_LENGTH[0] replaces FALL_SPEED as the multiplier, so with HEIGHT 0.29 the body's
		// rendered height becomes that product minus two top heights.
		Vector3 goal = new Vector3(transform.position.x, SongDataManager.MIN_KEY_LENGTH[0] * length - topArea.height * 2);
		float newSize = Mathf.Abs(goal.y);
		base.gameObject.transform.localScale = NewScale (base.gameObject, newSize);
		
		bodyArea = new Rect(0, 0, base.GetComponent<Renderer>().bounds.size.x, base.GetComponent<Renderer>().bounds.size.y);
		bodyAreaHalf = new Rect(0, 0, base.GetComponent<Renderer>().bounds.size.x * 0.5f, base.GetComponent<Renderer>().bounds.size.y * 0.5f);
	}

	public override void CheckForOffScreen()
	{
		// Ignores the game state: there is no game over here, only removal once the top cap leaves
		// the screen.
		if (keyTop.transform.position.y + topAreaHalf.height < Game.screenArea.y)
			RemoveKey();
	}

	protected override void RemoveKey()
	{
		game.RemoveKey(this, 0, false);
		CleanUp();
	}
}

/*
 * A collectible coin tied to the key that was last in game.keys when it was created: it copies
 * that key's length, scale and Y and takes a lane away from it. A touch that is not a miss adds
 * stars and one point of tap score and switches the coin to its tapped look. Off-screen handling
 * depends on the MIDI state, with autoplay collecting the coin by itself, and removal hands it
 * back to the game's coin pool.
 */
using System;
using UnityEngine;

public class KeyControlCoin : KeyController {

	public override void Init (int chordIndex, int type, Game game) {
		// target is set before base.Init; CalcHeight, SetKeyDimensions and SetPos below all read
		// it.
		target = game.keys [game.keys.Count - 1];
		//Keyの終点にアイテムを置く
		base.Init(chordIndex, type, game);
	}

	//自分自身の長さ
	protected override float CalcHeight() {
		return (target.length);
	}

	//見た目サイズをManage。
	//画面サイズが変わらない限り、見た目は自分固定
	protected override void SetKeyDimensions (float length, bool reset = true)
	{
		// Top and body sizes come from the rendered bounds; the body bounds are read after the
		// target's scale is copied, so they match it.
		topArea = new Rect (0, 0, keyTop.GetComponent<Renderer> ().bounds.size.x, keyTop.GetComponent<Renderer> ().bounds.size.y);
		topAreaHalf = new Rect (0, 0, keyTop.GetComponent<Renderer> ().bounds.size.x * 0.5f, keyTop.GetComponent<Renderer> ().bounds.size.y * 0.5f);
		transform.localScale = target.transform.localScale;
		bodyArea = new Rect (0, 0, GetComponent<Renderer> ().bounds.size.x, GetComponent<Renderer> ().bounds.size.y);
		bodyAreaHalf = new Rect (0, 0, GetComponent<Renderer> ().bounds.size.x * 0.5f, GetComponent<Renderer> ().bounds.size.y * 0.5f);
	}

	protected override int CalcPoints ()
	{
		return 1;
	}

	protected override void UpdateKeyParts( Vector3 pos ) {
		keyBottom.transform.position = pos - new Vector3 (0, topAreaHalf.height - partsPositionOffset);
		keyFace.transform.position = pos + new Vector3 (0, bodyAreaHalf.height);
		keyTop.transform.position = pos + new Vector3 (0, topAreaHalf.height + bodyArea.height - partsPositionOffset);
		keyBody.transform.position = pos;
	}

	//IntroやPlayの時はX位置をそれぞれのkeyで設定しなければいけない
	protected override void SetPos(bool startFromTop = true, bool linearOrder = false)
	{
		// The lane depends on the target's lane: 0 gives lane 2 or 3, 1 gives 3, 2 gives 0 and 3
		// gives 0 or 1, and any other value allows all four. Random.Range with int arguments
		// excludes its upper bound, so each listed lane can be picked.
		int[] posIndexes = {0, 1, 2, 3};
		switch (target.posIndex) {
		case 0:
			posIndexes = new int[]{ 2, 3 };
			break;
		case 1:
			posIndexes = new int[]{ 3 };
			break;
		case 2:
			posIndexes = new int[]{ 0 };
			break;
		case 3:
			posIndexes = new int[]{ 0, 1 };
			break;
		}
		posIndex = posIndexes [UnityEngine.Random.Range(0, posIndexes.Length)];
		float tempX = startPositions [posIndex];
		float tempY = target.transform.position.y;
		transform.position = new Vector3 (tempX, tempY);
	}

	public override Collision CheckCollision(Vector2 touchPos, int targetKeyIndex, int fingerID = -1) {
		// -1 goes to the base check in place of targetKeyIndex; any result other than miss counts
		// as a pickup.
		Collision cType = base.CheckCollision (touchPos, -1, fingerID);
		if (cType != Collision.miss)
		{
			OnCollision ();
			game.AddStars (touchPos);
			game.scoreControl.UpdateTapScore (1f, false);
		}
		return cType;
	}

	protected override void OnCollision() {
		//アイテムの場合はこんな感じ
		state = STATE_AFTER_TAP;
		SetKeyAnimation (KEY_ANIMATION_STATE_DEAD);
		UpdateKeyParts (transform.position);
	}

	public override void CheckForOffScreen() {
		switch (MidiManager.state)
		{
			//キーは流れてくるが、演奏するわけではない
			case MidiManager.STATE_GAME:
				//到達したら消える
				if (state == STATE_BEFORE_TAP)
				{
					if (keyTop.transform.position.y + topArea.height * 0.5f < Game.screenArea.y)
						RemoveKey ();
				}
				//到達したら光って消える
				if (state == STATE_AFTER_TAP)
				{
					if (keyTop.transform.position.y + topAreaHalf.height < Game.screenArea.y)
						RemoveKey ();
				}
				break;
			//update()→ここ→gameのCollision判定で変わる
			//画面に到達したら自動的に光って消える
			case MidiManager.STATE_AUTO_PLAY:
				// In autoplay the coin collects itself once its bottom reaches the screen's lower
				// edge, and a later check removes it after its top passes that edge.
				if (state == STATE_BEFORE_TAP)
				{
					if (keyBottom.transform.position.y - topAreaHalf.height < Game.screenArea.y)
						OnCollision ();
				}
				else if (state == STATE_AFTER_TAP)
				{
					if (keyTop.transform.position.y + topAreaHalf.height < Game.screenArea.y)
						RemoveKey ();
				}
				break;
		}
	}


	protected override void RemoveKey () {
		state = STATE_HIDDEN;
		SetEnable (false);
		game.RemoveKeyCoin (this);
		// All parts are parked together at screenArea.height on every axis, where Game also places
		// pooled objects.
		transform.position = Vector3.one * Game.screenArea.height;
		keyFace.transform.position = transform.position;
		keyBottom.transform.position = transform.position;
		keyTop.transform.position = transform.position;
		keyBody.transform.position = transform.position;

	}
}

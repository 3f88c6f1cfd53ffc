/*
 * Animates a tappable sprite and harvests it. FallShimeji drops it to a random spot, turns on its
 * collider and then hands off to OnMoveStart, which wanders it around. CollectShimeji runs once
 * per object. A rare id that has not been tweeted opens a share dialog. Share dialogs go through a
 * static queue shared by every instance, so only one is open at a time. Otherwise, or once the
 * dialog closes, CoCollect flies the object to a fixed point and OnCollected adds hearts, records
 * the catch in the zukan, saves and destroys it.
 */
using UnityEngine;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System;
using Ralsafen.Data.Model.Master;
using Ralsafen.Data.Model.User;

namespace Ralsafen.Ikusei
{
public class ShimejiObject : MonoBehaviour
{
	public	int			id;
	protected	bool	IsTouched;
	private		bool	IsMoving;
	public	UISprite	sprite;
	public	EnokiEffect	ee;	
	/// <summary>
	/// Holds pending ShowShare coroutines. The head is the running one, and Dequeue starts the
	/// next.
	/// </summary>
	static private List<IEnumerator>	SendQueue = new List<IEnumerator> ();
	
	void Update ()
	{
		if (IsMoving)
		{
			// Maps y in [-250, 300] to depth [570, 20], so lower objects draw on top. For example,
			// y = 100 gives depth 220.
			sprite.depth	= 320-(int)transform.localPosition.y;
		}
	}
	
	public void OnFallStart ()
	{
		StartCoroutine (FallShimeji ());
	}
	
	IEnumerator FallShimeji ()
	{
		sprite.depth	= 900;
		// 移動中は消去
		Destroy (GetComponent<TweenPosition> ());
		yield return null;
		
		// 落ちる
		float	duration	= UnityEngine.Random.Range (1.5F, 2.5F);
		// The fall tween's finish callback starts wandering, so the wander tween replaces the fall
		// one.
		TweenPosition.Begin (gameObject, duration, RandomPosition ()).onFinished = new List<EventDelegate> {
			new EventDelegate (this, "OnMoveStart")
		};
		yield return new WaitForSeconds (duration);
		yield return null;
		
		// 吸着
		sprite.GetComponent<BoxCollider> ().enabled	= true;
		ee.Animation (id);
	}
	
	public void OnMoveStart ()
	{
		IsMoving			= true;
		
		float	waitBeginTime		= 0.1F;
		float	duration			= UnityEngine.Random.Range (5F, 9F);
		
		// On half the calls the object flips before it moves, and movement waits until the flip
		// ends.
		if (UnityEngine.Random.Range (0, 2) == 0)
		{
			waitBeginTime				= UnityEngine.Random.Range (1F, 2F);
			float	key2			= UnityEngine.Random.Range (0.25F, 0.35F);
			float	key3			= UnityEngine.Random.Range (0.45F, 0.75F);
			float	key4			= UnityEngine.Random.Range (0.85F, 0.9F);
			// The curve snaps between 0 and 1 at 0.0001, key2, key3 and key4. Scale therefore
			// jumps between its start and mirrored x, and ends back at the start because the curve
			// ends at 0.
			TweenScale.Begin (
				gameObject,
				waitBeginTime,
				new Vector3 (-1.0F, 1.0F, 1.0F)
			).animationCurve = new AnimationCurve (
				new Keyframe (0,0,0,0),
				new Keyframe (0.0001F,1,0,0),
				new Keyframe (key2,1,0,0),
				new Keyframe (key2 + 0.0000001F,0,0,0),
				new Keyframe (key3,0,0,0),
				new Keyframe (key3 + 0.0000001F,1,0,0),
				new Keyframe (key4,1,0,0),
				new Keyframe (key4 + 0.0000001F,0,0,0),
				new Keyframe (1,0,0,0)
			);
		}
		
		// Starts after waitBeginTime, which is 0.1 s or the flip length.
		TweenPosition.Begin (gameObject, duration, RandomPosition ()).delay = waitBeginTime;
	}
	
	Vector3 RandomPosition ()
	{
		float	heightPos	= UnityEngine.Random.Range (-250F, 300F);
		float	widthPos	= UnityEngine.Random.Range (-180F, 180F);
		// Yields x in [-180, 180], y in [-250, 300] and z 0.
		return new Vector3 (0, 1, 0) * heightPos + new Vector3 (1, 0, 0) * widthPos;
	}
	
	public virtual void CollectShimeji ()
	{
		// 2重に反応しないように
		if (IsTouched)
		{
			return;
		}
		IsTouched		= true;
		
		// The sound plays here for every first touch. A rare, untweeted object defers collection
		// until OnTweet.
		if (RareTweet ())
		{
			return;
		}
		
		StartCoroutine (CoCollect ());
	}
	
	private	bool	RareTweet ()
	{
		var	isRare		= Data.Model.Master.Shimeji.Data.Where (o => o.id == id).First ().rare != 0;
		var	isTweeted	= Data.Model.User.Ikusei.Instance.IsTweeted (id);
		SEManager.instance.Play (isRare ? SEType.EFFECT_003 : SEType.EFFECT_008);
		if (isRare && !isTweeted)
		{
			Enqueue (ShowShare (Data.Model.Master.Shimeji.Data.Where (o => o.id == id).First ().name));
			return true;
		}
		return false;
	}
	
	private void Enqueue (IEnumerator routine)
	{
		SendQueue.Add (routine);
		// The routine starts at once only when the queue was empty, otherwise Dequeue starts it
		// later.
		if (routine == SendQueue.First ())
		{
			StartCoroutine (routine);
		}
	}
	
	private void Dequeue ()
	{
		SendQueue.RemoveAt (0);
		
		if (SendQueue.Any ())
		{
			StartCoroutine (SendQueue.First ());
		}
	}
	
	IEnumerator ShowShare (string text)
	{
		GameObject	dialog			= DialogControl.CreateWindow (text, ButtonType.いいえ | ButtonType.はい, this, "OnTweet");
		dialog.GetComponent<UIWidget> ().height = 656;
		dialog.transform.GetChild (1).localPosition	= Vector3.down * 233;
		
		var	title	= dialog.transform.GetChild (0).GetComponent<UILabel> ();
		int	fontsize			= title.fontSize;
		int	titleWidth			= title.width;
		var	texture				= Resources.Load<Texture> (string.Format ("Ikusei/Chr/Tw_simeji_{0:D2}", id));
		var	picture				= NGUITools.AddWidget<UITexture> (dialog);
		
		picture.depth			= 50;
		picture.mainTexture		= texture;
		picture.MakePixelPerfect ();
		
		// サイズ変更
		var	org_width	= picture.width;
		var	org_height	= picture.height;
		// Both sides are scaled by 960 / Screen.height. On a 1920-high screen, a 400×300 image
		// becomes 200×150.
		picture.height	= (int)(org_height * 960F / Screen.height);
		picture.width	= (int)(org_width * 960F / Screen.height);
		// The font size is scaled by the same ratio as the image.
		title.fontSize			= (int)(title.fontSize * 960F / Screen.height);
		title.transform.localPosition	= Vector3.up * (- 10 + picture.height/2F);
		title.depth				= 60;
		
		texture				= Resources.Load<Texture> (string.Format ("Ikusei/Chr/Tw_BG_{0:D2}", Data.Model.User.Ikusei.Instance.KankyoId));
		var	backsp			= NGUITools.AddWidget<UITexture> (dialog);
		backsp.depth		= 40;
		backsp.mainTexture	= texture;
		backsp.height		= picture.height;
		backsp.width		= picture.width;
		
		yield return null;	// こうしないとゲームオブジェクトごと消えるのでちょっと待つ
		
		// Resources.Unloadしたいけど、ウィンドウ閉じても血迷ったようにすぐ消えるんだよなぁ…
		
		texture	= null;
		Resources.UnloadUnusedAssets ();
		
		title.width	= picture.width;
		
		yield return new WaitForSeconds (0.3F);
		
		yield return new WaitForEndOfFrame ();
		// This assumes the image is centered on screen, and grabs a rectangle of its unscaled
		// pixel size. For example, 1080×1920 with 400×300 gives x 340, y 810.
		int		x			= (int)(Screen.width/2F	- org_width/2F);
		int		y			= (int)(Screen.height/2F	- org_height/2F);
		Debug.LogFormat (" x : {0}, y : {1}, Screen.width : {2}, Screen.height : {3})", x, y, Screen.width, Screen.height);
		var		tex			= new Texture2D (org_width, org_height, TextureFormat.RGB24, false);
		tex.ReadPixels (new Rect (x, y, org_width, org_height), 0, 0);
		tex.Apply ();
		
		// テクスチャをスクリプトに渡す
		TwitterScript.instance.texture	= tex;
		
		var	capturesp			= NGUITools.AddWidget<UITexture> (dialog);
		capturesp.depth		= 70;
		capturesp.mainTexture	= tex;
		capturesp.height		= picture.height;
		capturesp.width		= picture.width;
		float	duration	= 0.15F;
		// The captured copy starts at the picture's shown size and grows to the original pixel
		// size.
		TweenHeight.Begin (capturesp, duration, org_height);
		TweenWidth.Begin (capturesp, duration, org_width);
		
		Destroy (picture.gameObject);
		Destroy (backsp.gameObject);
		
		title.transform.localPosition	= Vector3.up * 291;
		title.text				= title.text + "を収穫しました。\nTwitterに投稿して\n追加のハートを受け取りましょう。";
		title.fontSize			= fontsize;
		title.width				= titleWidth;
	}
	
	void OnTweet ()
	{
		// Collection and Dequeue run for either button, so the next queued dialog opens.
		StartCoroutine (CoCollect ());
		Dequeue ();
		
		// 糞オブジェクトの消滅タイミングがわからんので
		UIButton	button		= UIButton.current;
		if (button == null)
		{
			return;
		}
		
		ButtonObject	btnobj		= button.GetComponent<ButtonObject>();
		// Only the はい button credits the tweet.
		if (btnobj.type == ButtonType.はい)
		{
			TwitterScript.instance.Rare (id);
		}
	}
	
	protected virtual IEnumerator CoCollect ()
	{
		// 移動中は消去
		Destroy (GetComponent<TweenPosition> ());
		yield return null;
		
		float	duration	= UnityEngine.Random.Range (2.0F, 2.5F);
		// Every collected object flies to (194, -304) while fading out.
		Vector3	to			= Vector3.down * 304 + Vector3.right * 194;
		TweenPosition.Begin (gameObject, duration, to);
		TweenAlpha.Begin (gameObject, duration, 0.0F);
		
		yield return new WaitForSeconds (duration);
		yield return null;
		
		OnCollected ();
	}
	
	void OnCollected ()
	{
		// ゲージ伸ばす
		GoalObject.Instance.ScaleGoal ();
		AddHeart ();
		AddZukan ();
		
		// ゲームオブジェクト消そう
		Destroy (gameObject);
	}
	
	void AddHeart ()
	{
		// データにプラスしとけ
		var heart			= Data.Model.Master.Shimeji.Data.Where (o => o.id == id).First ().heart;
		Header.Instance.Heart	+= heart;
		
		GoalObject.Instance.PopUpHeart (heart);
	}
	
	void AddZukan ()
	{
		// userdataから生き物を削除
		Data.Model.User.Ikusei.Instance.Shimeji.Remove (id);
		
		// ユーザーデータに記録
		// 検索
		var	zukan		= Data.Model.User.Ikusei.Instance.Zukan;
		// Matching is on the id. The first catch creates a record with Total 1, and later catches
		// add 1.
		var search		= zukan.Where (o => o.Id == id);
		
		if (search.Any ())
		{
			search.First ().Total	+= 1;
		}
		else
		{
			// 無かったら新規登録
			Data.Model.User.Shimeji	shimeji		= new	Data.Model.User.Shimeji ();
			shimeji.Id				= id;
			shimeji.Total			= 1;
			shimeji.FirstHarvestDate	= DateTime.Now;
			zukan.Add (shimeji);
		}
		Data.Model.User.Ikusei.Save ();
	}
}
}

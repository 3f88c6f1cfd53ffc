/*
 * Drives a confirmation dialog. CreateBtn clones the first button under the dialog background once
 * for each flag set in a ButtonType mask, gives each clone a sprite and an optional click
 * callback, then removes the template and lays out the grid. OnClose plays the panel's tween
 * backwards, fades the mask and destroys the dialog when the tween ends, while OnCloseMe destroys
 * it at once. Child 0 is used as the black mask and child 1 as the sliding panel.
 */
using UnityEngine;
using System;
using System.Collections;

namespace Ralsafen
{
namespace Ikusei
{
public class DialogObject : MonoBehaviour
{
	[SerializeField] public GameObject ItemPrefab;

	private bool isDestroyed = false;

	public void OnClose()
	{
		// The flag makes repeated close clicks during the exit animation do nothing, so the tween
		// and fade start only once.
		if(isDestroyed)return;
		isDestroyed = true;
		UITexture blackMask = transform.GetChild(0).GetComponent<UITexture>();
		blackMask.depth = 100;
		TweenPosition tp = transform.GetChild(1).GetComponent<TweenPosition>();
		tp.PlayReverse();
		TweenAlpha.Begin(blackMask.gameObject, tp.duration, 0);
		// Destruction waits for the tween duration so the reverse slide and the fade can finish
		// first.
		Destroy(gameObject, tp.duration);
		Resources.UnloadUnusedAssets();
	}

	public void OnCloseMe()
	{
		Destroy(gameObject);
	}

	///
	/// 確認ダイアログのボタンを作成
	///
	public void CreateBtn(ButtonType buttons, MonoBehaviour target, string methodName)
	{
		StartCoroutine(CoCreateBtn(buttons, target, methodName));
	}
	IEnumerator CoCreateBtn(ButtonType buttons, MonoBehaviour target, string methodName)
	{
		Transform bgTransform = transform.GetChild(1).GetChild(1);
		GameObject baseObj = bgTransform.GetChild(0).gameObject;

		foreach (ButtonType btn in Enum.GetValues(typeof(ButtonType)))
		{
			// Only flags set in the mask make a button; for example, はい|いいえ gives two clones, each
			// named after its value.
			if ((buttons & btn) == 0) continue;
			yield return null;

			GameObject obj = NGUITools.AddChild(bgTransform.gameObject, baseObj);
			obj.name = btn.ToString();

			// Any other value keeps sprite 5, and the number is written as two digits, so 2
			// becomes "sw_02".
			int spriteNo = 5;
			switch (btn)
			{
				case ButtonType.はい:
					spriteNo = 2;
					break;
				case ButtonType.いいえ:
					spriteNo = 3;
					break;
				case ButtonType.閉じる:
					spriteNo = 6;
					break;
			}
			obj.GetComponent<UISprite>().spriteName = string.Format("sw_{0:D2}", spriteNo);

			// onClick に Controller のイベントを追加
			ButtonObject bo = obj.GetComponent<ButtonObject>();
			bo.type = btn;
			if (target != null && !string.IsNullOrEmpty(methodName))
			{
				EventDelegate del = new EventDelegate(target, methodName);
				obj.GetComponent<UIButton>().onClick.Add(del);
			}
		}
		Destroy(baseObj);
		// 何故かFrame飛ばさなければ並ばないのでCoroutineに入れておく
		yield return null;
		bgTransform.GetComponent<UIGrid>().Reposition();
	}
}
}
}

/*
 * Animates the goal sprite and spawns floating heart labels. ScaleGoal plays a sound and restarts
 * a coroutine that squashes and stretches the sprite through timed TweenScale steps. It stops any
 * run in progress first, so two sequences never drive the same scale. PopUpHeart adds a heart
 * prefab under IkuseiControl, points its tween to rise 960 units from near the goal and destroys
 * it after 2 s.
 */
using UnityEngine;
using System;
using System.Collections;

namespace Ralsafen
{
namespace Ikusei
{
public class GoalObject : SingletonMonoBehaviour<GoalObject>
{
	private UISprite ShimejiGoal;
	private Coroutine ScaleGoalCo;

	void Awake()
	{
		ShimejiGoal = GetComponent<UISprite>();
	}

	/// ゴールを伸び縮みさせる
	public void ScaleGoal()
	{
		MonoSingleton<SEManager>.instance.Play(SEType.kotsudumi1);
		if (ScaleGoalCo != null)
		{
			StopCoroutine(ScaleGoalCo);
			ScaleGoalCo = null;
		}
		ScaleGoalCo = StartCoroutine(CoScaleGoal());
	}
	IEnumerator CoScaleGoal()
	{
		float sleep = 0.2f;
		// The horizontal stretch uses a bottom-left pivot at x 114. The pivot then switches to
		// Bottom at x 194 for the vertical bounces.
		ShimejiGoal.pivot = UIWidget.Pivot.BottomLeft;
		ShimejiGoal.transform.localPosition = new Vector3(114f, -384f, 0f);
		ShimejiGoal.transform.localScale = Vector3.one;
		TweenScale ts = TweenScale.Begin(ShimejiGoal.gameObject, sleep, new Vector3(1.2f, 1f, 1f));
		yield return new WaitForSeconds(sleep);
		ts.PlayReverse();
		yield return new WaitForSeconds(sleep);
		ShimejiGoal.pivot = UIWidget.Pivot.Bottom;
		ShimejiGoal.transform.localPosition = new Vector3(194f, -384f, 0f);
		ts = TweenScale.Begin(ShimejiGoal.gameObject, sleep, new Vector3(1f, 1.1f, 1f));
		yield return new WaitForSeconds(sleep);
		ts = TweenScale.Begin(ShimejiGoal.gameObject, sleep, new Vector3(1.3f, 0.9f, 1f));
		yield return new WaitForSeconds(sleep);
		ts = TweenScale.Begin(ShimejiGoal.gameObject, sleep, new Vector3(0.9f, 1.2f, 1f));
		yield return new WaitForSeconds(sleep);
		ts = TweenScale.Begin(ShimejiGoal.gameObject, sleep, Vector3.one);
	}

	/// ハートを浮かび上がらせる
	public void PopUpHeart(int heart)
	{
		GameObject obj = NGUITools.AddChild(IkuseiControl.Instance.gameObject, IkuseiControl.Instance.HeartPrefab);
		// The heart starts at an x between 174 and 214, 304 units below the origin.
		float offset = UnityEngine.Random.Range(-20f, 20f);
		Vector3 pos = Vector3.down * 304f + Vector3.right * (194f + offset);
		TweenPosition tp = obj.GetComponent<TweenPosition>();
		tp.from = pos;
		tp.to = pos + Vector3.up * 960f;
		obj.GetComponentInChildren<UILabel>().text = "+" + heart.ToString();
		Destroy(obj, 2f);
	}
}
}
}

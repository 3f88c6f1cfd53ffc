// Stand-in for NGUI's tweens: UITweener and the position, scale, alpha, width and height tweens, played over game time.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour {
	public float duration = 1f, delay;
	public AnimationCurve animationCurve;
	public List<EventDelegate> onFinished = new List<EventDelegate>();

	float mFactor, mWait;
	bool mReverse, mStarted;

	public static T Begin<T>(GameObject go, float duration) where T : UITweener {
		T t = go.GetComponent<T>();
		if (t == null) t = go.AddComponent<T>();
		UITweener tw = t;
		tw.mFactor = 0f;
		tw.mReverse = false;
		tw.mStarted = false;
		tw.duration = duration;
		tw.delay = 0f;
		tw.animationCurve = null;
		tw.enabled = true;
		return t;
	}

	// Plays back from the current factor to the start.
	public void PlayReverse() {
		mReverse = true;
		enabled = true;
	}

	protected abstract void OnUpdate(float factor);

	void Update() {
		float dt = Time.deltaTime;
		if (!mStarted) {
			mStarted = true;
			mWait = delay;
		}
		if (mWait > 0f) {
			mWait -= dt;
			if (mWait > 0f) return;
			dt = -mWait;
		}
		float step = duration > 0f ? dt / duration : 1f;
		mFactor = Mathf.Clamp01(mFactor + (mReverse ? -step : step));
		bool done = mReverse ? mFactor <= 0f : mFactor >= 1f;
		OnUpdate(animationCurve != null ? animationCurve.Evaluate(mFactor) : mFactor);
		if (!done) return;
		enabled = false;
		EventDelegate.Execute(onFinished);
	}
}

public class TweenPosition : UITweener {
	public Vector3 from, to;

	protected override void OnUpdate(float f) { transform.localPosition = from + (to - from) * f; }

	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos) {
		TweenPosition t = Begin<TweenPosition>(go, duration);
		t.from = go.transform.localPosition;
		t.to = pos;
		return t;
	}
}

public class TweenScale : UITweener {
	public Vector3 from = Vector3.one, to = Vector3.one;

	protected override void OnUpdate(float f) { transform.localScale = from + (to - from) * f; }

	public static TweenScale Begin(GameObject go, float duration, Vector3 scale) {
		TweenScale t = Begin<TweenScale>(go, duration);
		t.from = go.transform.localScale;
		t.to = scale;
		return t;
	}
}

public class TweenAlpha : UITweener {
	public float from = 1f, to = 1f;

	protected override void OnUpdate(float f) {
		UIRect r = GetComponent<UIRect>();
		if (r != null) r.alpha = from + (to - from) * f;
	}

	public static TweenAlpha Begin(GameObject go, float duration, float alpha) {
		TweenAlpha t = Begin<TweenAlpha>(go, duration);
		UIRect r = go.GetComponent<UIRect>();
		t.from = r != null ? r.alpha : 1f;
		t.to = alpha;
		return t;
	}
}

public class TweenWidth : UITweener {
	public int from = 100, to = 100;

	protected override void OnUpdate(float f) { GetComponent<UIWidget>().width = Mathf.RoundToInt(from + (to - from) * f); }

	public static TweenWidth Begin(UIWidget widget, float duration, int width) {
		TweenWidth t = Begin<TweenWidth>(widget.gameObject, duration);
		t.from = widget.width;
		t.to = width;
		return t;
	}
}

public class TweenHeight : UITweener {
	public int from = 100, to = 100;

	protected override void OnUpdate(float f) { GetComponent<UIWidget>().height = Mathf.RoundToInt(from + (to - from) * f); }

	public static TweenHeight Begin(UIWidget widget, float duration, int height) {
		TweenHeight t = Begin<TweenHeight>(widget.gameObject, duration);
		t.from = widget.height;
		t.to = height;
		return t;
	}
}

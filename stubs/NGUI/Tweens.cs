// Stand-in for the NGUI interface package (tweens, AnimatedAlpha, RealTime), written from the
// game's callers; this is not the real NGUI library. A tween advances every frame in Update by
// the frame's time from `from` to `to` over `duration` after `delay`, applies the value to its
// object and runs onFinished when a Once tween reaches its end.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class RealTime
{
	public static float time { get { return Time.realtimeSinceStartup; } }
	public static float deltaTime { get { return Time.unscaledDeltaTime; } }
}

public abstract class UITweener : MonoBehaviour
{
	public enum Style { Once, Loop, PingPong }

	public Style style = Style.Once;
	public float delay;
	public float duration = 1f;
	public bool ignoreTimeScale = true;
	public int tweenGroup;
	public List<EventDelegate> onFinished = new List<EventDelegate>();

	const float Eps = 1e-4f;
	bool mStarted;
	float mStartTime, mFactor, mDirection = 1f;

	public float tweenFactor { get { return mFactor; } set { mFactor = Mathf.Clamp01(value); } }

	void Update()
	{
		float delta = ignoreTimeScale ? RealTime.deltaTime : Time.deltaTime;
		float time = ignoreTimeScale ? RealTime.time : Time.time;
		if (!mStarted) { mStarted = true; mStartTime = time + delay; }
		if (time + Eps < mStartTime) return;
		mFactor += (duration > 0f ? delta / duration : 1f) * mDirection;
		if (style == Style.Loop) { if (mFactor > 1f) mFactor -= (float)System.Math.Floor(mFactor); }
		else if (style == Style.PingPong)
		{
			if (mFactor > 1f) { mFactor = 1f - (mFactor - (float)System.Math.Floor(mFactor)); mDirection = -1f; }
			else if (mFactor < 0f) { mFactor = -mFactor; mFactor -= (float)System.Math.Floor(mFactor); mDirection = 1f; }
		}
		if (style == Style.Once && (mDirection > 0f ? mFactor >= 1f - Eps : mFactor <= Eps))
		{
			mFactor = mDirection > 0f ? 1f : 0f;
			Sample(mFactor, true);
			enabled = false;
			EventDelegate.Execute(onFinished);
		}
		else Sample(mFactor, false);
	}

	public void Sample(float factor, bool isFinished) { OnUpdate(Mathf.Clamp01(factor), isFinished); }
	protected abstract void OnUpdate(float factor, bool isFinished);

	public void Play(bool forward) { mDirection = forward ? 1f : -1f; enabled = true; }
	public void PlayForward() { Play(true); }
	public void PlayReverse() { Play(false); }
	public void Toggle() { mDirection = mFactor > 0f ? -mDirection : 1f; enabled = true; }
	public void ResetToBeginning()
	{
		mStarted = false;
		mFactor = mDirection < 0f ? 1f : 0f;
		Sample(mFactor, false);
	}

	internal T Find<T>() where T : class { return GetComponents<T>().FirstOrDefault(); }
}

public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;
	UIRect mRect;
	public float value
	{
		set { if (Rect() != null) mRect.alpha = value; }
	}
	UIRect Rect()
	{
		if (mRect == null) mRect = Find<UIRect>() ?? GetComponentsInChildren<UIRect>(true).FirstOrDefault();
		return mRect;
	}
	protected override void OnUpdate(float factor, bool isFinished) { value = Mathf.Lerp(from, to, factor); }
}

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;
	protected override void OnUpdate(float factor, bool isFinished) { transform.localPosition = Vector3.Lerp(from, to, factor); }
	public void SetStartToCurrentValue() { from = transform.localPosition; }
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;
	protected override void OnUpdate(float factor, bool isFinished) { transform.localScale = Vector3.Lerp(from, to, factor); }
}

public class TweenRotation : UITweener
{
	public Vector3 from;
	public Vector3 to;
	protected override void OnUpdate(float factor, bool isFinished) { transform.localRotation = Quaternion.Euler(Vector3.Lerp(from, to, factor)); }
}

public class TweenColor : UITweener
{
	public Color from = Color.white;
	public Color to = Color.white;
	protected override void OnUpdate(float factor, bool isFinished)
	{
		// Only a UIWidget on this same object gets the colour, unlike NGUI's TweenColor, which
		// also colours a Light, a SpriteRenderer or a renderer's material when there is no widget.
		UIWidget w = Find<UIWidget>();
		if (w != null) w.color = new Color(Mathf.Lerp(from.r, to.r, factor), Mathf.Lerp(from.g, to.g, factor), Mathf.Lerp(from.b, to.b, factor), Mathf.Lerp(from.a, to.a, factor));
	}
}

public class TweenWidth : UITweener
{
	public int from = 100;
	public int to = 100;
	protected override void OnUpdate(float factor, bool isFinished)
	{
		UIWidget w = Find<UIWidget>();
		if (w != null) w.width = Mathf.RoundToInt(Mathf.Lerp(from, to, factor));
	}
}

public class TweenHeight : UITweener
{
	public int from = 100;
	public int to = 100;
	protected override void OnUpdate(float factor, bool isFinished)
	{
		UIWidget w = Find<UIWidget>();
		if (w != null) w.height = Mathf.RoundToInt(Mathf.Lerp(from, to, factor));
	}
}

public class AnimatedAlpha : MonoBehaviour
{
	public float alpha = 1f;
	void LateUpdate()
	{
		foreach (UIRect r in GetComponents<UIRect>()) r.alpha = alpha;
	}
}

// Replacement for NGUI (Tasharen's UI library), written from its callers in src: tweens (UITweener,
// TweenPosition, TweenScale, TweenRotation, TweenAlpha, TweenColor, UIPlayTween) and UISpriteAnimation.
using System.Collections.Generic;
using AnimationOrTween;
using UnityEngine;

/// <summary>Runs a value from `from` to `to` over duration seconds (after delay), advancing in Update;
/// Once ends on its end value, turns itself off and runs onFinished.</summary>
public abstract class UITweener : MonoBehaviour
{
	public enum Method { Linear, EaseIn, EaseOut, EaseInOut, BounceIn, BounceOut }
	public enum Style { Once, Loop, PingPong }

	public static UITweener current;

	public Method method = Method.Linear;
	public Style style = Style.Once;
	public float delay = 0f;
	public float duration = 1f;
	public int tweenGroup = 0;
	public List<EventDelegate> onFinished = new List<EventDelegate>();

	bool mStarted = false;
	float mDelayLeft = 0f;
	float mAmountPerDelta = 1000f;
	float mFactor = 0f;

	public float amountPerDelta
	{
		get
		{
			float apd = duration > 0f ? 1f / duration : 1000f;
			if (mAmountPerDelta != apd) mAmountPerDelta = mAmountPerDelta < 0f ? -apd : apd;
			return mAmountPerDelta;
		}
	}

	public float tweenFactor { get { return mFactor; } set { mFactor = Mathf.Clamp01(value); } }

	public Direction direction { get { return amountPerDelta < 0f ? Direction.Reverse : Direction.Forward; } }

	protected virtual void Update ()
	{
		// The stub always advances on scaled Time.deltaTime, unlike NGUI, whose tweens by default
		// ignore the time scale and advance on real time; with a time scale of 0 these tweens
		// stand still.
		float delta = Time.deltaTime;
		if (!mStarted) { mStarted = true; mDelayLeft = delay; }
		if (mDelayLeft > 0f)
		{
			mDelayLeft -= delta;
			if (mDelayLeft > 0f) return;
			delta = -mDelayLeft;
			mDelayLeft = 0f;
		}
		float apd = amountPerDelta;
		mFactor += (duration == 0f) ? (apd > 0f ? 1f : -1f) : apd * delta;
		if (style == Style.Loop)
		{
			if (mFactor > 1f) mFactor -= Mathf.Floor(mFactor);
		}
		else if (style == Style.PingPong)
		{
			if (mFactor > 1f) { mFactor = 1f - (mFactor - Mathf.Floor(mFactor)); mAmountPerDelta = -mAmountPerDelta; }
			else if (mFactor < 0f) { mFactor = -mFactor; mFactor -= Mathf.Floor(mFactor); mAmountPerDelta = -mAmountPerDelta; }
		}
		if (style == Style.Once && (mFactor > 1f || mFactor < 0f))
		{
			mFactor = Mathf.Clamp01(mFactor);
			Sample(mFactor, true);
			enabled = false;
			UITweener prev = current;
			current = this;
			try { EventDelegate.Execute(onFinished); } finally { current = prev; }
		}
		else Sample(mFactor, false);
	}

	/// <summary>Puts the tween at factor (0 = from, 1 = to) through its easing method.</summary>
	public void Sample (float factor, bool isFinished)
	{
		float val = Mathf.Clamp01(factor);
		const float pi2 = Mathf.PI * 2f;
		if (method == Method.EaseIn) val = 1f - Mathf.Sin(0.5f * Mathf.PI * (1f - val));
		else if (method == Method.EaseOut) val = Mathf.Sin(0.5f * Mathf.PI * val);
		else if (method == Method.EaseInOut) val = val - Mathf.Sin(val * pi2) / pi2;
		else if (method == Method.BounceIn) val = Bounce(val);
		else if (method == Method.BounceOut) val = 1f - Bounce(1f - val);
		// The stub applies no animation curve after the easing, unlike NGUI, which also runs the
		// factor through the tween's animationCurve before OnUpdate.
		OnUpdate(val, isFinished);
	}

	static float Bounce (float val)
	{
		if (val < 0.363636f) return 7.5685f * val * val;
		if (val < 0.727272f) { val -= 0.545454f; return 7.5685f * val * val + 0.75f; }
		if (val < 0.90909f) { val -= 0.818181f; return 7.5685f * val * val + 0.9375f; }
		val -= 0.9545454f;
		return 7.5685f * val * val + 0.984375f;
	}

	public void PlayForward () { Play(true); }
	public void PlayReverse () { Play(false); }

	public void Play (bool forward)
	{
		mAmountPerDelta = Mathf.Abs(amountPerDelta);
		if (!forward) mAmountPerDelta = -mAmountPerDelta;
		enabled = true;
	}

	public void Toggle ()
	{
		mAmountPerDelta = mFactor > 0f ? -amountPerDelta : Mathf.Abs(amountPerDelta);
		enabled = true;
	}

	/// <summary>Back to the start of the current direction (from when playing forward), delay again.</summary>
	public void ResetToBeginning ()
	{
		mStarted = false;
		mFactor = amountPerDelta < 0f ? 1f : 0f;
		Sample(mFactor, false);
	}

	protected abstract void OnUpdate (float factor, bool isFinished);

	/// <summary>Gets (or adds) a T on go and plays it forward once from the start.</summary>
	public static T Begin<T> (GameObject go, float duration) where T : UITweener
	{
		T comp = go.GetComponent<T>();
		if (comp == null) comp = go.AddComponent<T>();
		// Unlike NGUI's Begin, this does not clear onFinished, so a reused tween still runs the
		// callbacks added before.
		comp.mStarted = false;
		comp.duration = duration;
		comp.mFactor = 0f;
		comp.mAmountPerDelta = Mathf.Abs(comp.amountPerDelta);
		comp.style = Style.Once;
		comp.enabled = true;
		return comp;
	}
}

public partial class TweenPosition : UITweener
{
	public Vector3 from, to;
	public bool worldSpace = false;

	public Vector3 value
	{
		get { return worldSpace ? transform.position : transform.localPosition; }
		set { if (worldSpace) transform.position = value; else transform.localPosition = value; }
	}

	protected override void OnUpdate (float factor, bool isFinished) { value = from * (1f - factor) + to * factor; }

	public static TweenPosition Begin (GameObject go, float duration, Vector3 pos)
	{
		TweenPosition comp = Begin<TweenPosition>(go, duration);
		comp.from = comp.value;
		comp.to = pos;
		if (duration <= 0f) { comp.Sample(1f, true); comp.enabled = false; }
		return comp;
	}
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one, to = Vector3.one;

	public Vector3 value { get { return transform.localScale; } set { transform.localScale = value; } }

	protected override void OnUpdate (float factor, bool isFinished) { value = from * (1f - factor) + to * factor; }
}

/// <summary>Rotates between two sets of Euler angles.</summary>
public class TweenRotation : UITweener
{
	public Vector3 from, to;

	public Quaternion value { get { return transform.localRotation; } set { transform.localRotation = value; } }

	protected override void OnUpdate (float factor, bool isFinished)
	{
		value = Quaternion.Euler(Mathf.Lerp(from.x, to.x, factor), Mathf.Lerp(from.y, to.y, factor), Mathf.Lerp(from.z, to.z, factor));
	}
}

/// <summary>Fades the UIRect (widget or panel) on this object, or below it.</summary>
public class TweenAlpha : UITweener
{
	public float from = 1f, to = 1f;
	float mValue = 1f;

	UIRect rect { get { UIRect r = GetComponent<UIRect>(); return r != null ? r : GetComponentInChildren<UIRect>(); } }

	public float value
	{
		get { UIRect r = rect; return r != null ? r.alpha : mValue; }
		set { mValue = value; UIRect r = rect; if (r != null) r.alpha = value; }
	}

	protected override void OnUpdate (float factor, bool isFinished) { value = Mathf.Lerp(from, to, factor); }
}

public class TweenColor : UITweener
{
	public Color from = Color.white, to = Color.white;

	public Color value
	{
		get { UIWidget w = GetComponent<UIWidget>(); return w != null ? w.color : Color.white; }
		// Only a UIWidget is coloured in this stub; NGUI's TweenColor also colours a Light or a
		// renderer's material.
		set { UIWidget w = GetComponent<UIWidget>(); if (w != null) w.color = value; }
	}

	protected override void OnUpdate (float factor, bool isFinished) { value = Color.Lerp(from, to, factor); }
}

/// <summary>Plays the tweens of a target (tweenGroup ones, children too if asked) and runs onFinished when all are done.</summary>
public class UIPlayTween : MonoBehaviour
{
	public static UIPlayTween current;

	public GameObject tweenTarget;
	public int tweenGroup = 0;
	public Direction playDirection = Direction.Forward;
	public bool resetOnPlay = false;
	public bool resetIfDisabled = false;
	public EnableCondition ifDisabledOnPlay = EnableCondition.DoNothing;
	public DisableCondition disableWhenFinished = DisableCondition.DoNotDisable;
	public bool includeChildren = false;
	public List<EventDelegate> onFinished = new List<EventDelegate>();

	int mActive = 0;
	bool mForward;

	/// <summary>
	/// The stub plays only when other code calls Play: it has no trigger and no click, hover or
	/// activate handlers, unlike NGUI, which plays on its trigger event (a click by default).
	/// </summary>
	public void Play (bool forward)
	{
		if (tweenTarget == null) tweenTarget = gameObject;  // as NGUI: without a target it plays its own object's tweens
		GameObject go = tweenTarget;
		if (!NGUITools.GetActive(go))
		{
			if (ifDisabledOnPlay != EnableCondition.EnableThenPlay) return;
			NGUITools.SetActive(go, true);
		}
		if (playDirection == Direction.Reverse) forward = !forward;
		mForward = forward;
		UITweener[] tweens = includeChildren ? go.GetComponentsInChildren<UITweener>(true) : go.GetComponents<UITweener>();
		mActive = 0;
		for (int i = 0; i < tweens.Length; ++i)
		{
			UITweener tw = tweens[i];
			if (tw.tweenGroup != tweenGroup) continue;
			++mActive;
			bool wasEnabled = tw.enabled;
			if (playDirection == Direction.Toggle) tw.Toggle();
			else
			{
				tw.Play(forward);
				if (resetOnPlay || (resetIfDisabled && !wasEnabled)) tw.ResetToBeginning();
			}
			EventDelegate.Add(tw.onFinished, OnTweenFinished, true);
		}
		if (mActive == 0) Finish();
	}

	void OnTweenFinished () { if (--mActive <= 0) Finish(); }

	void Finish ()
	{
		mActive = 0;
		UIPlayTween prev = current;
		current = this;
		try { EventDelegate.Execute(onFinished); } finally { current = prev; }
		GameObject go = tweenTarget != null ? tweenTarget : gameObject;
		if ((disableWhenFinished == DisableCondition.DisableAfterForward && mForward) ||
			(disableWhenFinished == DisableCondition.DisableAfterReverse && !mForward)) NGUITools.SetActive(go, false);
	}
}

/// <summary>Cycles the sprite on this object through the atlas sprites whose names start with namePrefix.</summary>
public partial class UISpriteAnimation : MonoBehaviour
{
	public int framesPerSecond = 30;
	public string namePrefix = "";
	public bool loop = true;
	public bool snap = true;

	UISprite mSprite;
	float mDelta = 0f;
	int mIndex = 0;
	bool mActive = true;
	List<string> mSpriteNames = new List<string>();

	public bool isPlaying { get { return mActive; } }
	public int frames { get { return mSpriteNames.Count; } }

	void Start () { RebuildSpriteList(); }

	public void RebuildSpriteList ()
	{
		if (mSprite == null) mSprite = GetComponent<UISprite>();
		mSpriteNames.Clear();
		if (mSprite == null || mSprite.atlas == null) return;
		foreach (UISpriteData sd in mSprite.atlas.spriteList)
			if (sd != null && (string.IsNullOrEmpty(namePrefix) || sd.name.StartsWith(namePrefix))) mSpriteNames.Add(sd.name);
		mSpriteNames.Sort(string.CompareOrdinal);
	}

	void Update ()
	{
		if (!mActive || mSpriteNames.Count < 2 || framesPerSecond <= 0) return;
		mDelta += Time.deltaTime;
		float rate = 1f / framesPerSecond;
		while (rate < mDelta)
		{
			mDelta = rate > 0f ? mDelta - rate : 0f;
			if (++mIndex >= mSpriteNames.Count)
			{
				mIndex = 0;
				mActive = loop;
			}
			if (!mActive) break;
		}
		if (mSprite == null) return;
		mSprite.spriteName = mSpriteNames[mIndex];
		if (snap) mSprite.MakePixelPerfect();
	}

	public void Play () { mActive = true; }
	public void Pause () { mActive = false; }

	public void ResetToBeginning ()
	{
		mActive = true;
		mIndex = 0;
		if (mSprite != null && mSpriteNames.Count > 0) { mSprite.spriteName = mSpriteNames[0]; if (snap) mSprite.MakePixelPerfect(); }
	}
}

// Small replacement for the LeanTween tween engine, written from the game's calls: value, move and
// text-alpha tweens, delayed calls, easing, ping-pong loops and cancelling. The engine lives on a
// GameObject of its own and advances its tweens in Update, with each frame of the Unity stand-in.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public enum LeanTweenType { linear, easeInOutSine }

public class LTDescr
{
	public int id;
	internal GameObject Target;
	internal Func<float> GetStart;
	internal Action<float> Set;
	internal float From, To, Time, Delay, Passed;
	internal bool Started, PingPong, Backwards;
	internal LeanTweenType Ease = LeanTweenType.linear;
	internal AnimationCurve Curve;
	internal Action OnComplete;

	public LTDescr setEase(LeanTweenType easeType) { Ease = easeType; Curve = null; return this; }
	public LTDescr setEase(AnimationCurve easeCurve) { Curve = easeCurve; return this; }
	public LTDescr setDelay(float delay) { Delay = delay; return this; }
	public LTDescr setOnComplete(Action onComplete) { OnComplete = onComplete; return this; }

	/// <summary>Goes to and fro until cancelled.</summary>
	public LTDescr setLoopPingPong() { PingPong = true; return this; }

	internal float Eased(float ratio)
	{
		if (Curve != null) return Curve.Evaluate(ratio);
		return Ease == LeanTweenType.easeInOutSine ? (float)(1 - Math.Cos(Math.PI * ratio)) / 2f : ratio;
	}
}

public class LeanTween : MonoBehaviour
{
	private static readonly List<LTDescr> Tweens = new List<LTDescr>();
	private static LeanTween Engine;
	private static int NextId;

	/// <summary>A tween of a value from what start gives when it begins, after its delay.</summary>
	private static LTDescr Add(GameObject target, Func<float> start, Action<float> set, float to, float time)
	{
		if (!Engine) Engine = new GameObject("~LeanTween").AddComponent<LeanTween>();
		var tween = new LTDescr { id = NextId++, Target = target, GetStart = start, Set = set, To = to, Time = time };
		Tweens.Add(tween);
		return tween;
	}

	public static LTDescr value(GameObject gameObject, Action<float> callOnUpdate, float from, float to, float time)
	{
		return Add(gameObject, () => from, callOnUpdate, to, time);
	}

	public static LTDescr moveX(RectTransform rectTrans, float to, float time)
	{
		return Add(rectTrans.gameObject, () => rectTrans.anchoredPosition.x, x => rectTrans.anchoredPosition = new Vector2(x, rectTrans.anchoredPosition.y), to, time);
	}

	public static LTDescr moveY(RectTransform rectTrans, float to, float time)
	{
		return Add(rectTrans.gameObject, () => rectTrans.anchoredPosition.y, y => rectTrans.anchoredPosition = new Vector2(rectTrans.anchoredPosition.x, y), to, time);
	}

	public static LTDescr moveLocalY(GameObject gameObject, float to, float time)
	{
		Transform trans = gameObject.transform;
		return Add(gameObject, () => trans.localPosition.y, y => trans.localPosition = new Vector3(trans.localPosition.x, y, trans.localPosition.z), to, time);
	}

	/// <summary>Tweens the alpha of the Text on rectTransform.</summary>
	public static LTDescr textAlpha(RectTransform rectTransform, float to, float time)
	{
		Text text = rectTransform.GetComponent<Text>();
		return Add(rectTransform.gameObject, () => text.color.a, a => text.color = new Color(text.color.r, text.color.g, text.color.b, a), to, time);
	}

	public static LTDescr alphaText(RectTransform rectTransform, float to, float time)
	{
		return textAlpha(rectTransform, to, time);
	}

	public static LTDescr delayedCall(float delayTime, Action callback)
	{
		return Add(null, () => 0f, null, 0f, 0f).setDelay(delayTime).setOnComplete(callback);
	}

	public static void cancel(int uniqueId)
	{
		Tweens.RemoveAll(tween => tween.id == uniqueId);
	}

	private void Update()
	{
		foreach (LTDescr tween in Tweens.ToArray())
		{
			if (Tweens.Contains(tween)) Step(tween, UnityEngine.Time.deltaTime);
		}
	}

	private void OnDestroy()
	{
		Tweens.Clear();
	}

	/// <summary>Sets the tween's value for the time passed; after the last step it completes, or a
	/// ping-pong turns back. A tween whose target is destroyed is dropped.</summary>
	private static void Step(LTDescr tween, float deltaTime)
	{
		if (!ReferenceEquals(tween.Target, null) && !tween.Target)
		{
			Tweens.Remove(tween);
			return;
		}
		tween.Passed += deltaTime;
		if (tween.Passed < tween.Delay) return;
		if (!tween.Started)
		{
			tween.Started = true;
			tween.From = tween.GetStart();
		}
		float ratio = tween.Time > 0f ? Mathf.Clamp01((tween.Passed - tween.Delay) / tween.Time) : 1f;
		tween.Set?.Invoke(tween.From + (tween.To - tween.From) * tween.Eased(tween.Backwards ? 1f - ratio : ratio));
		if (ratio < 1f) return;
		if (tween.PingPong)
		{
			tween.Backwards = !tween.Backwards;
			tween.Passed = tween.Delay;
			return;
		}
		Tweens.Remove(tween);
		tween.OnComplete?.Invoke();
	}
}

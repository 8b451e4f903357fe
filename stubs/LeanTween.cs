// A small working replacement for the LeanTween tween library, written from the game's calls.
// The engine stand-in's frames drive it through LeanTween.Update.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum TweenAction { ALPHA, SCALE, SCALE_X, SCALE_Y, SCALE_Z, CALLBACK }

public enum LeanTweenType { easeOutSine, easeInOutSine }

public static class LeanTween
{
	internal static List<LTDescr> tweens = new List<LTDescr>();

	public static LTDescr alpha(GameObject gameObject, float to, float time)
	{
		LTDescr tween = new LTDescr { type = TweenAction.ALPHA, trans = gameObject.transform, to = to, time = time };
		tweens.Add(tween);
		return tween;
	}

	internal static void Update(float deltaTime)
	{
		foreach (LTDescr tween in tweens.ToArray())
		{
			if (!tween.Tick(deltaTime))
				tweens.Remove(tween);
		}
	}
}

/// <summary>
/// One tween: after its delay it runs a value from `from` to `to` over `time` along its ease.
/// </summary>
public class LTDescr
{
	public TweenAction type;
	public Transform trans;
	public Action<float> onUpdateFloat;
	internal float to, time;
	float from, delay, elapsed;
	bool pingPong;
	Func<float, float> ease = t => t;
	Action onComplete;
	Action<float, object> onUpdate;
	object onUpdateParam;

	public LTDescr setDelay(float delay)
	{
		this.delay = delay;
		return this;
	}

	public LTDescr setEase(LeanTweenType easeType)
	{
		if (easeType == LeanTweenType.easeOutSine)
			ease = t => MathF.Sin(t * MathF.PI / 2);
		else
			ease = t => (1 - MathF.Cos(t * MathF.PI)) / 2;
		return this;
	}

	public LTDescr setOnComplete(Action onComplete)
	{
		this.onComplete = onComplete;
		return this;
	}

	public LTDescr setLoopPingPong()
	{
		pingPong = true;
		return this;
	}

	public LTDescr setFrom(Vector3 from)
	{
		this.from = from.x;
		return this;
	}

	public LTDescr setOnUpdate(Action<float, object> onUpdate, object param)
	{
		this.onUpdate = onUpdate;
		onUpdateParam = param;
		return this;
	}

	/// <summary>
	/// Advances the tween; false once it has ended, or its object is gone.
	/// </summary>
	internal bool Tick(float deltaTime)
	{
		if (!trans)
			return false;
		elapsed += deltaTime;
		if (elapsed < delay)
			return true;
		float progress = (elapsed - delay) / time;
		float t = pingPong ? 1 - Math.Abs(progress % 2 - 1) : Math.Min(progress, 1);
		float value = from + (to - from) * ease(t);
		onUpdateFloat?.Invoke(value);
		onUpdate?.Invoke(value, onUpdateParam);
		if (pingPong || progress < 1)
			return true;
		onComplete?.Invoke();
		return false;
	}
}

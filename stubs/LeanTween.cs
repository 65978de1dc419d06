// LeanTween replacement: the tween library that the scripts call is outside code that no registry here
// serves, so this small one does that work: it tweens a value or a RectTransform's position over the
// frames that FrameRunner steps, with the ease applied, and calls onComplete at the end.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>Any other value eases linearly.</summary>
public enum LeanTweenType { easeInOutQuad = 4 }

public class LTDescr {
	internal GameObject target;
	internal Action<float> onUpdate;
	internal RectTransform rect;
	internal Vector3 fromPosition, toPosition;
	internal float from, to, time, elapsed;
	internal LeanTweenType ease;
	internal Action onComplete;
	internal bool done;

	public LTDescr setEase(LeanTweenType ease) {
		this.ease = ease;
		return this;
	}

	public LTDescr setOnComplete(Action onComplete) {
		this.onComplete = onComplete;
		return this;
	}

	internal void Step(float seconds) {
		elapsed += seconds;
		float t = time > 0 ? Math.Min(1f, elapsed / time) : 1f;
		float eased = ease != LeanTweenType.easeInOutQuad ? t : t < 0.5f ? 2 * t * t : 1 - (2 - 2 * t) * (2 - 2 * t) / 2;
		if (rect != null) {
			rect.localPosition = Vector3.Lerp(fromPosition, toPosition, eased);
		} else {
			onUpdate(from + (to - from) * eased);
		}
		if (t >= 1) {
			done = true;
			onComplete?.Invoke();
		}
	}
}

public static class LeanTween {
	static readonly List<LTDescr> tweens = new List<LTDescr>();

	public static LTDescr value(GameObject gameObject, Action<float> callOnUpdate, float from, float to, float time) =>
		Add(new LTDescr { target = gameObject, onUpdate = callOnUpdate, from = from, to = to, time = time });

	public static LTDescr move(RectTransform rectTrans, Vector3 to, float time) =>
		Add(new LTDescr { target = rectTrans.gameObject, rect = rectTrans, fromPosition = rectTrans.localPosition, toPosition = to, time = time });

	public static void cancel(GameObject gameObject) {
		foreach (LTDescr tween in tweens) {
			tween.done |= tween.target == gameObject;
		}
	}

	/// <summary>A tween whose object is gone ends without a call.</summary>
	internal static void Step(float seconds) {
		foreach (LTDescr tween in tweens.ToArray()) {
			if (!tween.done && tween.target) {
				FrameRunner.Guard(() => tween.Step(seconds));
			}
		}
		tweens.RemoveAll(t => t.done || !t.target);
	}

	internal static void Clear() => tweens.Clear();

	static LTDescr Add(LTDescr tween) {
		tweens.Add(tween);
		return tween;
	}
}

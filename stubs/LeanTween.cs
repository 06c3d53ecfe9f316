// Replacement for the LeanTween library, written from its callers in src/: alpha and scale tweens,
// linear from the value it has when the tween first runs to the one given (no clamping), advanced by
// the engine every frame.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class LeanTween
{
	class Tween { public float time, passed; public Action begin; public Action<float> apply; }

	static List<Tween> tweens = new List<Tween>();

	public static void alpha(RectTransform rectTrans, float to, float time)
	{
		float from = rectTrans.alpha;
		tweens.Add(new Tween { time = time, begin = () => from = rectTrans.alpha, apply = t => rectTrans.alpha = from + (to - from) * t });
	}

	public static void scale(GameObject gameObject, Vector3 to, float time)
	{
		Vector3 from = gameObject.transform.localScale;
		tweens.Add(new Tween { time = time, begin = () => from = gameObject.transform.localScale, apply = t => gameObject.transform.localScale = from + (to - from) * t });
	}

	internal static void update(float dt)
	{
		foreach (Tween tween in tweens.ToArray()) {
			if (tween.passed == 0f)
				tween.begin();
			tween.passed += dt;
			tween.apply(Math.Min(tween.passed / tween.time, 1f));
			if (tween.passed >= tween.time)
				tweens.Remove(tween);
		}
	}

	internal static void reset()
	{
		tweens.Clear();
	}
}

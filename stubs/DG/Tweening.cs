// Stand-in for the tween library (DG.Tweening): DOMoveX, DOMoveY, DOMove and DORotate on a
// Transform, and OnComplete. A tween goes linearly from the value at its start to the target over
// its duration in scaled time, then calls its OnComplete; the engine's frame loop steps it.
using System;
using UnityEngine;

namespace DG.Tweening
{
	public delegate void TweenCallback();

	public class Tween
	{
		Transform target;
		Func<Vector3> get;
		Action<Vector3> set;
		Vector3 from, to;
		float duration, elapsed;
		TweenCallback onComplete;

		internal Tween(Transform target, Func<Vector3> get, Action<Vector3> set, Vector3 to, float duration)
		{
			this.target = target;
			this.get = get;
			this.set = set;
			this.to = to;
			this.duration = duration;
			from = get();
			Engine.tweens.Add(this);
		}

		public Tween OnComplete(TweenCallback action)
		{
			onComplete = action;
			return this;
		}

		// False once done, or when its object is gone.
		internal bool Step(float dt)
		{
			if (!target) return false;
			elapsed += dt;
			float k = duration <= 0f ? 1f : Math.Min(1f, elapsed / duration);
			set(from + (to - from) * k);
			if (k < 1f) return true;
			try { onComplete?.Invoke(); }
			catch (Exception e) { Engine.Report(e); }
			return false;
		}
	}

	public static class ShortcutExtensions
	{
		public static Tween DOMove(this Transform t, Vector3 endValue, float duration)
		{
			return new Tween(t, () => t.position, v => t.position = v, endValue, duration);
		}

		public static Tween DOMoveX(this Transform t, float endValue, float duration)
		{
			return new Tween(t, () => t.position, v => t.position = new Vector3(v.x, t.position.y, t.position.z), new Vector3(endValue, 0f, 0f), duration);
		}

		public static Tween DOMoveY(this Transform t, float endValue, float duration)
		{
			return new Tween(t, () => t.position, v => t.position = new Vector3(t.position.x, v.y, t.position.z), new Vector3(0f, endValue, 0f), duration);
		}

		public static Tween DORotate(this Transform t, Vector3 endValue, float duration)
		{
			return new Tween(t, () => t.eulerAngles, v => t.eulerAngles = v, endValue, duration);
		}
	}
}

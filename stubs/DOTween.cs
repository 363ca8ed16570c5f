// Stand-in for DOTween (DG.Tweening), written for this project: transform tweens with a delay and yoyo loops,
// stepped by the engine's frame loop. After its delay a tween goes from the value of that moment to its end
// value over its duration; every ease runs as linear.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening {
	public enum Ease {
		Linear,
		InBounce,
		OutExpo
	}

	public enum LoopType {
		Yoyo
	}

	public class Tween {
		internal static readonly List<Tween> all = new List<Tween>();

		internal readonly Transform target;
		readonly Func<Vector3> get;
		readonly Action<Vector3> set;
		readonly Vector3 end;
		readonly float duration, jumpPower;
		readonly int jumps;
		Vector3 start;
		float delay, elapsed;
		int loops = 1;
		bool started;
		internal bool paused;

		internal Tween(Transform target, Func<Vector3> get, Action<Vector3> set, Vector3 end, float duration, float jumpPower = 0, int jumps = 0) {
			this.target = target;
			this.get = get;
			this.set = set;
			this.end = end;
			this.duration = duration;
			this.jumpPower = jumpPower;
			this.jumps = jumps;
			all.Add(this);
		}

		public Tween SetEase(Ease ease) => this;

		public Tween SetDelay(float delay) {
			this.delay = delay;
			return this;
		}

		/// <summary>-1 loops until paused.</summary>
		public Tween SetLoops(int loops, LoopType loopType) {
			this.loops = loops;
			return this;
		}

		internal static void Step(float seconds) {
			foreach (var tween in all.ToArray())
				if (tween.target.destroyed || !tween.paused && tween.Advance(seconds))
					all.Remove(tween);
		}

		/// <summary>True once the tween is over.</summary>
		bool Advance(float seconds) {
			elapsed += seconds;
			if (elapsed < delay)
				return false;
			if (!started) {
				start = get();
				started = true;
			}
			float run = (elapsed - delay) / duration;
			int lap = (int)run;
			bool over = loops >= 0 && lap >= loops;
			float t = over ? loops % 2 : lap % 2 == 0 ? run - lap : 1 - (run - lap);
			var value = Vector3.Lerp(start, end, t);
			value.y += jumpPower * Math.Abs(MathF.Sin(MathF.PI * jumps * t));
			set(value);
			return over;
		}
	}

	public static class TransformTweens {
		public static Tween DOMove(this Transform transform, Vector3 endValue, float duration, bool snapping = false) =>
			new Tween(transform, () => transform.position, v => transform.position = v, endValue, duration);

		/// <summary>Hops numJumps times, jumpPower high, and ends at endValue.</summary>
		public static Tween DOJump(this Transform transform, Vector3 endValue, float jumpPower, int numJumps, float duration, bool snapping = false) =>
			new Tween(transform, () => transform.position, v => transform.position = v, endValue, duration, jumpPower, numJumps);

		public static Tween DORotate(this Transform transform, Vector3 endValue, float duration) =>
			new Tween(transform, () => transform.eulerAngles, v => transform.eulerAngles = v, endValue, duration);

		public static Tween DOScale(this Transform transform, Vector3 endValue, float duration) =>
			new Tween(transform, () => transform.localScale, v => transform.localScale = v, endValue, duration);

		public static Tween DOScale(this Transform transform, float endValue, float duration) =>
			transform.DOScale(new Vector3(endValue, endValue, endValue), duration);

		/// <summary>Pauses every tween on this transform.</summary>
		public static void DOPause(this Transform transform) {
			foreach (var tween in Tween.all)
				if (tween.target == transform)
					tween.paused = true;
		}
	}
}

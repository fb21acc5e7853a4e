// Small working replacement for the DOTween tween library (DG.Tweening): the members src/ calls,
// advanced each frame on the engine's clock.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DG.Tweening {
	public delegate void TweenCallback();

	// Only the loop type src/ uses: back and forth.
	public enum LoopType { Yoyo }

	public enum Ease { Linear, OutQuad, OutBack }

	public static class DOTween {
		internal static readonly List<Tween> tweens = new List<Tween>();

		internal static void Update(float deltaTime){
			foreach (var tween in tweens.ToList()) {
				if (!tween.Update(deltaTime)) tweens.Remove(tween);
			}
		}
	}

	public class Tween {
		internal readonly Transform target;
		readonly Func<Vector3> getter;
		readonly Action<Vector3> setter;
		readonly Vector3 endValue;
		readonly float duration;
		bool relative;
		int loops = 1;
		Ease ease = Ease.OutQuad;
		TweenCallback onComplete;
		bool started;
		Vector3 from, to;
		float elapsed;
		int loopsDone;

		internal Tween(Transform target, Func<Vector3> getter, Action<Vector3> setter, Vector3 endValue, float duration){
			this.target = target;
			this.getter = getter;
			this.setter = setter;
			this.endValue = endValue;
			this.duration = duration;
			DOTween.tweens.Add(this);
		}
		public Tween SetRelative(){
			relative = true;
			return this;
		}
		// -1 loops forever.
		public Tween SetLoops(int loops, LoopType loopType){
			// loopType is ignored: every loop here runs back and forth, as LoopType.Yoyo does in
			// DOTween.
			this.loops = loops;
			return this;
		}
		public Tween SetEase(Ease ease){
			this.ease = ease;
			return this;
		}
		public Tween OnComplete(TweenCallback action){
			onComplete = action;
			return this;
		}
		// False once the tween is over: complete, or its target destroyed.
		internal bool Update(float deltaTime){
			if (target.gameObject.destroyed) return false;
			if (!started) {
				started = true;
				from = getter();
				to = relative ? from + endValue : endValue;
			}
			elapsed += deltaTime;
			var complete = false;
			if (elapsed >= duration) {
				if (loops != -1 && loopsDone + 1 >= loops) {
					elapsed = duration;
					complete = true;
				} else {
					elapsed -= duration;
					loopsDone++;
				}
			}
			var p = elapsed / duration;
			setter(from + (to - from) * Evaluate(loopsDone % 2 == 1 ? 1f - p : p));
			if (complete) onComplete?.Invoke();
			return !complete;
		}
		float Evaluate(float p){
			switch (ease) {
				case Ease.Linear: return p;
				case Ease.OutBack: p -= 1f; return p * p * (2.70158f * p + 1.70158f) + 1f;
				default: return p * (2f - p);
			}
		}
	}

	public static class ShortcutExtensions {
		public static Tween DOScale(this Transform target, Vector3 endValue, float duration){
			return new Tween(target, () => target.localScale, v => target.localScale = v, endValue, duration);
		}
		public static Tween DOMove(this Transform target, Vector3 endValue, float duration){
			return new Tween(target, () => target.position, v => target.position = v, endValue, duration);
		}
		public static Tween DOMoveY(this Transform target, float endValue, float duration){
			return new Tween(target, () => target.position, v => target.position = new Vector3(target.position.x, v.y, target.position.z), new Vector3(0f, endValue, 0f), duration);
		}
		// Ends the target's tweens where they are; returns how many.
		public static int DOKill(this Transform target){
			return DOTween.tweens.RemoveAll(t => t.target == target);
		}
	}
}

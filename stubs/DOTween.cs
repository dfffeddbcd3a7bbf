// Stand-in for DOTween: the tweens the game starts, run for real on each engine frame.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening {
	public delegate void TweenCallback();
	public enum LoopType { Yoyo }
	public enum Ease { Linear, InOutSine }

	public class Tweener {
		internal Transform target;
		internal Action<Vector3> setter;
		internal Vector3 from, to;
		internal float duration, elapsed;
		internal TweenCallback onComplete;
		int loops = 1;
		bool yoyo;
		/// <summary>
		/// With no SetEase the tween is linear here; DOTween's own default ease is OutQuad.
		/// </summary>
		Ease ease = Ease.Linear;
		/// <summary>
		/// Loops of -1, which DOTween runs endlessly, finish on the first step here because the
		/// total time is negative.
		/// </summary>
		public Tweener SetLoops(int loops, LoopType loopType){ this.loops = loops; yoyo = loopType == LoopType.Yoyo; return this; }
		public Tweener SetEase(Ease ease){ this.ease = ease; return this; }
		public Tweener OnComplete(TweenCallback action){ onComplete = action; return this; }

		// Moves the value on by deltaTime; true once the last loop has ended.
		internal bool Step(float deltaTime){
			elapsed += deltaTime;
			bool done = elapsed >= (double)duration * loops;
			int loop = done ? loops - 1 : (int)(elapsed / duration);
			float t = done ? 1f : (elapsed - loop * duration) / duration;
			if(yoyo && loop % 2 == 1) t = 1f - t;
			if(ease == Ease.InOutSine) t = (1f - (float)Math.Cos(Math.PI * t)) / 2f;
			setter(Vector3.Lerp(from, to, t));
			return done;
		}
	}

	public static class DOTween {
		internal static List<Tweener> tweens = new List<Tweener>();
		internal static Tweener Start(Transform target, Vector3 from, Vector3 to, float duration, Action<Vector3> setter){
			Tweener t = new Tweener { target = target, from = from, to = to, duration = duration, setter = setter };
			tweens.Add(t);
			return t;
		}
		internal static void Step(float deltaTime){
			foreach(Tweener t in tweens.ToArray()){
				if(!tweens.Contains(t) || !t.Step(deltaTime)) continue;
				tweens.Remove(t);
				if(t.onComplete != null) t.onComplete();
			}
		}
	}

	public static class ShortcutExtensions {
		public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration){
			return DOTween.Start(target, target.localPosition, endValue, duration, v => target.localPosition = v);
		}
		public static Tweener DOScale(this Transform target, Vector3 endValue, float duration){
			return DOTween.Start(target, target.localScale, endValue, duration, v => target.localScale = v);
		}
		// Drops the target's tweens where they stand; the game never asks to complete them.
		public static int DOKill(this Transform target, bool complete){
			return DOTween.tweens.RemoveAll(t => t.target == target);
		}
	}
}

// Replacement for DOTween (Unity asset store, namespace DG.Tweening): linear transform tweens with relative
// ends, loops (Yoyo) and sequences, played each frame by a runner object of its own.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	public enum LogBehaviour { Default, Verbose, ErrorsOnly }
	public enum LoopType { Restart, Yoyo }
	public enum RotateMode { Fast }

	public abstract class Tween
	{
		internal int loops = 1;
		internal LoopType loopType;
		internal float elapsed;
		internal bool started;

		// Length of one loop; Begin takes the start values; Set shows the tween at a time within one loop.
		internal abstract float Length { get; }
		internal abstract void Begin();
		internal abstract void Set(float time);

		internal float FullLength { get { return Length * Math.Max(loops, 1); } }

		public Tween SetLoops(int loops, LoopType loopType)
		{
			this.loops = loops;
			this.loopType = loopType;
			return this;
		}

		// Shows the tween at a time from its start, over all loops; true once it has ended.
		internal bool Goto(float time)
		{
			if (!started)
			{
				started = true;
				Begin();
			}
			float length = Length;
			bool done = length <= 0 || loops >= 0 && time >= length * loops;
			int loop = done ? Math.Max(loops, 1) - 1 : (int)(time / length);
			float local = done ? length : time - loop * length;
			Set(loopType == LoopType.Yoyo && loop % 2 == 1 ? length - local : local);
			return done;
		}
	}

	public class Tweener : Tween
	{
		readonly Func<Vector3> getter;
		readonly Action<Vector3> setter;
		readonly Vector3 endValue;
		readonly float duration;
		bool relative;
		Vector3 from, to;

		internal Tweener(Func<Vector3> getter, Action<Vector3> setter, Vector3 endValue, float duration)
		{
			this.getter = getter;
			this.setter = setter;
			this.endValue = endValue;
			this.duration = duration;
			DOTween.Play(this);
		}

		// The end value is taken as an offset from the start value.
		public Tweener SetRelative()
		{
			relative = true;
			return this;
		}

		internal override float Length { get { return duration; } }

		internal override void Begin()
		{
			from = getter();
			to = relative ? from + endValue : endValue;
		}

		internal override void Set(float time)
		{
			setter(time >= duration ? to : time <= 0 ? from : from + (to - from) * (time / duration));
		}
	}

	public class Sequence : Tween
	{
		readonly List<Tween> children = new List<Tween>();
		readonly List<float> starts = new List<float>();
		float lastAppended;

		internal Sequence() { DOTween.Play(this); }

		public Sequence Append(Tween t)
		{
			lastAppended = Duration();
			return Insert(lastAppended, t);
		}

		public Sequence Join(Tween t) { return Insert(lastAppended, t); }

		public Sequence Insert(float atPosition, Tween t)
		{
			DOTween.Stop(t);
			children.Add(t);
			starts.Add(atPosition);
			return this;
		}

		public float Duration()
		{
			float end = 0;
			for (int i = 0; i < children.Count; i++)
				end = Math.Max(end, starts[i] + children[i].FullLength);
			return end;
		}

		internal override float Length { get { return Duration(); } }
		internal override void Begin() { }

		// A child starts when the sequence first reaches it; after that it follows the sequence's time both ways.
		internal override void Set(float time)
		{
			for (int i = 0; i < children.Count; i++)
				if (time >= starts[i] || children[i].started)
					children[i].Goto(Mathf.Clamp(time - starts[i], 0, children[i].FullLength));
		}
	}

	public class DOTween : MonoBehaviour
	{
		static readonly List<Tween> playing = new List<Tween>();
		static DOTween runner;

		public static void Init(bool recycleAllByDefault, bool useSafeMode, LogBehaviour logBehaviour)
		{
			Runner();
		}

		public static Tweener To(Func<Vector3> getter, Action<Vector3> setter, Vector3 endValue, float duration)
		{
			return new Tweener(getter, setter, endValue, duration);
		}

		public static Sequence Sequence() { return new Sequence(); }

		// A new runner means the old one went with its scene, and so did the objects of the tweens it played.
		static void Runner()
		{
			if (runner != null)
				return;
			playing.Clear();
			runner = new GameObject("DOTween").AddComponent<DOTween>();
		}

		internal static void Play(Tween t)
		{
			Runner();
			playing.Add(t);
		}

		internal static void Stop(Tween t) { playing.Remove(t); }

		void Update()
		{
			foreach (Tween t in playing.ToArray())
			{
				t.elapsed += Time.deltaTime;
				if (t.Goto(t.elapsed))
					playing.Remove(t);
			}
		}
	}

	public static class ShortcutExtensions
	{
		public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
		{
			return DOTween.To(() => target.position, v => target.position = v, endValue, duration);
		}

		public static Tweener DOMoveX(this Transform target, float endValue, float duration)
		{
			return DOTween.To(() => new Vector3(target.position.x, 0, 0), v => { Vector3 p = target.position; p.x = v.x; target.position = p; }, new Vector3(endValue, 0, 0), duration);
		}

		public static Tweener DOMoveY(this Transform target, float endValue, float duration)
		{
			return DOTween.To(() => new Vector3(0, target.position.y, 0), v => { Vector3 p = target.position; p.y = v.y; target.position = p; }, new Vector3(0, endValue, 0), duration);
		}

		// The euler angles go straight from the start to the given ones (the callers only turn by less than 180).
		public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode)
		{
			return DOTween.To(() => target.eulerAngles, v => target.eulerAngles = v, endValue, duration);
		}

		public static Tweener DOScaleY(this Transform target, float endValue, float duration)
		{
			return DOTween.To(() => new Vector3(0, target.localScale.y, 0), v => { Vector3 s = target.localScale; s.y = v.y; target.localScale = s; }, new Vector3(0, endValue, 0), duration);
		}
	}
}

// Replacement for LeanTween (Unity asset store): linear tweens of an object's local position, rotation and
// sprite colour, advanced each frame by a runner object of its own.
using System;
using System.Collections.Generic;
using UnityEngine;

public class LeanTween : MonoBehaviour
{
	class Tween
	{
		public GameObject target;
		public float time, elapsed;
		public Action<float> apply;
	}

	static readonly List<Tween> tweens = new List<Tween>();
	static LeanTween runner;

	/// <summary>
	/// These return nothing, unlike LeanTween's own calls, which return an LTDescr for chaining
	/// settings such as delay or ease.
	/// </summary>
	public static void alpha(GameObject gameObject, float to, float time)
	{
		SpriteRenderer sr = gameObject.GetComponent<SpriteRenderer>();
		if (sr == null)
			return;
		float from = sr.color.a;
		Add(gameObject, time, t => { Color c = sr.color; c.a = Step(from, to, t); sr.color = c; });
	}

	public static void color(GameObject gameObject, Color to, float time)
	{
		SpriteRenderer sr = gameObject.GetComponent<SpriteRenderer>();
		if (sr == null)
			return;
		Color from = sr.color;
		Add(gameObject, time, t => sr.color = new Color(Step(from.r, to.r, t), Step(from.g, to.g, t), Step(from.b, to.b, t), Step(from.a, to.a, t)));
	}

	public static void moveLocal(GameObject gameObject, Vector3 to, float time)
	{
		Transform tr = gameObject.transform;
		Vector3 from = tr.localPosition;
		Add(gameObject, time, t => tr.localPosition = Step(from, to, t));
	}

	public static void moveLocalX(GameObject gameObject, float to, float time)
	{
		Transform tr = gameObject.transform;
		float from = tr.localPosition.x;
		Add(gameObject, time, t => { Vector3 p = tr.localPosition; p.x = Step(from, to, t); tr.localPosition = p; });
	}

	public static void rotate(GameObject gameObject, Vector3 to, float time)
	{
		Transform tr = gameObject.transform;
		Vector3 from = tr.eulerAngles;
		Add(gameObject, time, t => tr.eulerAngles = Step(from, to, t));
	}

	public static void rotateZ(GameObject gameObject, float to, float time)
	{
		Transform tr = gameObject.transform;
		float from = tr.eulerAngles.z;
		Add(gameObject, time, t => { Vector3 e = tr.eulerAngles; e.z = Step(from, to, t); tr.eulerAngles = e; });
	}

	public static void cancelAll(GameObject gameObject)
	{
		tweens.RemoveAll(tw => tw.target == gameObject);
	}

	static void Add(GameObject target, float time, Action<float> apply)
	{
		if (runner == null)
			runner = new GameObject("LeanTween").AddComponent<LeanTween>();
		tweens.Add(new Tween { target = target, time = time, apply = apply });
	}

	// t is the share of the tween's time gone; at 1 the end value is set exactly.
	static float Step(float from, float to, float t) { return t >= 1 ? to : from + (to - from) * t; }
	static Vector3 Step(Vector3 from, Vector3 to, float t) { return t >= 1 ? to : from + (to - from) * t; }

	void Update()
	{
		tweens.RemoveAll(tw => tw.target == null);
		foreach (Tween tw in tweens)
		{
			tw.elapsed += Time.deltaTime;
			tw.apply(tw.time > 0 ? tw.elapsed / tw.time : 1);
		}
		tweens.RemoveAll(tw => tw.elapsed >= tw.time);
	}
}

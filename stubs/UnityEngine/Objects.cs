// Stand-in for the Unity engine (UnityEngine), which can't run here: objects, components, the hierarchy and
// MonoBehaviour's coroutines and Invoke. The game's scripts run on it as they would in Unity; Engine.cs drives it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public partial class Object
	{
		internal bool destroyed;
		public virtual string name { get; set; }

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object other) { return other is Object o ? this == o : other == null && this == null; }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }

		public static Object Instantiate(Object original) { return Engine.Clone((GameObject)original, null); }
		public static T Instantiate<T>(T original) where T : Object { return (T)(Object)Engine.Clone((GameObject)(Object)original, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Engine.Clone((GameObject)original, position); }
		public static void Destroy(Object obj) { Engine.toDestroy.Add(obj); }
		public static void DontDestroyOnLoad(Object target) { (target is Component c ? c.gameObject : (GameObject)target).transform.Root().keep = true; }

		public static T FindObjectOfType<T>() where T : Object
		{
			foreach (GameObject go in Engine.objects.ToArray())
				if (go.activeInHierarchy && go.GetComponent<T>() is T found)
					return found;
			return null;
		}
	}

	public sealed partial class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true, isAsset, keep;
		public string tag = "Untagged";
		public int layer;
		public Transform transform { get; }
		public GameObject gameObject { get { return this; } }

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			isAsset = Engine.buildingAsset;
			if (!isAsset)
				Engine.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			if (value == active)
				return;
			active = value;
			if (value)
				Engine.Activated(this);
			else
				foreach (MonoBehaviour mb in Engine.Behaviours(this))
					mb.routines.Clear();
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
				if (c is T found)
					return found;
			return default(T);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T { gameObject = this };
			components.Add(c);
			if (c is MonoBehaviour mb && !isAsset && !Engine.loading && activeInHierarchy)
				Engine.Awake(mb);
			return c;
		}

		public static GameObject Find(string name)
		{
			return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}
	}

	public partial class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
	}

	public partial class Behaviour : Component
	{
		public bool enabled = true;
	}

	public partial class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		internal readonly List<Coroutine> routines = new List<Coroutine>();
		internal readonly List<Invocation> invokes = new List<Invocation>();

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine c = new Coroutine { routine = routine, owner = this };
			routines.Add(c);
			c.Step();
			return c;
		}
		public void StopAllCoroutines() { routines.Clear(); }

		public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, 0); }
		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			invokes.Add(new Invocation { method = methodName, at = Time.time + time, every = repeatRate });
		}
		public void CancelInvoke() { invokes.Clear(); }

		internal void RunCoroutines()
		{
			foreach (Coroutine c in routines.ToArray())
				if (!c.done && c.Ready())
					c.Step();
			routines.RemoveAll(c => c.done);
		}

		internal void RunInvokes()
		{
			foreach (Invocation i in invokes.ToArray())
			{
				if (Time.time < i.at || !gameObject.activeInHierarchy)
					continue;
				if (i.every > 0)
					i.at += i.every;
				else
					invokes.Remove(i);
				Engine.Message(this, i.method);
			}
		}
	}

	internal class Invocation
	{
		public string method;
		public float at, every;
	}

	public sealed partial class Coroutine
	{
		internal IEnumerator routine;
		internal MonoBehaviour owner;
		internal bool done;
		int steppedFrame;
		float resumeAt;
		Coroutine waitFor;

		internal bool Ready()
		{
			return Engine.frame > steppedFrame && Time.time >= resumeAt && (waitFor == null || waitFor.done);
		}

		internal void Step()
		{
			steppedFrame = Engine.frame;
			bool more = false;
			Engine.Guard(() => more = routine.MoveNext());
			done = !more;
			if (done)
				return;
			object current = routine.Current;
			resumeAt = current is WaitForSeconds wait ? Time.time + wait.seconds : 0;
			waitFor = current as Coroutine;
		}
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public partial class Transform : Component, IEnumerable
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localEulerAngles;
		public Vector3 localScale = Vector3.one;

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}
		// Rotations don't compose along the hierarchy here, so the world angles are the local ones.
		public Vector3 eulerAngles { get { return localEulerAngles; } set { localEulerAngles = value; } }

		public Transform parent { get { return parentTransform; } set { SetParent(value); } }
		public int childCount { get { return children.Count; } }

		public void SetParent(Transform newParent, bool worldPositionStays = true)
		{
			Vector3 world = position;
			parentTransform?.children.Remove(this);
			parentTransform = newParent;
			newParent?.children.Add(this);
			if (worldPositionStays)
				position = world;
			Engine.Activated(gameObject);
		}

		public Transform GetChild(int index) { return children[index]; }
		public Transform Find(string name) { return children.FirstOrDefault(c => c.name == name); }
		public Vector3 TransformPoint(Vector3 point) { return position + point; }
		public void Translate(Vector3 translation) { position += translation; }
		public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }

		internal GameObject Root() { return parentTransform == null ? gameObject : parentTransform.Root(); }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}
}

// Stand-in for Unity's 2D physics: dynamic bodies fall and move by their velocity, box and circle colliders,
// collision callbacks when two colliders start to overlap, push-out from static colliders, and the queries.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode2D { Force, Impulse }

	public partial class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public bool isKinematic;
		public float mass = 1, gravityScale = 1, drag;

		// A force acts for one 0.02 s physics step, an impulse at once; kinematic bodies take neither.
		public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
		{
			if (!isKinematic)
				velocity += force / mass * (mode == ForceMode2D.Force ? 0.02f : 1);
		}
	}

	public partial class Collider2D : Behaviour
	{
		public Vector2 offset;
		// How much of its speed a dynamic body keeps when it bounces off a static collider.
		public float bounciness;
		internal Vector2 center { get { return (Vector2)transform.position + offset; } }
		internal Rigidbody2D body { get { return GetComponent<Rigidbody2D>(); } }
	}

	public partial class BoxCollider2D : Collider2D
	{
		public Vector2 size = Vector2.one;
	}

	public partial class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
	}

	public partial class Collision2D
	{
		public Collider2D collider { get; internal set; }
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
	}

	public partial struct RaycastHit2D
	{
		public Collider2D collider;
		public Vector2 point;
		public float distance;
	}

	public static partial class Physics2D
	{
		public static Vector2 gravity = new Vector2(0, -9.81f);
		static bool[,] ignored = new bool[32, 32];
		static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();

		public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true)
		{
			ignored[layer1, layer2] = ignored[layer2, layer1] = ignore;
		}

		public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask = -1)
		{
			return OverlapCircleAll(point, radius, layerMask).FirstOrDefault();
		}

		public static Collider2D[] OverlapCircleAll(Vector2 point, float radius, int layerMask = -1)
		{
			return Colliders(layerMask).Where(c => Overlap(point, radius, c, out _, out _)).ToArray();
		}

		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance = float.PositiveInfinity, int layerMask = -1)
		{
			RaycastHit2D best = new RaycastHit2D { distance = distance };
			Vector2 dir = direction.normalized;
			foreach (Collider2D c in Colliders(layerMask))
			{
				float t = Hit(origin, dir, c);
				if (t >= 0 && t <= best.distance)
					best = new RaycastHit2D { collider = c, distance = t, point = origin + dir * t };
			}
			return best;
		}

		internal static void Reset()
		{
			ignored = new bool[32, 32];
			contacts.Clear();
		}

		static IEnumerable<Collider2D> Colliders(int layerMask)
		{
			return Engine.objects.ToArray().Where(o => o.activeInHierarchy && (layerMask & (1 << o.layer)) != 0)
				.SelectMany(o => o.components.OfType<Collider2D>()).Where(c => c.enabled);
		}

		static bool Dynamic(Rigidbody2D body) { return body != null && !body.isKinematic; }

		internal static void Step(float dt)
		{
			if (dt <= 0)
				return;
			foreach (Rigidbody2D body in Engine.objects.ToArray().Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Rigidbody2D>()))
			{
				if (body.isKinematic)
					continue;
				body.velocity += gravity * body.gravityScale * dt;
				body.velocity /= 1 + body.drag * dt;
				body.transform.position += (Vector3)(body.velocity * dt);
			}

			Collider2D[] all = Colliders(-1).ToArray();
			HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < all.Length; i++)
				for (int j = i + 1; j < all.Length; j++)
				{
					Collider2D a = all[i], b = all[j];
					Rigidbody2D ra = a.body, rb = b.body;
					// In this stub only a dynamic body touching a collider with no Rigidbody2D is
					// pushed out. Two dynamic bodies, or a dynamic and a kinematic one, overlap
					// freely here, while Unity separates them.
					if (ignored[a.gameObject.layer, b.gameObject.layer] || (!Dynamic(ra) && !Dynamic(rb)) || (ra != null && ra == rb))
						continue;
					if (!Overlap(a, b, out Vector2 normal, out float depth))
						continue;
					now.Add((a, b));
					if (Dynamic(ra) && rb == null)
						PushOut(ra, a, -normal, depth);
					else if (Dynamic(rb) && ra == null)
						PushOut(rb, b, normal, depth);
				}
			(Collider2D, Collider2D)[] entered = now.Where(p => !contacts.Contains(p)).ToArray();
			contacts = now;
			// Only the enter message is sent. Unity also sends OnCollisionStay2D and
			// OnCollisionExit2D, which this stub never sends.
			foreach ((Collider2D a, Collider2D b) in entered)
			{
				Engine.Message(a.gameObject, "OnCollisionEnter2D", new Collision2D { collider = b });
				Engine.Message(b.gameObject, "OnCollisionEnter2D", new Collision2D { collider = a });
			}
		}

		// A dynamic body leaves a static collider along the normal, bouncing by its collider's bounciness;
		// a slow bounce stops.
		static void PushOut(Rigidbody2D body, Collider2D collider, Vector2 normal, float depth)
		{
			body.transform.position += (Vector3)(normal * depth);
			float along = Vector2.Dot(body.velocity, normal);
			if (along >= 0)
				return;
			float after = -along * collider.bounciness;
			body.velocity += normal * ((after < 1 ? 0 : after) - along);
		}

		// Overlap of two colliders, with the normal pointing from a to b and the depth along it.
		static bool Overlap(Collider2D a, Collider2D b, out Vector2 normal, out float depth)
		{
			if (a is CircleCollider2D circle)
				return Overlap(circle.center, circle.radius, b, out normal, out depth);
			if (b is CircleCollider2D other)
			{
				bool hit = Overlap(other.center, other.radius, a, out normal, out depth);
				normal = -normal;
				return hit;
			}
			BoxCollider2D boxA = (BoxCollider2D)a, boxB = (BoxCollider2D)b;
			Vector2 d = boxB.center - boxA.center;
			float px = (boxA.size.x + boxB.size.x) / 2 - Math.Abs(d.x), py = (boxA.size.y + boxB.size.y) / 2 - Math.Abs(d.y);
			normal = px < py ? new Vector2(d.x < 0 ? -1 : 1, 0) : new Vector2(0, d.y < 0 ? -1 : 1);
			depth = Math.Min(px, py);
			return px > 0 && py > 0;
		}

		static bool Overlap(Vector2 center, float radius, Collider2D c, out Vector2 normal, out float depth)
		{
			if (c is CircleCollider2D circle)
			{
				Vector2 d = circle.center - center;
				float dist = d.magnitude;
				normal = dist > 0 ? d / dist : Vector2.up;
				depth = radius + circle.radius - dist;
				return depth > 0;
			}
			BoxCollider2D box = (BoxCollider2D)c;
			Vector2 half = box.size / 2, min = box.center - half, max = box.center + half;
			Vector2 closest = new Vector2(Mathf.Clamp(center.x, min.x, max.x), Mathf.Clamp(center.y, min.y, max.y));
			if (closest.x != center.x || closest.y != center.y)
			{
				Vector2 d = closest - center;
				normal = d.normalized;
				depth = radius - d.magnitude;
				return depth > 0;
			}
			// The centre is inside the box: out through the nearest side.
			float[] gaps = { center.x - min.x, max.x - center.x, center.y - min.y, max.y - center.y };
			int side = Array.IndexOf(gaps, gaps.Min());
			normal = side == 0 ? Vector2.right : side == 1 ? -Vector2.right : side == 2 ? Vector2.up : -Vector2.up;
			depth = gaps[side] + radius;
			return true;
		}

		// Distance along the ray to the collider, or -1.
		static float Hit(Vector2 origin, Vector2 dir, Collider2D c)
		{
			if (c is CircleCollider2D circle)
			{
				Vector2 m = origin - circle.center;
				float b = Vector2.Dot(m, dir), q = Vector2.Dot(m, m) - circle.radius * circle.radius;
				if (q <= 0)
					return 0;
				float disc = b * b - q;
				return b > 0 || disc < 0 ? -1 : -b - (float)Math.Sqrt(disc);
			}
			BoxCollider2D box = (BoxCollider2D)c;
			Vector2 half = box.size / 2;
			float near = 0, far = float.PositiveInfinity;
			float[] o = { origin.x, origin.y }, d = { dir.x, dir.y }, lo = { box.center.x - half.x, box.center.y - half.y }, hi = { box.center.x + half.x, box.center.y + half.y };
			for (int k = 0; k < 2; k++)
			{
				if (Math.Abs(d[k]) < 1e-6f)
				{
					if (o[k] < lo[k] || o[k] > hi[k])
						return -1;
					continue;
				}
				float t1 = (lo[k] - o[k]) / d[k], t2 = (hi[k] - o[k]) / d[k];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			return near <= far ? near : -1;
		}
	}
}

// Stand-in for the game engine's physics (the engine is not here): shapes in the x-y plane
// around each object's world position, ray and overlap queries, gravity and landing. There is
// no contact detection: the host delivers contact messages.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Imitates the engine's 2D and 3D physics with upright boxes and circles around each object's
	/// world position: ray and overlap queries read every active collider, and Physics2D.Step
	/// applies gravity and sets a falling body on top of the first solid collider it overlaps.
	/// Collider size ignores the object's scale and any offset here, while Unity applies both.
	/// </summary>
	public class Collider2D : Component
	{
		public bool isTrigger;
		public Rigidbody2D attachedRigidbody => (Rigidbody2D)GetComponentInParent(typeof(Rigidbody2D));
		internal Vector2 center => transform.position;
		internal virtual Vector2 extents => Vector2.zero;

		/// <summary>How far the point lies outside the shape (0 inside).</summary>
		internal virtual float Gap(Vector2 point)
		{
			var d = point - center;
			var e = extents;
			return new Vector2(Math.Max(Math.Abs(d.x) - e.x, 0), Math.Max(Math.Abs(d.y) - e.y, 0)).magnitude;
		}

		/// <summary>Distance along the unit direction at which the segment enters the shape, or -1.</summary>
		internal virtual float Enter(Vector2 origin, Vector2 dir, float distance) =>
			Physics.Slab(new[] { origin.x, origin.y }, new[] { dir.x, dir.y }, new[] { center.x - extents.x, center.y - extents.y }, new[] { center.x + extents.x, center.y + extents.y }, distance);

		internal bool Overlaps(Collider2D other) =>
			this is CircleCollider2D a ? other.Gap(center) < a.radius
			: other is CircleCollider2D b ? Gap(other.center) < b.radius
			: Math.Abs(center.x - other.center.x) < extents.x + other.extents.x && Math.Abs(center.y - other.center.y) < extents.y + other.extents.y;
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);
		internal override Vector2 extents => size / 2;
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
		internal override Vector2 extents => new Vector2(radius, radius);
		internal override float Gap(Vector2 point) => Math.Max((point - center).magnitude - radius, 0);

		internal override float Enter(Vector2 origin, Vector2 dir, float distance)
		{
			var m = origin - center;
			float b = m.x * dir.x + m.y * dir.y, c = m.x * m.x + m.y * m.y - radius * radius;
			if (c <= 0)
				return 0;
			if (b * b < c)
				return -1;
			var t = -b - (float)Math.Sqrt(b * b - c);
			return t >= 0 && t <= distance ? t : -1;
		}
	}

	public class Collision2D
	{
		public GameObject gameObject;
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float angularVelocity;
		public float mass = 1;
		public bool isKinematic;

		public void AddForce(Vector2 force)
		{
			if (!isKinematic)
				velocity += force / mass * Loop.step;
		}
	}

	public struct JointMotor2D
	{
		public float motorSpeed;
	}

	public class HingeJoint2D : Component
	{
		public JointMotor2D motor;
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
		public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
	}

	public static class Physics2D
	{
		static IEnumerable<Collider2D> Colliders() =>
			Loop.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider2D>()).ToArray();

		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
		{
			var dir = direction.normalized;
			var hit = Colliders().Where(c => (layerMask & 1 << c.gameObject.layer) != 0)
				.Select(c => (c, t: c.Enter(origin, dir, distance))).Where(h => h.t >= 0).OrderBy(h => h.t).FirstOrDefault();
			return new RaycastHit2D { collider = hit.c };
		}

		public static Collider2D[] OverlapCircleAll(Vector2 point, float radius) =>
			Colliders().Where(c => c.Gap(point) <= radius).ToArray();

		/// <summary>Gravity and motion for each free body; a falling or still body that overlaps a solid collider is set on top of it.</summary>
		internal static void Step()
		{
			var all = Colliders();
			foreach (var body in Loop.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Rigidbody2D>()).Where(b => !b.isKinematic).ToArray()) {
				body.velocity += new Vector2(0, -9.81f) * Loop.step;
				body.transform.position += (Vector3)(body.velocity * Loop.step);
				var own = body.GetComponent<Collider2D>();
				var floor = own == null || body.velocity.y > 0 ? null : all.FirstOrDefault(c => !c.isTrigger && c.gameObject != body.gameObject && own.Overlaps(c));
				if (floor == null)
					continue;
				var p = body.transform.position;
				p.y = floor.center.y + floor.extents.y + own.extents.y;
				body.transform.position = p;
				body.velocity = new Vector2(body.velocity.x, 0);
			}
		}
	}

	public class Rigidbody : Component
	{
		public float maxAngularVelocity = 7;
		public Vector3 velocity, angularVelocity;
		public float mass = 1;

		public void AddForce(Vector3 force) => velocity += force / mass * Loop.step;

		public void AddForce(Vector3 force, ForceMode mode) =>
			velocity += mode == ForceMode.VelocityChange ? force : force / mass * Loop.step;

		public void AddTorque(Vector3 torque)
		{
			// Unity turns torque into spin through the body's inertia tensor; this stub divides by
			// mass instead.
			angularVelocity += torque / mass * Loop.step;
			if (angularVelocity.magnitude > maxAngularVelocity)
				angularVelocity = angularVelocity.normalized * maxAngularVelocity;
		}
	}

	public class BoxCollider : Component
	{
		public Vector3 size = new Vector3(1, 1, 1);
	}

	public struct Ray
	{
		public Vector3 origin, direction;
	}

	public struct RaycastHit
	{
		public Transform transform;
	}

	public static class Physics
	{
		/// <summary>Slab test: where the segment from o along d for max first lies inside the box lo..hi, or -1.</summary>
		internal static float Slab(float[] o, float[] d, float[] lo, float[] hi, float max)
		{
			float t0 = 0, t1 = max;
			for (var i = 0; i < o.Length; i++) {
				if (d[i] == 0) {
					if (o[i] < lo[i] || o[i] > hi[i])
						return -1;
					continue;
				}
				float a = (lo[i] - o[i]) / d[i], b = (hi[i] - o[i]) / d[i];
				t0 = Math.Max(t0, Math.Min(a, b));
				t1 = Math.Min(t1, Math.Max(a, b));
			}
			return t0 <= t1 ? t0 : -1;
		}

		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			var o = new[] { ray.origin.x, ray.origin.y, ray.origin.z };
			var d = new[] { ray.direction.x, ray.direction.y, ray.direction.z };
			// Only BoxCollider components can be hit here, whereas Unity tests every kind of 3D
			// collider.
			var nearest = Loop.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<BoxCollider>())
				.Select(b => {
					Vector3 p = b.transform.position, e = b.size / 2;
					return (b, t: Slab(o, d, new[] { p.x - e.x, p.y - e.y, p.z - e.z }, new[] { p.x + e.x, p.y + e.y, p.z + e.z }, float.PositiveInfinity));
				}).Where(h => h.t >= 0).OrderBy(h => h.t).FirstOrDefault();
			hit = new RaycastHit { transform = nearest.b?.transform };
			return nearest.b != null;
		}
	}
}

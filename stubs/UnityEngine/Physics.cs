// Stand-in for the Unity engine's physics (a host program these machines lack), plainly: gravity
// and impulses on rigidbodies, world boxes of BoxColliders, trigger enter/stay/exit sent to the
// scripts on both objects, solid boxes that stop a rigidbody, and raycasts.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode { Force, Impulse }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1f;

		public void AddForce(Vector3 force, ForceMode mode)
		{
			velocity += mode == ForceMode.Impulse ? force / mass : force * (Time.deltaTime / mass);
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public virtual Bounds bounds => new Bounds(transform.position, transform.position);
	}

	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;

		/// <summary>The box in world space, following its parents' position, rotation and scale.</summary>
		public override Bounds bounds
		{
			get
			{
				Vector3 min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue), max = -min;
				for (int corner = 0; corner < 8; corner++)
				{
					var local = new Vector3(((corner & 1) - 0.5f) * size.x, ((corner >> 1 & 1) - 0.5f) * size.y, ((corner >> 2 & 1) - 0.5f) * size.z);
					Vector3 world = transform.TransformPoint(center + local);
					min = Vector3.Min(min, world);
					max = Vector3.Max(max, world);
				}
				return new Bounds(min, max);
			}
		}
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		internal static void Reset() => touching.Clear();

		static List<Collider> Live() =>
			Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider>()).Where(c => c.enabled).ToList();

		internal static void Step(float deltaTime)
		{
			List<Collider> colliders = Live();
			foreach (Rigidbody body in Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Rigidbody>()).ToList())
			{
				body.velocity += gravity * deltaTime;
				body.transform.position += body.velocity * deltaTime;
				Collider own = body.GetComponent<Collider>();
				if (own == null || !own.enabled || own.isTrigger) continue;
				foreach (Collider solid in colliders.Where(c => !c.isTrigger && c.gameObject != body.gameObject)) PushOut(body, own, solid);
			}
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
			{
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					// Pairs are reported whether or not either object has a rigidbody. Unity sends
					// trigger messages only when one of the two has one.
					if ((a.isTrigger || b.isTrigger) && a.gameObject != b.gameObject && a.bounds.Intersects(b.bounds)) now.Add((a, b));
				}
			}
			foreach (var pair in now.Where(p => !touching.Contains(p))) Tell(pair, "OnTriggerEnter");
			foreach (var pair in now) Tell(pair, "OnTriggerStay");
			foreach (var pair in touching.Where(p => !now.Contains(p) && !p.Item1.destroyed && !p.Item2.destroyed)) Tell(pair, "OnTriggerExit");
			touching = now;
		}

		static void Tell((Collider, Collider) pair, string message)
		{
			foreach (MonoBehaviour script in pair.Item1.gameObject.components.OfType<MonoBehaviour>().ToList()) Engine.Send(script, message, pair.Item2);
			foreach (MonoBehaviour script in pair.Item2.gameObject.components.OfType<MonoBehaviour>().ToList()) Engine.Send(script, message, pair.Item1);
		}

		/// <summary>Pushes the body out of a solid box along the shallower axis and stops it on that axis;
		/// a body that lands on a box comes to rest.</summary>
		static void PushOut(Rigidbody body, Collider own, Collider solid)
		{
			Bounds a = own.bounds, b = solid.bounds;
			if (!a.Intersects(b)) return;
			float left = a.max.x - b.min.x, right = b.max.x - a.min.x, down = a.max.y - b.min.y, up = b.max.y - a.min.y;
			float pushX = left < right ? -left : right, pushY = down < up ? -down : up;
			Vector3 position = body.transform.position, velocity = body.velocity;
			if (Mathf.Abs(pushX) < Mathf.Abs(pushY))
			{
				position.x += pushX;
				if (velocity.x * pushX < 0f) velocity.x = 0f;
			}
			else
			{
				position.y += pushY;
				if (velocity.y * pushY < 0f) velocity.y = 0f;
				if (pushY > 0f) velocity.x = 0f;
			}
			body.transform.position = position;
			body.velocity = velocity;
		}

		/// <summary>The nearest enabled collider of an active object that the ray passes through.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			hit = new RaycastHit();
			float nearest = float.MaxValue;
			foreach (Collider collider in Live())
			{
				Bounds box = collider.bounds;
				float enter = 0f, leave = float.MaxValue;
				bool through = true;
				for (int axis = 0; axis < 3 && through; axis++)
				{
					float origin = axis == 0 ? ray.origin.x : axis == 1 ? ray.origin.y : ray.origin.z;
					float direction = axis == 0 ? ray.direction.x : axis == 1 ? ray.direction.y : ray.direction.z;
					float low = axis == 0 ? box.min.x : axis == 1 ? box.min.y : box.min.z;
					float high = axis == 0 ? box.max.x : axis == 1 ? box.max.y : box.max.z;
					if (direction == 0f) { through = origin >= low && origin <= high; continue; }
					float t1 = (low - origin) / direction, t2 = (high - origin) / direction;
					enter = System.Math.Max(enter, System.Math.Min(t1, t2));
					leave = System.Math.Min(leave, System.Math.Max(t1, t2));
					through = enter <= leave;
				}
				// A box that contains the ray's origin counts as a hit at distance 0. Unity's
				// Raycast does not report colliders the ray starts inside.
				if (through && enter < nearest)
				{
					nearest = enter;
					hit = new RaycastHit { transform = collider.transform, collider = collider };
				}
			}
			return hit.collider != null;
		}
	}
}

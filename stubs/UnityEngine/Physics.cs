// Stand-in for Unity: plain physics without gravity. Bodies move by their velocity; boxes (world-space bounds)
// give trigger and collision messages; bodies that start to touch bounce off each other by their masses; rays;
// wheels that steer their body.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ForceMode { Force = 0, Impulse = 1 }

	[Flags]
	public enum RigidbodyConstraints
	{
		None = 0,
		FreezePositionX = 2,
		FreezePositionY = 4,
		FreezePositionZ = 8,
		FreezeRotationX = 16,
		FreezeRotationY = 32,
		FreezeRotationZ = 64,
		FreezePosition = 14,
		FreezeRotation = 112,
		FreezeAll = 126
	}

	public class Rigidbody : Component
	{
		Vector3 force;
		public float mass = 1;
		public float drag;
		public Vector3 velocity;
		public RigidbodyConstraints constraints;
		public Vector3 centerOfMass;

		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
		{
			if (mode == ForceMode.Impulse) velocity += force / mass;
			else this.force += force;
		}

		public void AddForceAtPosition(Vector3 force, Vector3 position, ForceMode mode = ForceMode.Force) { AddForce(force, mode); }

		// away from the point, falling off linearly to nothing at the radius; a radius of 0 gives the whole force
		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier = 0, ForceMode mode = ForceMode.Force)
		{
			Vector3 away = transform.position - explosionPosition;
			float distance = away.magnitude;
			if (explosionRadius > 0 && distance > explosionRadius) return;
			float strength = explosionRadius > 0 ? explosionForce * (1 - distance / explosionRadius) : explosionForce;
			AddForce(away.normalized * strength, mode);
		}

		internal bool positionFrozen
		{
			get { return (constraints & RigidbodyConstraints.FreezePosition) == RigidbodyConstraints.FreezePosition; }
		}

		internal void Integrate(float dt)
		{
			Steer(dt);
			velocity += force / mass * dt;
			force = Vector3.zero;
			velocity *= Math.Max(0, 1 - drag * dt);
			if ((constraints & RigidbodyConstraints.FreezePositionX) != 0) velocity.x = 0;
			if ((constraints & RigidbodyConstraints.FreezePositionY) != 0) velocity.y = 0;
			if ((constraints & RigidbodyConstraints.FreezePositionZ) != 0) velocity.z = 0;
			transform.position += velocity * dt;
		}

		// a simple bicycle model: the grounded wheels' mean steer angle turns the body and its velocity about the
		// vertical, the more the faster it goes; the rear axle is taken as far behind the centre as the wheels are
		// ahead of it. A positive angle turns right.
		void Steer(float dt)
		{
			float angle = 0, ahead = 0;
			int grounded = 0;
			foreach (WheelCollider wheel in GetComponentsInChildren<WheelCollider>())
			{
				WheelHit hit;
				if (!wheel.GetGroundHit(out hit)) continue;
				angle += wheel.steerAngle;
				ahead += transform.InverseTransformPoint(wheel.transform.position).z;
				grounded++;
			}
			if (angle == 0 || ahead <= 0 || (constraints & RigidbodyConstraints.FreezeRotationY) != 0) return;
			float speed = Vector3.Dot(velocity, transform.forward);
			double yaw = speed * Math.Tan(angle / grounded * Math.PI / 180) / (2 * ahead / grounded) * dt;
			Quaternion turn = Quaternion.Euler(0, (float)(yaw * 180 / Math.PI), 0);
			transform.rotation = turn * transform.rotation;
			velocity = turn * velocity;
		}
	}

	public class Collider : Component
	{
		bool disabled;
		public bool enabled { get { return !disabled; } set { disabled = !value; } }
		public bool isTrigger;

		internal Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
					if (t.gameObject.rigidbody != null) return t.gameObject.rigidbody;
				return null;
			}
		}

		internal virtual bool Bounds(out Vector3 min, out Vector3 max)
		{
			min = max = Vector3.zero;
			return false;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		// the box in world space: the bounds of its eight corners
		internal override bool Bounds(out Vector3 min, out Vector3 max)
		{
			min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
			max = -min;
			for (int i = 0; i < 8; i++)
			{
				var corner = new Vector3((i & 1) == 0 ? -0.5f : 0.5f, (i & 2) == 0 ? -0.5f : 0.5f, (i & 4) == 0 ? -0.5f : 0.5f);
				Vector3 p = transform.TransformPoint(center + Vector3.Scale(corner, size));
				min = new Vector3(Math.Min(min.x, p.x), Math.Min(min.y, p.y), Math.Min(min.z, p.z));
				max = new Vector3(Math.Max(max.x, p.x), Math.Max(max.y, p.y), Math.Max(max.z, p.z));
			}
			return true;
		}
	}

	public struct WheelHit
	{
		public Vector3 point;
	}

	public class WheelCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;
		public float suspensionDistance = 0.1f;
		public float steerAngle;

		// revolutions a minute of a wheel rolling at its body's forward speed
		public float rpm
		{
			get
			{
				Rigidbody body = attachedRigidbody;
				if (body == null) return 0;
				return Vector3.Dot(body.velocity, transform.forward) / (2 * (float)Math.PI * radius) * 60;
			}
		}

		public bool GetGroundHit(out WheelHit hit)
		{
			RaycastHit ground;
			bool grounded = Physics.Cast(transform.TransformPoint(center), -transform.up, out ground, suspensionDistance + radius, -1, false);
			hit = new WheelHit { point = ground.point };
			return grounded;
		}
	}

	public class Collision
	{
		public Collider collider { get; internal set; }
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
		public Rigidbody rigidbody { get { return collider.attachedRigidbody; } }
	}

	public struct RaycastHit
	{
		public Vector3 point;
		internal Collider collider;
	}

	public struct LayerMask
	{
		public int value;
		public static implicit operator int(LayerMask mask) { return mask.value; }
		public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }
		public static int NameToLayer(string layerName)
		{
			switch (layerName)
			{
				case "Default": return 0;
				case "TransparentFX": return 1;
				case "Ignore Raycast": return 2;
				case "Water": return 4;
				case "Pins": return 8; // the game's own layer, from its project's tags and layers
				default: return -1;
			}
		}
	}

	public static class Physics
	{
		const int ignoreRaycastLayer = 2;
		internal static readonly List<KeyValuePair<Collider, Collider>> contacts = new List<KeyValuePair<Collider, Collider>>();

		static List<Collider> Colliders()
		{
			var list = new List<Collider>();
			foreach (GameObject go in Engine.objects)
				if (go.active)
					foreach (Component c in go.components)
						if (c is Collider && !(c is WheelCollider) && ((Collider)c).enabled && !c.destroyed) list.Add((Collider)c);
			return list;
		}

		// one step: bodies move, then the boxes that start, go on or stop overlapping get their messages
		internal static void Step(float dt)
		{
			foreach (GameObject go in Engine.objects.ToArray())
				if (go.active && go.rigidbody != null) go.rigidbody.Integrate(dt);

			List<Collider> colliders = Colliders();
			var min = new Vector3[colliders.Count];
			var max = new Vector3[colliders.Count];
			var body = new Rigidbody[colliders.Count];
			for (int i = 0; i < colliders.Count; i++)
			{
				colliders[i].Bounds(out min[i], out max[i]);
				body[i] = colliders[i].attachedRigidbody;
			}
			var now = new List<KeyValuePair<Collider, Collider>>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
					if ((body[i] != null || body[j] != null) && body[i] != body[j] && Overlap(min[i], max[i], min[j], max[j]))
						now.Add(new KeyValuePair<Collider, Collider>(colliders[i], colliders[j]));
			var before = new List<KeyValuePair<Collider, Collider>>(contacts);
			var wasTouching = new HashSet<KeyValuePair<Collider, Collider>>(contacts);
			var touching = new HashSet<KeyValuePair<Collider, Collider>>(now);
			contacts.Clear();
			contacts.AddRange(now);

			foreach (KeyValuePair<Collider, Collider> pair in now)
			{
				bool trigger = pair.Key.isTrigger || pair.Value.isTrigger;
				if (wasTouching.Contains(pair))
				{
					if (trigger) Deliver("OnTriggerStay", pair.Key, pair.Value);
				}
				else if (trigger) Deliver("OnTriggerEnter", pair.Key, pair.Value);
				else Collide(pair.Key, pair.Value);
			}
			foreach (KeyValuePair<Collider, Collider> pair in before)
				if (!touching.Contains(pair) && (pair.Key.isTrigger || pair.Value.isTrigger) && !pair.Key.destroyed && !pair.Value.destroyed)
					Deliver("OnTriggerExit", pair.Key, pair.Value);
		}

		static bool Overlap(Vector3 minA, Vector3 maxA, Vector3 minB, Vector3 maxB)
		{
			return minA.x < maxB.x && minB.x < maxA.x && minA.y < maxB.y && minB.y < maxA.y && minA.z < maxB.z && minB.z < maxA.z;
		}

		// each side hears of the other, on the collider's object and on its rigidbody's object
		static void Deliver(string message, Collider a, Collider b)
		{
			Tell(a, message, b);
			Tell(b, message, a);
		}

		static void Tell(Collider to, string message, object other)
		{
			Engine.Send(to.gameObject, message, other, SendMessageOptions.DontRequireReceiver);
			Rigidbody body = to.attachedRigidbody;
			if (body != null && body.gameObject != to.gameObject) Engine.Send(body.gameObject, message, other, SendMessageOptions.DontRequireReceiver);
		}

		static void Collide(Collider a, Collider b)
		{
			Rigidbody bodyA = a.attachedRigidbody, bodyB = b.attachedRigidbody;
			Vector3 velocityA = bodyA != null ? bodyA.velocity : Vector3.zero;
			Vector3 velocityB = bodyB != null ? bodyB.velocity : Vector3.zero;
			Tell(a, "OnCollisionEnter", new Collision { collider = b });
			Tell(b, "OnCollisionEnter", new Collision { collider = a });
			if (bodyA == null || bodyB == null || bodyA.positionFrozen || bodyB.positionFrozen) return;
			// an elastic bounce: bodies of one mass swap velocities, a heavy one barely slows as it knocks a light one away
			float total = bodyA.mass + bodyB.mass;
			bodyA.velocity = ((bodyA.mass - bodyB.mass) * velocityA + 2 * bodyB.mass * velocityB) / total;
			bodyB.velocity = ((bodyB.mass - bodyA.mass) * velocityB + 2 * bodyA.mass * velocityA) / total;
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
		{
			return Cast(origin, direction, out hitInfo, distance, -1, true);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, float distance, int layerMask)
		{
			RaycastHit hitInfo;
			return Cast(origin, direction, out hitInfo, distance, layerMask, true);
		}

		// the nearest box along the ray, never on layer 2 ("Ignore Raycast") nor one that holds the origin
		internal static bool Cast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask, bool triggers)
		{
			hitInfo = new RaycastHit();
			Vector3 d = direction.normalized;
			float nearest = float.MaxValue;
			foreach (Collider c in Colliders())
			{
				Vector3 min, max;
				if (c.gameObject.layer == ignoreRaycastLayer || (layerMask & (1 << c.gameObject.layer)) == 0 || (c.isTrigger && !triggers)) continue;
				if (!c.Bounds(out min, out max) || Inside(origin, min, max)) continue;
				float enter = 0, exit = distance;
				if (!Slab(origin.x, d.x, min.x, max.x, ref enter, ref exit) || !Slab(origin.y, d.y, min.y, max.y, ref enter, ref exit)
					|| !Slab(origin.z, d.z, min.z, max.z, ref enter, ref exit) || enter >= nearest) continue;
				nearest = enter;
				hitInfo = new RaycastHit { point = origin + d * enter, collider = c };
			}
			return hitInfo.collider != null;
		}

		static bool Inside(Vector3 p, Vector3 min, Vector3 max)
		{
			return p.x > min.x && p.x < max.x && p.y > min.y && p.y < max.y && p.z > min.z && p.z < max.z;
		}

		static bool Slab(float origin, float direction, float min, float max, ref float enter, ref float exit)
		{
			if (Math.Abs(direction) < 1e-9f) return origin >= min && origin <= max;
			float t1 = (min - origin) / direction, t2 = (max - origin) / direction;
			enter = Math.Max(enter, Math.Min(t1, t2));
			exit = Math.Min(exit, Math.Max(t1, t2));
			return enter <= exit;
		}

		public static Collider[] OverlapSphere(Vector3 position, float radius)
		{
			var found = new List<Collider>();
			foreach (Collider c in Colliders())
			{
				Vector3 min, max;
				if (!c.Bounds(out min, out max)) continue;
				var closest = new Vector3(Math.Max(min.x, Math.Min(position.x, max.x)), Math.Max(min.y, Math.Min(position.y, max.y)), Math.Max(min.z, Math.Min(position.z, max.z)));
				if ((closest - position).magnitude <= radius) found.Add(c);
			}
			return found.ToArray();
		}
	}
}

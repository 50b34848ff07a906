// Stand-in for the Unity engine's physics (UnityEngine.PhysicsModule): box colliders as axis-aligned
// boxes (rotation ignored), raycasts, overlap events and rigidbodies that move by their velocity.
// No physics engine: no gravity, no contact response.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ForceMode { Force, Impulse }

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
		public bool isTrigger { get; set; }

		internal virtual void Bounds(out Vector3 min, out Vector3 max) { min = max = transform.position; }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = Vector3.one;

		internal override void Bounds(out Vector3 min, out Vector3 max)
		{
			Vector3 scale = transform.lossyScale;
			Vector3 middle = transform.position + Vector3.Scale(scale, center);
			Vector3 half = Vector3.Scale(scale, size) / 2;
			half = new Vector3(Math.Abs(half.x), Math.Abs(half.y), Math.Abs(half.z));
			min = middle - half;
			max = middle + half;
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity { get; set; }

		// Sets a velocity away from the centre of the explosion.
		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier, ForceMode mode)
		{
			// Unity adds a force that fades with distance and leaves bodies beyond the radius
			// alone; this stub overwrites the velocity outright and ignores the radius, upward
			// modifier and mode.
			velocity = (transform.position - explosionPosition).normalized * explosionForce;
		}
	}

	public struct Ray { }

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
	}

	public class Collision
	{
		public Collider collider { get; internal set; }
	}

	public static class Physics
	{
		internal static readonly HashSet<(Collider, Collider)> mOverlaps = new HashSet<(Collider, Collider)>();

		static List<Collider> Colliders()
		{
			List<Collider> colliders = new List<Collider>();
			foreach (GameObject go in EngineHost.mObjects)
				if (go.activeInHierarchy)
					foreach (Component c in go.mComponents)
						if (c is Collider collider && collider.enabled)
							colliders.Add(collider);
			return colliders;
		}

		// The nearest collider along the ray within the distance; colliders holding the origin are
		// skipped.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			direction = direction.normalized;
			float nearest = maxDistance;
			foreach (Collider c in Colliders())
			{
				c.Bounds(out Vector3 min, out Vector3 max);
				float enter = 0, exit = float.MaxValue;
				if (Slab(origin.x, direction.x, min.x, max.x, ref enter, ref exit)
					&& Slab(origin.y, direction.y, min.y, max.y, ref enter, ref exit)
					&& Slab(origin.z, direction.z, min.z, max.z, ref enter, ref exit)
					&& enter > 0 && enter <= nearest)
				{
					nearest = enter;
					hitInfo = new RaycastHit { collider = c };
				}
			}
			return hitInfo.collider != null;
		}

		static bool Slab(float origin, float direction, float min, float max, ref float enter, ref float exit)
		{
			if (Math.Abs(direction) < 1e-8f)
				return origin >= min && origin <= max;
			float t1 = (min - origin) / direction, t2 = (max - origin) / direction;
			enter = Math.Max(enter, Math.Min(t1, t2));
			exit = Math.Min(exit, Math.Max(t1, t2));
			return enter <= exit;
		}

		// Moves the rigidbodies, then sends OnTriggerEnter (either collider a trigger) or
		// OnCollisionEnter (either object with a Rigidbody) to both objects of each pair that
		// begins to overlap.
		internal static void Simulate(float dt)
		{
			foreach (GameObject go in EngineHost.mObjects.ToArray())
			{
				Rigidbody body = go.activeInHierarchy ? go.GetComponent<Rigidbody>() : null;
				if (body != null)
					go.transform.position += body.velocity * dt;
			}
			List<Collider> colliders = Colliders();
			HashSet<(Collider, Collider)> overlaps = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
			{
				colliders[i].Bounds(out Vector3 aMin, out Vector3 aMax);
				for (int j = i + 1; j < colliders.Count; j++)
				{
					colliders[j].Bounds(out Vector3 bMin, out Vector3 bMax);
					if (aMin.x <= bMax.x && bMin.x <= aMax.x && aMin.y <= bMax.y && bMin.y <= aMax.y && aMin.z <= bMax.z && bMin.z <= aMax.z)
						overlaps.Add((colliders[i], colliders[j]));
				}
			}
			foreach ((Collider a, Collider b) in overlaps)
			{
				if (mOverlaps.Contains((a, b)) || a == null || b == null)
					continue;
				// Trigger messages go out even when neither object has a Rigidbody, while Unity
				// needs one on either side; only Enter messages exist here, with no Stay or Exit.
				if (a.isTrigger || b.isTrigger)
				{
					EngineHost.SendToObject(a.gameObject, "OnTriggerEnter", b);
					EngineHost.SendToObject(b.gameObject, "OnTriggerEnter", a);
				}
				else if (a.GetComponent<Rigidbody>() != null || b.GetComponent<Rigidbody>() != null)
				{
					EngineHost.SendToObject(a.gameObject, "OnCollisionEnter", new Collision { collider = b });
					EngineHost.SendToObject(b.gameObject, "OnCollisionEnter", new Collision { collider = a });
				}
			}
			mOverlaps.Clear();
			mOverlaps.UnionWith(overlaps);
		}
	}
}

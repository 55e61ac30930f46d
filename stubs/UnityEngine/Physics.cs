// Stand-in for the Unity engine: rigid bodies integrated each fixed step on a ground plane at
// y = 0 (a body's position rests on it), sphere colliders whose new contacts send OnCollisionEnter
// or OnTriggerEnter, and a simple impulse between two solid bodies.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public float mass = 1f;
		public float drag;
		public float angularDrag = 0.05f;
		public Vector3 velocity;
		public Vector3 angularVelocity;
		internal Vector3 force;

		public Vector3 position { get { return transform.position; } set { transform.position = value; } }

		public void AddForce(Vector3 force) { this.force += force; }

		/// <summary>Pushes away from the point, falling off linearly to nothing at the radius.</summary>
		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius)
		{
			Vector3 away = position - explosionPosition;
			float distance = away.magnitude;
			if (distance < explosionRadius) AddForce(away.normalized * explosionForce * (1 - distance / explosionRadius));
		}
	}

	public class Collider : Component
	{
		public bool isTrigger;
		public Rigidbody attachedRigidbody { get { return rigidbody; } }
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
	}

	public struct ContactPoint
	{
		public Vector3 point;
	}

	public class Collision
	{
		public Collider collider;
		public ContactPoint[] contacts;
		public Vector3 relativeVelocity;
		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics
	{
		static readonly Vector3 gravity = new Vector3(0, -9.81f, 0);
		static HashSet<string> touching = new HashSet<string>();

		internal static void Step(float dt)
		{
			List<SphereCollider> spheres = new List<SphereCollider>();
			List<Rigidbody> bodies = new List<Rigidbody>();
			foreach (GameObject go in PlayerLoop.objects.ToArray()) {
				if (!go.active) continue;
				foreach (Component c in go.components) {
					if (c is SphereCollider) spheres.Add((SphereCollider)c);
					if (c is Rigidbody) bodies.Add((Rigidbody)c);
				}
			}

			foreach (Rigidbody b in bodies) {
				b.velocity += gravity * dt;
				b.velocity += b.force / b.mass * dt;
				b.force = Vector3.zero;
				b.velocity *= Math.Max(0, 1 - b.drag * dt);
				b.angularVelocity *= Math.Max(0, 1 - b.angularDrag * dt);
				Vector3 p = b.position + b.velocity * dt;
				float w = b.angularVelocity.magnitude;
				if (w > 0) b.transform.rotation = Quaternion.AngleAxis(w * dt * Mathf.Rad2Deg, b.angularVelocity) * b.transform.rotation;
				if (p.y < 0) {
					p.y = 0;
					if (b.velocity.y < 0) b.velocity.y = 0;
				}
				b.position = p;
			}

			HashSet<string> now = new HashSet<string>();
			for (int i = 0; i < spheres.Count; i++)
				for (int j = i + 1; j < spheres.Count; j++) {
					SphereCollider a = spheres[i], c = spheres[j];
					Rigidbody ra = a.attachedRigidbody, rc = c.attachedRigidbody;
					if (ra == null && rc == null) continue;
					Vector3 d = c.transform.position - a.transform.position;
					float overlap = a.radius + c.radius - d.magnitude;
					if (overlap <= 0) continue;
					string key = a.GetHashCode() + ":" + c.GetHashCode();
					now.Add(key);
					bool trigger = a.isTrigger || c.isTrigger;
					Vector3 relative = (rc != null ? rc.velocity : Vector3.zero) - (ra != null ? ra.velocity : Vector3.zero);
					if (!trigger) Separate(ra, rc, d.normalized, overlap, relative);
					if (touching.Contains(key)) continue;
					if (trigger) {
						Notify(a.gameObject, "OnTriggerEnter", c);
						Notify(c.gameObject, "OnTriggerEnter", a);
					} else {
						ContactPoint[] contacts = { new ContactPoint { point = a.transform.position + d.normalized * a.radius } };
						Notify(a.gameObject, "OnCollisionEnter", new Collision { collider = c, contacts = contacts, relativeVelocity = relative });
						Notify(c.gameObject, "OnCollisionEnter", new Collision { collider = a, contacts = contacts, relativeVelocity = -relative });
					}
				}
			touching = now;
		}

		/// <summary>Pushes the two apart and, while they close in, exchanges a half-elastic impulse along the normal.</summary>
		static void Separate(Rigidbody a, Rigidbody c, Vector3 normal, float overlap, Vector3 relative)
		{
			float ia = a != null ? 1 / a.mass : 0, ic = c != null ? 1 / c.mass : 0;
			float closing = Vector3.Dot(relative, normal);
			Vector3 impulse = closing < 0 ? normal * (-1.5f * closing / (ia + ic)) : Vector3.zero;
			if (a != null) { a.velocity -= impulse * ia; a.position -= normal * (overlap * ia / (ia + ic)); }
			if (c != null) { c.velocity += impulse * ic; c.position += normal * (overlap * ic / (ia + ic)); }
		}

		static void Notify(GameObject go, string message, object arg)
		{
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour) PlayerLoop.Send((Behaviour)c, message, arg);
		}
	}
}

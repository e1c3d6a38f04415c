// Plain stand-in for Unity's Rigidbody, Collider, Collision and LayerMask, with a tiny sphere-overlap step; written for this project, not Unity's code.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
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

	public enum ForceMode { Force = 0, Impulse = 1, VelocityChange = 2, Acceleration = 5 }

	// Moves by its velocity each fixed step; no gravity, mass 1.
	public class Rigidbody : Component
	{
		public Vector3 velocity { get; set; }
		public Vector3 angularVelocity { get; set; }
		public bool useGravity { get; set; } = true;
		public RigidbodyConstraints constraints { get; set; }

		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
		{
			if (mode == ForceMode.Force || mode == ForceMode.Acceleration)
				velocity += force * Host.FixedStep;
			else
				velocity += force;
		}

		internal void Step(float dt)
		{
			Vector3 v = velocity;
			if ((constraints & RigidbodyConstraints.FreezePositionX) != 0)
				v.x = 0;
			if ((constraints & RigidbodyConstraints.FreezePositionY) != 0)
				v.y = 0;
			if ((constraints & RigidbodyConstraints.FreezePositionZ) != 0)
				v.z = 0;
			velocity = v;
			transform.position += v * dt;
		}
	}

	// A sphere of radius round the object's world position.
	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
		public bool isTrigger { get; set; }
		public float radius { get; set; } = 0.5f;

		// The Rigidbody on this object or the nearest parent that has one.
		internal Rigidbody body
		{
			get {
				for (Transform t = transform; t is not null; t = t.up) {
					var rb = t.gameObject.GetComponent<Rigidbody>();
					if (rb is not null)
						return rb;
				}
				return null;
			}
		}
	}

	public class Collision
	{
		public Collision(Collider other) { collider = other; }

		public Collider collider { get; }
		public GameObject gameObject => collider.gameObject;
		public Transform transform => collider.transform;
	}

	public struct LayerMask
	{
		// Index = layer. The example names its own layers (8 = "PlayerCar").
		public static string[] layerNames = DefaultNames();

		static string[] DefaultNames()
		{
			var names = new string[32];
			Array.Fill(names, "");
			names[0] = "Default";
			names[1] = "TransparentFX";
			names[2] = "Ignore Raycast";
			names[4] = "Water";
			names[5] = "UI";
			return names;
		}

		public static int NameToLayer(string layerName) => string.IsNullOrEmpty(layerName) ? -1 : Array.IndexOf(layerNames, layerName);
	}

	// One fixed step: rigidbodies move, then overlapping pairs of enabled colliders on active objects get their messages.
	internal static class Simulation
	{
		static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();

		internal static void Clear() => contacts.Clear();

		internal static void Step(float dt)
		{
			var bodies = new List<Rigidbody>();
			var colliders = new List<Collider>();
			foreach (var go in Host.objects)
				if (go.activeInHierarchy)
					foreach (var c in go.components)
						if (c is Rigidbody rb)
							bodies.Add(rb);
						else if (c is Collider col && col.enabled)
							colliders.Add(col);
			foreach (var rb in bodies)
				rb.Step(dt);

			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider a = colliders[i], b = colliders[j];
					if (a.gameObject == b.gameObject)
						continue;
					// Here a pair gets messages even when neither collider has a Rigidbody; Unity
					// sends collision and trigger messages only when at least one side has one.
					Rigidbody body = a.body;
					if (body is not null && ReferenceEquals(body, b.body))
						continue;
					float reach = a.radius + b.radius;
					if ((a.transform.position - b.transform.position).sqrMagnitude >= reach * reach)
						continue;
					var key = a.id < b.id ? (a, b) : (b, a);
					now.Add(key);
					bool was = contacts.Contains(key);
					// Touching solid colliders get only Enter and Exit here, while Unity also
					// sends OnCollisionStay on each step they stay in contact.
					if (a.isTrigger || b.isTrigger) {
						if (!was)
							Both(a, b, "OnTriggerEnter", false);
						Both(a, b, "OnTriggerStay", false);
					} else if (!was)
						Both(a, b, "OnCollisionEnter", true);
				}
			foreach (var (a, b) in contacts)
				if (!now.Contains((a, b))) {
					bool trigger = a.isTrigger || b.isTrigger;
					Both(a, b, trigger ? "OnTriggerExit" : "OnCollisionExit", !trigger);
				}
			contacts = now;
		}

		static void Both(Collider a, Collider b, string message, bool collision)
		{
			Tell(a, message, collision ? new Collision(b) : b);
			Tell(b, message, collision ? new Collision(a) : a);
		}

		// To the behaviours of the collider's object and of its rigidbody's object, if that is another one.
		static void Tell(Collider self, string message, object arg)
		{
			Tell(self.gameObject, message, arg);
			Rigidbody body = self.body;
			if (body is not null && body.gameObject != self.gameObject)
				Tell(body.gameObject, message, arg);
		}

		static void Tell(GameObject go, string message, object arg)
		{
			if (go.destroyed || go.isAsset || !go.activeInHierarchy)
				return;
			foreach (var c in go.components.ToArray())
				if (c.awoken && !c.destroyed)
					Host.Send(c, message, arg);
		}
	}
}

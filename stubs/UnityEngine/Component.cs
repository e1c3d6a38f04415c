// Plain stand-in for Unity's Component, Behaviour, MonoBehaviour and Transform, written for this project; not Unity's code.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Component : Object
	{
		// awoken: Awake has been sent; running: enabled, awoken and on an active scene object (OnEnable sent).
		internal bool awoken, running;

		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public bool CompareTag(string tag) => gameObject.tag == tag;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public Collider collider => GetComponent<Collider>();

		internal void DestroyComponent()
		{
			// Destroying a Transform is silently ignored in this stub; Unity also keeps the
			// Transform, but it logs an error.
			if (this is Transform)
				return;
			Host.Destroying(this);
			destroyed = true;
			gameObject.components.Remove(this);
		}
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		public bool enabled
		{
			get => isEnabled;
			set {
				if (isEnabled == value)
					return;
				isEnabled = value;
				Host.Refresh(this);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void Invoke(string methodName, float time) => Host.Schedule(this, methodName, time);
		public void CancelInvoke() => Host.Unschedule(this);
		public static void print(object message) => Host.Out.WriteLine(message);
	}

	public class Transform : Component
	{
		internal Transform up;
		internal readonly List<Transform> children = new List<Transform>();

		internal Transform() { }

		public Vector3 localPosition { get; set; }
		public Quaternion localRotation { get; set; } = Quaternion.identity;
		public Vector3 localScale { get; set; } = Vector3.one;

		// Setting it keeps the world position and rotation.
		public Transform parent
		{
			get => up;
			set {
				if (ReferenceEquals(up, value))
					return;
				Vector3 p = position;
				Quaternion r = rotation;
				GameObject.Activation(gameObject, () => {
					up?.children.Remove(this);
					up = value;
					value?.children.Add(this);
					position = p;
					rotation = r;
				});
			}
		}

		public Vector3 position
		{
			// This world position, its setter and the parent setter all ignore every parent's
			// localScale. In Unity a parent's scale multiplies the child's local position, and
			// setting the parent adjusts localScale so the world scale stays the same.
			get => up is null ? localPosition : up.position + up.rotation * localPosition;
			set => localPosition = up is null ? value : Quaternion.Inverse(up.rotation) * (value - up.position);
		}

		public Quaternion rotation
		{
			get => up is null ? localRotation : up.rotation * localRotation;
			set => localRotation = up is null ? value : Quaternion.Inverse(up.rotation) * value;
		}

		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
		public Vector3 forward { get => rotation * Vector3.forward; set => rotation = Quaternion.LookRotation(value); }
		public Vector3 right => rotation * Vector3.right;

		public void LookAt(Transform target)
		{
			Vector3 dir = target.position - position;
			if (dir.sqrMagnitude > 0)
				rotation = Quaternion.LookRotation(dir);
		}

		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];
	}
}

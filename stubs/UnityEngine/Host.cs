// The host side of this project's plain Unity stand-in: scenes, frames, fixed steps, input, messages. Written for this project; not Unity's code.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		public static TextWriter Out = Console.Out;

		internal const float FixedStep = 0.02f;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static bool quit, building;
		internal static int? pendingLevel;

		sealed class Timer
		{
			public MonoBehaviour target;
			public string method;
			public double due;
			public long order;
		}

		static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
		static readonly List<Component> pending = new List<Component>();
		static readonly List<Timer> timers = new List<Timer>();
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		static double clock, fixedDebt;
		static long timerCount;

		public static int CurrentScene { get; private set; } = -1;
		public static bool Quit => quit;
		public static List<GameObject> Objects => objects;

		public static void RegisterScene(int index, Action build) => scenes[index] = build;

		// Destroys every scene object, then builds the scene; Awake/OnEnable wait until the build is done.
		public static void LoadScene(int index)
		{
			if (!scenes.TryGetValue(index, out var build))
				throw new ArgumentException("No scene registered with index " + index);
			foreach (var go in objects.ToArray())
				Object.Destroy(go);
			timers.RemoveAll(t => t.target.destroyed);
			Simulation.Clear();
			CurrentScene = index;
			building = true;
			Component[] made;
			try {
				build();
			} finally {
				building = false;
				made = pending.ToArray();
				pending.Clear();
			}
			foreach (var c in made)
				Wake(c);
		}

		public static void Frame(float dt)
		{
			clock += dt;
			Time.time = (float)clock;
			Time.deltaTime = dt;
			Starts();
			// This stub spends all of dt in fixed 0.02 s steps with no cap, so one long frame runs
			// as many FixedUpdates as it needs; Unity limits a frame's catch-up by
			// Time.maximumDeltaTime.
			for (fixedDebt += dt; fixedDebt >= FixedStep - 1e-6; fixedDebt -= FixedStep) {
				Time.deltaTime = FixedStep;
				Each("FixedUpdate");
				Simulation.Step(FixedStep);
				Time.deltaTime = dt;
			}
			Starts();
			Each("Update");
			RunTimers();
			Each("LateUpdate");
			Input.Clear();
			if (pendingLevel is int level) {
				pendingLevel = null;
				LoadScene(level);
			}
		}

		public static void Run(float seconds)
		{
			double end = clock + seconds - 1e-6;
			while (clock < end && !quit)
				Frame(1f / 30);
		}

		public static void PressKey(KeyCode key) => Input.keysDown.Add(key);

		public static void Touch(Vector2 delta)
		{
			Input.touches.Clear();
			Input.touches.Add(new Touch { phase = TouchPhase.Moved, deltaPosition = delta });
		}

		public static void Focus(bool on)
		{
			foreach (var b in Behaviours())
				if (b.running)
					Send(b, "OnApplicationFocus", on);
		}

		public static void MakeAsset(GameObject go)
		{
			foreach (var g in go.Tree()) {
				g.isAsset = true;
				objects.Remove(g);
			}
		}

		public static void Reset()
		{
			foreach (var go in objects.ToArray())
				Object.Destroy(go);
			objects.Clear();
			scenes.Clear();
			pending.Clear();
			timers.Clear();
			Input.Clear();
			Simulation.Clear();
			clock = fixedDebt = 0;
			Time.time = Time.deltaTime = 0;
			quit = building = false;
			pendingLevel = null;
			CurrentScene = -1;
		}

		// --- the engine's side, used by the other stand-ins ---

		internal static void Added(Component c)
		{
			if (c.gameObject.isAsset)
				return;
			if (building)
				pending.Add(c);
			else
				Wake(c);
		}

		static void Wake(Component c)
		{
			if (c.awoken || c.destroyed || c.gameObject.isAsset || !c.gameObject.activeInHierarchy)
				return;
			c.awoken = true;
			Send(c, "Awake");
			Refresh(c);
		}

		// Sends OnEnable / OnDisable when the behaviour's running state (enabled, awake, active, alive) changes.
		internal static void Refresh(Component c)
		{
			bool run = c is Behaviour b && b.enabled && c.awoken && !c.destroyed && !c.gameObject.isAsset && c.gameObject.activeInHierarchy;
			if (run == c.running)
				return;
			c.running = run;
			Send(c, run ? "OnEnable" : "OnDisable");
		}

		internal static void Activated(GameObject go)
		{
			if (go.isAsset || go.destroyed)
				return;
			foreach (var c in go.components.ToArray())
				if (c.awoken)
					Refresh(c);
				else if (!building)
					Wake(c);
		}

		internal static void Destroying(Component c)
		{
			if (c.running) {
				c.running = false;
				Send(c, "OnDisable");
			}
			if (c.awoken)
				Send(c, "OnDestroy");
		}

		internal static void Schedule(MonoBehaviour target, string method, float delay)
		{
			if (Find(target.GetType(), method, 0) == null) {
				Out.WriteLine("[error] Trying to Invoke method: " + target.GetType().Name + "." + method + " couldn't be called.");
				return;
			}
			timers.Add(new Timer { target = target, method = method, due = clock + delay, order = ++timerCount });
		}

		internal static void Unschedule(MonoBehaviour target) => timers.RemoveAll(t => t.target == target);

		static void RunTimers()
		{
			var due = timers.FindAll(t => t.due <= clock + 1e-6);
			due.Sort((a, b) => a.due != b.due ? a.due.CompareTo(b.due) : a.order.CompareTo(b.order));
			foreach (var t in due) {
				timers.Remove(t);
				if (!t.target.destroyed)
					Send(t.target, t.method);
			}
		}

		static List<MonoBehaviour> Behaviours()
		{
			var list = new List<MonoBehaviour>();
			foreach (var go in objects)
				foreach (var c in go.components)
					if (c is MonoBehaviour mb)
						list.Add(mb);
			return list;
		}

		static void Starts()
		{
			foreach (var b in Behaviours())
				if (b.running && !b.started) {
					b.started = true;
					Send(b, "Start");
				}
		}

		static void Each(string message)
		{
			foreach (var b in Behaviours())
				if (b.running && b.started)
					Send(b, message);
		}

		// Calls the message by name, public or private, declared in the class or a base class, if it has one.
		internal static void Send(Component c, string message, params object[] args)
		{
			if (c is not MonoBehaviour)
				return;
			var m = Find(c.GetType(), message, args.Length);
			if (m != null)
				m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, args.Length == 0 || m.GetParameters().Length == 0 ? null : args, null);
		}

		static MethodInfo Find(Type type, string name, int argc)
		{
			if (methods.TryGetValue((type, name, argc), out var found))
				return found;
			found = Lookup(type, name, argc) ?? (argc > 0 ? Lookup(type, name, 0) : null);
			methods[(type, name, argc)] = found;
			return found;
		}

		static MethodInfo Lookup(Type type, string name, int argc)
		{
			for (var t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && !m.IsAbstract && !m.IsGenericMethodDefinition && m.GetParameters().Length == argc)
						return m;
			return null;
		}
	}
}

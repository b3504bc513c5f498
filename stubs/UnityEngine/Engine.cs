// A stand-in of the game engine, not the engine: the frame loop, coroutines, messages and scene loads,
// with the few calls a host (the player in example/, the tests) needs to drive them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<GameObject> destroyLater = new List<GameObject>();
		internal static string levelToLoad;
		public static Action<string> log = Console.WriteLine;
		public static int frameCount;
		public const float frameTime = 1f / 60;

		/// <summary>A fresh start in the named scene: no objects, time 0, no input; the prefs stay.</summary>
		public static void Reset(string scene)
		{
			objects.Clear(); coroutines.Clear(); destroyLater.Clear();
			levelToLoad = null; frameCount = 0; Time.time = 0;
			Application.quitting = false;
			Input.Clear();
			Enter(scene);
		}

		/// <summary>The scene becomes the loaded one, holding a new Main Camera.</summary>
		static void Enter(string scene)
		{
			Application.loadedLevelName = scene;
			Application.loadedLevel = Array.IndexOf(Application.levels, scene);
			var cam = new GameObject("Main Camera") { tag = "MainCamera" };
			cam.GetComponent<Camera>();
			cam.transform.position = new Vector3(0, 0, -10);
		}

		public static GameObject Find(string name)
		{
			return objects.FirstOrDefault(o => o.name == name && !o.destroyed);
		}

		/// <summary>One frame: new components' Awake and Start, every Update, the coroutines, every OnGUI, then destroys and a scene load.</summary>
		public static void Frame()
		{
			Time.time += frameTime;
			frameCount++;
			var fresh = Behaviours().Where(b => !b.started).ToList();
			foreach (var b in fresh) if (!b.awoken) { b.awoken = true; Call(b, "Awake", null); }
			foreach (var b in fresh)
			{
				if (b.destroyed || b.gameObject.destroyed) continue;
				b.started = true;
				if (Call(b, "Start", null) is IEnumerator routine) b.StartCoroutine(routine);
			}
			foreach (var b in Behaviours()) if (b.started && b.enabled) Call(b, "Update", null);
			foreach (var co in coroutines.ToList()) if (Ready(co)) Step(co);
			coroutines.RemoveAll(c => c.done);
			GUI.BeginFrame();
			foreach (var b in Behaviours()) if (b.started && b.enabled) Call(b, "OnGUI", null);
			foreach (var go in destroyLater) Remove(go);
			destroyLater.Clear();
			if (levelToLoad != null) LoadNow();
			Input.EndFrame();
		}

		/// <summary>True while a coroutine waits on a request still on the network, which runs in real time.</summary>
		public static bool waitingOnNetwork { get { return coroutines.Exists(c => !c.done && c.waitFor is WWW www && !www.isDone); } }

		static IEnumerable<MonoBehaviour> Behaviours()
		{
			return objects.ToList().SelectMany(o => o.components.OfType<MonoBehaviour>().ToList())
				.Where(b => !b.destroyed && !b.gameObject.destroyed);
		}

		static void Remove(GameObject go)
		{
			go.destroyed = true;
			foreach (var c in go.components) c.destroyed = true;
			objects.Remove(go);
			foreach (var co in coroutines) if (co.owner.gameObject == go) co.done = true;
		}

		static void LoadNow()
		{
			string name = levelToLoad;
			levelToLoad = null;
			foreach (var go in objects.ToList()) if (!go.keep) Remove(go);
			coroutines.RemoveAll(c => c.done);
			Enter(name);
			log("scene: " + name);
		}

		static bool Ready(Coroutine co)
		{
			if (co.done || co.owner.destroyed || co.owner.gameObject.destroyed) { co.done = true; return false; }
			if (frameCount <= co.afterFrame) return false;
			if (co.waitFor is WWW www) return www.isDone;
			return Time.time >= co.until;
		}

		internal static void Step(Coroutine co)
		{
			bool more;
			try { more = co.routine.MoveNext(); }
			catch (Exception e) { Error(e); more = false; }
			if (!more) { co.done = true; return; }
			object wait = co.routine.Current;
			co.waitFor = wait;
			co.afterFrame = frameCount;
			co.until = wait is WaitForSeconds w ? Time.time + w.seconds : 0;
		}

		static readonly Dictionary<(Type, string), MethodInfo[]> methods = new Dictionary<(Type, string), MethodInfo[]>();

		static MethodInfo[] Methods(Type type, string name)
		{
			if (!methods.TryGetValue((type, name), out var found))
			{
				var list = new List<MethodInfo>();
				for (var t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
					list.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.Where(m => m.Name == name && m.GetParameters().Length <= 1));
				methods[(type, name)] = found = list.ToArray();
			}
			return found;
		}

		static object Call(MonoBehaviour b, string name, object value)
		{
			var m = Methods(b.GetType(), name).FirstOrDefault();
			if (m == null) return null;
			try { return m.Invoke(b, m.GetParameters().Length == 1 ? new[] { value } : null); }
			catch (TargetInvocationException e) { Error(e.InnerException); return null; }
		}

		/// <summary>Calls the named method on every script of the object, a coroutine method started as one; false when none has it.</summary>
		public static bool Send(GameObject go, string name, object value)
		{
			bool any = false;
			foreach (var b in go.components.OfType<MonoBehaviour>().ToList())
			{
				if (Methods(b.GetType(), name).Length == 0) continue;
				any = true;
				if (Call(b, name, value) is IEnumerator routine) b.StartCoroutine(routine);
			}
			return any;
		}

		/// <summary>Prints a script's exception, as the engine logs it; the frame goes on.</summary>
		static void Error(Exception e)
		{
			var frame = new System.Diagnostics.StackTrace(e, false).GetFrames()?.FirstOrDefault(f => f.GetMethod()?.DeclaringType?.Assembly.GetName().Name == "game");
			log(e.GetType().Name + ": " + e.Message + (frame != null ? " (" + frame.GetMethod().DeclaringType + "." + frame.GetMethod().Name + ")" : ""));
		}
	}
}

// Stand-in for Unity's engine (UnityEngine): the host's side of the engine. The host (the example,
// the tests) registers a builder for each scene, loads one and drives the frames; each frame runs
// mouse events, Start, Update, coroutines, LateUpdate and OnGUI on active objects, then the
// destroys and the scene load that were asked for.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public class Routine
		{
			internal IEnumerator body;
			internal float until;
		}

		internal static List<GameObject> objects = new List<GameObject>();
		static readonly List<Object> toDestroy = new List<Object>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static List<Component> deferred;
		static string pendingScene;
		static GameObject hover, pressedObject;
		static bool wasPressed;

		// Errors the scripts threw; the engine logs them and goes on, as Unity does.
		public static readonly List<Exception> errors = new List<Exception>();

		public static IEnumerable<GameObject> Objects { get { return objects.Where(o => !o.destroyed); } }

		public static void RegisterScene(string name, Action build) { scenes[name] = build; }

		// A fresh engine: no objects, no scenes, fresh time, input, screen and prefs.
		public static void Reset()
		{
			objects = new List<GameObject>();
			toDestroy.Clear();
			scenes.Clear();
			errors.Clear();
			pendingScene = null;
			hover = pressedObject = null;
			wasPressed = false;
			Time.Reset();
			Input.Reset();
			Screen.width = 480;
			Screen.height = 320;
			Application.isMobilePlatform = false;
			Application.loadedLevelName = null;
			PlayerPrefs.Reset(null);
			Random.seed = 0;
		}

		// Takes the object and its children out of the scene: a prefab, that only Instantiate uses.
		public static GameObject Prefab(GameObject g)
		{
			g.inScene = false;
			objects.Remove(g);
			foreach (Transform child in g.transform.children) Prefab(child.gameObject);
			return g;
		}

		internal static void LoadLevel(string name) { pendingScene = name; }

		// Destroys every object not kept by DontDestroyOnLoad, then runs the scene's builder;
		// the new scripts get Awake once the whole scene stands.
		public static void LoadScene(string name)
		{
			if (!scenes.TryGetValue(name, out Action build)) throw new ArgumentException("No scene named " + name);
			foreach (GameObject g in objects.ToArray())
				if (!Root(g).keep) Kill(g);
			Application.loadedLevelName = name;
			deferred = new List<Component>();
			try { build(); }
			finally
			{
				List<Component> list = deferred;
				deferred = null;
				foreach (Component c in list) Awake(c);
				foreach (Object o in toDestroy.ToArray()) Kill(o);
				toDestroy.Clear();
			}
		}

		static GameObject Root(GameObject g)
		{
			while (g.transform.parent != null) g = g.transform.parent.gameObject;
			return g;
		}

		public static void Frames(int count)
		{
			for (int i = 0; i < count; i++) Frame();
		}

		public static void Frame()
		{
			MouseEvents();
			List<MonoBehaviour> live = Live();
			foreach (MonoBehaviour b in live)
				if (!b.started && Runs(b))
				{
					b.started = true;
					if (Call(b, "Start") is IEnumerator routine) b.StartCoroutine(routine);
				}
			foreach (MonoBehaviour b in live)
				if (b.started && Runs(b)) Call(b, "Update");
			foreach (MonoBehaviour b in Live())
				for (int i = b.coroutines.Count - 1; i >= 0; i--)
					if (i < b.coroutines.Count && !b.destroyed && b.gameObject.activeInHierarchy && b.coroutines[i].until <= Time.time)
						Step(b, b.coroutines[i]);
			foreach (MonoBehaviour b in Live())
				if (b.started && Runs(b)) Call(b, "LateUpdate");
			foreach (MonoBehaviour b in Live())
				if (b.started && Runs(b)) Call(b, "OnGUI");
			Time.Advance();
			foreach (Object o in toDestroy.ToArray()) Kill(o);
			toDestroy.Clear();
			Input.EndFrame();
			if (pendingScene != null)
			{
				string name = pendingScene;
				pendingScene = null;
				LoadScene(name);
			}
		}

		static bool Runs(MonoBehaviour b) { return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy; }

		static List<MonoBehaviour> Live()
		{
			var list = new List<MonoBehaviour>();
			foreach (GameObject g in objects.ToArray())
				if (!g.destroyed && g.activeInHierarchy)
					foreach (Component c in g.components.ToArray())
						if (c is MonoBehaviour b && !b.destroyed) list.Add(b);
			return list;
		}

		internal static void Step(MonoBehaviour b, Routine r)
		{
			bool more;
			try { more = r.body.MoveNext(); }
			catch (Exception e) { Log(b, e); more = false; }
			if (!more) { b.coroutines.Remove(r); return; }
			r.until = r.body.Current is WaitForSeconds w ? Time.time + w.seconds : Time.time + Time.deltaTime / 2;
		}

		internal static void Awake(Component c)
		{
			if (!(c is MonoBehaviour) || c.awoken || c.destroyed) return;
			if (deferred != null) { deferred.Add(c); return; }
			if (!c.gameObject.activeInHierarchy || !c.gameObject.inScene) return;
			c.awoken = true;
			Call(c, "Awake");
		}

		internal static void AwakeTree(GameObject g)
		{
			if (!g.activeInHierarchy) return;
			foreach (Component c in g.components.ToArray()) Awake(c);
			foreach (Transform child in g.transform.children.ToArray()) AwakeTree(child.gameObject);
		}

		internal static void Destroy(Object o)
		{
			if ((object)o != null && !toDestroy.Contains(o)) toDestroy.Add(o);
		}

		static void Kill(Object o)
		{
			if (o.destroyed) return;
			o.destroyed = true;
			if (o is GameObject g)
			{
				objects.Remove(g);
				foreach (Component c in g.components) c.destroyed = true;
				foreach (Transform child in g.transform.children.ToArray()) Kill(child.gameObject);
				if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
			}
			else if (o is Component c)
				c.gameObject.components.Remove(c);
		}

		// Calls a script's method by name (private ones too), with no argument or the one given.
		internal static object Call(Component c, string name, object arg = null)
		{
			MethodInfo m = Find(c.GetType(), name);
			if (m == null) return null;
			try { return m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { arg }); }
			catch (TargetInvocationException e) { Log(c, e.InnerException); return null; }
		}

		static MethodInfo Find(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
			return methods[(type, name)] = found;
		}

		static void Log(Component c, Exception e)
		{
			errors.Add(e);
			Console.Error.WriteLine("Error in " + c.GetType().Name + " on " + c.gameObject.name + ": " + e);
		}

		// The mouse: the enabled GUI element under the pointer, nearest first, else an object with a
		// collider and an OnMouse method, gets Enter/Exit, Down, Drag, Up and UpAsButton.
		static void MouseEvents()
		{
			GameObject hit = ObjectAt(Input.mousePosition);
			if (hit != hover)
			{
				if (hover != null) hover.SendMessage("OnMouseExit");
				if (hit != null) hit.SendMessage("OnMouseEnter");
				hover = hit;
			}
			bool pressed = Input.mouseButton;
			if (pressed && !wasPressed)
			{
				pressedObject = hit;
				if (hit != null) hit.SendMessage("OnMouseDown");
			}
			else if (pressed && pressedObject != null) pressedObject.SendMessage("OnMouseDrag");
			else if (!pressed && wasPressed && pressedObject != null)
			{
				pressedObject.SendMessage("OnMouseUp");
				if (pressedObject == hit) hit.SendMessage("OnMouseUpAsButton");
				pressedObject = null;
			}
			wasPressed = pressed;
		}

		public static GameObject ObjectAt(Vector3 point)
		{
			GameObject best = null;
			foreach (GameObject g in objects)
			{
				if (!g.activeInHierarchy) continue;
				var e = g.GetComponent<GUIElement>();
				if (e != null && e.enabled && e.HitTest(point) && (best == null || g.transform.position.z > best.transform.position.z)) best = g;
			}
			if (best != null) return best;
			string[] events = { "OnMouseDown", "OnMouseDrag", "OnMouseUp", "OnMouseUpAsButton", "OnMouseEnter", "OnMouseExit" };
			foreach (GameObject g in objects)
				if (g.activeInHierarchy && g.GetComponent<Collider>() != null && g.components.Any(c => c is MonoBehaviour && events.Any(n => Find(c.GetType(), n) != null)))
					return g;
			return null;
		}
	}
}

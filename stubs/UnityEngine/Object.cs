// Stand-in for Unity's engine (UnityEngine): a plain, headless object model. Nothing is drawn;
// what the scripts read and write is kept. See Engine.cs for the frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name = "";
		internal bool destroyed;

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static implicit operator bool(Object o) { return o != null; }

		public override bool Equals(object o) { return o is Object other ? this == other : o == null && destroyed; }

		public override int GetHashCode() { return base.GetHashCode(); }

		public override string ToString() { return name; }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Unlike Unity, where the clone's Awake already sees the given position and rotation,
			// here the clone is awoken inside Instantiate(original) before they are set.
			Object copy = Instantiate(original);
			Transform t = copy is GameObject g ? g.transform : ((Component)copy).transform;
			t.position = position;
			t.rotation = rotation;
			return copy;
		}

		// Clones the whole object tree of what is passed; references that point inside the tree are
		// pointed at their clones. Returns the clone of what was passed.
		public static Object Instantiate(Object original)
		{
			GameObject root = original is GameObject go ? go : ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			GameObject rootCopy = root.CloneTree(null, map);
			rootCopy.name = root.name + "(Clone)";
			foreach (Object o in map.Values)
				if (o is Component c) Remap(c, map);
			Engine.AwakeTree(rootCopy);
			return map[original];
		}

		static void Remap(Component c, Dictionary<Object, Object> map)
		{
			for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object v = f.GetValue(c);
					if (v is Object o && map.TryGetValue(o, out Object mapped)) f.SetValue(c, mapped);
					else if (v is Array a && typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
					{
						Array copy = (Array)a.Clone();
						for (int i = 0; i < copy.Length; i++)
							if (copy.GetValue(i) is Object e && map.TryGetValue(e, out Object me)) copy.SetValue(me, i);
						f.SetValue(c, copy);
					}
				}
		}

		internal Object ShallowCopy() { return (Object)MemberwiseClone(); }

		public static void Destroy(Object o) { Engine.Destroy(o); }

		public static void DontDestroyOnLoad(Object o)
		{
			// Unity keeps only a root object and warns for a child, whereas this stub climbs to
			// the root and keeps the whole tree.
			GameObject g = o is GameObject go ? go : ((Component)o).gameObject;
			while (g.transform.parent != null) g = g.transform.parent.gameObject;
			g.keep = true;
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool keep, inScene = true;
		bool selfActive = true;
		public string tag = "Untagged";
		public Transform transform;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			Attach(transform);
			Engine.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }

		public bool active
		{
			get { return selfActive; }
			set { selfActive = value; if (value) Engine.AwakeTree(this); }
		}

		public bool activeSelf { get { return selfActive; } }

		public bool activeInHierarchy
		{
			get { return selfActive && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		void Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
		}

		public T AddComponent<T>() where T : Component, new() { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type);
			Attach(c);
			Engine.Awake(c);
			return c;
		}

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType(c) && !c.destroyed) return c;
			return null;
		}

		public T[] GetComponents<T>() where T : Component
		{
			var list = new List<T>();
			foreach (Component c in components)
				if (c is T t && !c.destroyed) list.Add(t);
			return list.ToArray();
		}

		// Calls every method of that name on the object's scripts.
		public void SendMessage(string method) { SendMessage(method, null); }

		/// <summary>
		/// A name that no script defines is skipped silently here, whereas Unity's default
		/// SendMessage logs an error for a missing receiver.
		/// </summary>
		public void SendMessage(string method, object value)
		{
			foreach (Component c in components.ToArray())
				if (!c.destroyed) Engine.Call(c, method, value);
		}

		internal GameObject CloneTree(Transform parent, Dictionary<Object, Object> map)
		{
			var copy = (GameObject)ShallowCopy();
			copy.components = new List<Component>();
			copy.keep = false;
			copy.inScene = true;
			map[this] = copy;
			foreach (Component c in components)
			{
				if (c.destroyed) continue;
				Component cc = c.Copy();
				copy.Attach(cc);
				map[c] = cc;
			}
			copy.transform = (Transform)map[transform];
			copy.transform.SetParentRaw(parent);
			Engine.objects.Add(copy);
			foreach (Transform child in transform.children.ToArray())
				if (!child.destroyed) child.gameObject.CloneTree(copy.transform, map);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal bool awoken, started;
		internal List<Engine.Routine> coroutines = new List<Engine.Routine>();

		public Transform transform { get { return gameObject.transform; } }

		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }

		public void SendMessage(string method) { gameObject.SendMessage(method); }

		// A copy for Instantiate: same field values, fresh engine state.
		internal virtual Component Copy()
		{
			var c = (Component)ShallowCopy();
			c.awoken = c.started = false;
			c.coroutines = new List<Engine.Routine>();
			return c;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var r = new Engine.Routine { body = routine };
			coroutines.Add(r);
			Engine.Step(this, r);
			return new Coroutine();
		}

		public static void print(object message) { Console.WriteLine(message); }
	}

	public class Coroutine { }

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	public class YieldInstruction { }

	public class WaitForSeconds : YieldInstruction
	{
		internal float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Transform : Component, IEnumerable
	{
		internal List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 localPosition;
		/// <summary>
		/// rotation is a world rotation that no parent affects, unlike Unity, where a child's
		/// rotation follows its parent's.
		/// </summary>
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Vector3 position
		{
			// Only the parents' positions are added, unlike Unity, where the parent's rotation and
			// scale also transform the local position. With a parent at (1, 0, 0) rotated 90°, a
			// child's localPosition (1, 0, 0) is world (2, 0, 0) here.
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		// Setting the parent keeps the world position.
		public Transform parent
		{
			get { return parentTransform; }
			set { Vector3 p = position; SetParentRaw(value); position = p; }
		}

		internal void SetParentRaw(Transform value)
		{
			if (parentTransform != null) parentTransform.children.Remove(this);
			parentTransform = value;
			if (value != null) value.children.Add(this);
		}

		internal override Component Copy()
		{
			var t = (Transform)base.Copy();
			t.children = new List<Transform>();
			t.parentTransform = null;
			return t;
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index) { return children[index]; }

		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

		public void Rotate(float x, float y, float z) { rotation = rotation * Quaternion.Euler(x, y, z); }

		public void LookAt(Transform target)
		{
			Vector3 d = target.position - position;
			float yaw = (float)(Math.Atan2(d.x, d.z) * 180 / Math.PI);
			float pitch = (float)(-Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z)) * 180 / Math.PI);
			rotation = Quaternion.Euler(pitch, yaw, 0);
		}
	}
}

// Stand-in for the game engine's objects, components and scripts (the engine is not here):
// only the members the scripts and the host call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;
		public virtual string name { get => objectName; set => objectName = value; }
		public static implicit operator bool(Object o) => o != null && !o.destroyed && !(o is Component c && c.gameObject.destroyed);

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			var copy = Copy((original as GameObject).transform, null).gameObject;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Loop.Wake(copy);
			return copy as T;
		}

		static Transform Copy(Transform from, Transform parent)
		{
			var g = new GameObject(from.name) { tag = from.gameObject.tag, layer = from.gameObject.layer, active = from.gameObject.active };
			g.components.Clear();
			foreach (var c in from.gameObject.components) {
				var k = (Component)c.MemberwiseClone();
				k.gameObject = g;
				k.Copied();
				g.components.Add(k);
			}
			g.transform.p = parent;
			parent?.children.Add(g.transform);
			foreach (var child in from.children)
				Copy(child, g.transform);
			return g.transform;
		}

		/// <summary>
		/// A component passed here becomes null, so nothing is destroyed, unlike Unity, which
		/// removes that component.
		/// </summary>
		public static void Destroy(Object obj, float t = 0) => Loop.destroys.Add((obj as GameObject, Time.time + t));

		internal virtual void Copied() { }
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true;
		public string tag = "Untagged";
		public int layer;
		public Transform transform => (Transform)components[0];

		public GameObject(string name, params Type[] types)
		{
			this.name = name;
			Add(types.Contains(typeof(RectTransform)) ? typeof(RectTransform) : typeof(Transform));
			foreach (var t in types.Where(t => t != typeof(RectTransform)))
				Add(t);
			Loop.objects.Add(this);
		}

		Component Add(Type t)
		{
			var c = (Component)Activator.CreateInstance(t);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T AddComponent<T>() where T : Component
		{
			var c = (T)Add(typeof(T));
			Loop.Wake(this);
			return c;
		}

		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			active = value;
			if (value)
				Loop.Wake(this);
			else
				Loop.coroutines.RemoveAll(c => !c.owner.gameObject.activeInHierarchy);
		}

		public static GameObject Find(string path)
		{
			var names = path.Split('/');
			return Loop.objects.FirstOrDefault(g => g.activeInHierarchy && Matches(g.transform, names, names.Length - 1));
		}

		static bool Matches(Transform t, string[] names, int i) =>
			t != null && t.name == names[i] && (i == 0 || Matches(t.parent, names, i - 1));

		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
		public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);
		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

		public void SendMessage(string message, object arg)
		{
			// A message that no script handles is dropped silently, unlike Unity, which by default
			// logs an error.
			foreach (var s in components.OfType<MonoBehaviour>().ToArray())
				Loop.Send(s, message, arg);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public Component GetComponent(Type type) => gameObject.GetComponent(type);
		public Component GetComponent(string type) => gameObject.GetComponent(type);
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
		public Component GetComponentInParent(Type type) => GetComponent(type) ?? transform.parent?.GetComponentInParent(type);

		/// <summary>
		/// Inactive children are searched too, unlike Unity's default, which skips them.
		/// </summary>
		public Component GetComponentInChildren(Type type) =>
			GetComponent(type) ?? transform.children.Select(c => c.GetComponentInChildren(type)).FirstOrDefault(c => c != null);
	}

	public class Transform : Component, IEnumerable
	{
		internal Transform p;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion rotation;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Vector3 position
		{
			// Parent rotation and scale are ignored, and the world position is the sum of local
			// offsets, unlike Unity, which applies them.
			get => p == null ? localPosition : p.position + localPosition;
			set => localPosition = p == null ? value : value - p.position;
		}

		public Transform parent
		{
			get => p;
			set {
				var world = position;
				p?.children.Remove(this);
				p = value;
				p?.children.Add(this);
				position = world;
			}
		}

		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];
		public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();
		/// <summary>
		/// Moves along world axes, unlike Unity, whose default is the object's own rotated axes.
		/// </summary>
		public void Translate(Vector3 v) => position += v;

		public Transform Find(string path)
		{
			var t = this;
			foreach (var n in path.Split('/'))
				if ((t = t.children.Find(c => c.name == n)) == null)
					return null;
			return t;
		}

		internal override void Copied()
		{
			p = null;
			children = new List<Transform>();
		}
	}

	public class RectTransform : Transform { }

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field: changing it sends no OnEnable or OnDisable, unlike Unity.
		/// </summary>
		public bool enabled = true;
	}

	public class Coroutine
	{
		internal IEnumerator routine;
		internal MonoBehaviour owner;
		internal object wait;
		internal float until;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var c = new Coroutine { routine = routine, owner = this };
			Loop.Advance(c);
			return c;
		}

		public Coroutine StartCoroutine(string methodName) => StartCoroutine((IEnumerator)Loop.Method(GetType(), methodName).Invoke(this, null));
		public Coroutine StartCoroutine_Auto(IEnumerator routine) => StartCoroutine(routine);

		internal override void Copied() => awoken = started = false;
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public class WaitForFixedUpdate { }
	public class WaitForEndOfFrame { }
}

// Stand-in for the game engine's object model (UnityEngine): Object, GameObject, Component,
// Behaviour, MonoBehaviour and Transform, with only the members that src/ and example/ call.
// Messages, time, scenes and physics run in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		[NonSerialized] internal bool destroyed;
		string _name;

		public virtual string name { get { return _name; } set { _name = value; } }

		static bool Alive(Object o) { return !(o is null) && !o.destroyed; }

		public static bool operator ==(Object a, Object b)
		{
			if (!Alive(a) || !Alive(b)) return !Alive(a) && !Alive(b);
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static implicit operator bool(Object o) { return Alive(o); }

		public override bool Equals(object o) { return o is Object u ? this == u : o is null && !Alive(this); }

		public override int GetHashCode() { return base.GetHashCode(); }

		public override string ToString() { return name; }

		public static void Destroy(Object obj, float t = 0f)
		{
			if (!Alive(obj)) return;
			if (t > 0f) Engine.Schedule(obj, null, () => Destroy(obj), t, 0f);
			else Engine.Destroy(obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			// Unity honours this only for a root object and warns otherwise; this stub sets the
			// flag on whatever object it is given, child or root.
			go.keep = true;
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			return Engine.Instantiate(original, null);
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			return Engine.Instantiate(original, (position, rotation));
		}

		public static Object FindObjectOfType(Type type)
		{
			return Engine.SceneObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.components)
				.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c));
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return (T)FindObjectOfType(typeof(T));
		}
	}

	public sealed class GameObject : Object
	{
		[NonSerialized] internal List<Component> components = new List<Component>();
		[NonSerialized] internal bool keep, isPrefab, awoken;
		[NonSerialized] internal Transform _transform;
		/// <summary>
		/// Any string is accepted as a tag in this stub, and a search for an unknown tag simply
		/// finds nothing, unlike Unity, which throws for a tag that is not defined.
		/// </summary>
		public string tag = "Untagged";
		public int layer;
		public bool activeSelf = true;

		public GameObject(string name) : this(name, false) { }

		internal GameObject(string name, bool prefab)
		{
			this.name = name;
			isPrefab = prefab;
			_transform = new Transform();
			Attach(_transform);
			Engine.Register(this);
		}

		public Transform transform { get { return _transform; } }

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); }
		}

		internal GameObject Root { get { return transform.parent is null ? this : transform.parent.gameObject.Root; } }

		internal bool InScene { get { return !destroyed && !Root.isPrefab; } }

		internal void Attach(Component c)
		{
			c._gameObject = this;
			components.Add(c);
		}

		public void SetActive(bool value)
		{
			if (activeSelf == value) return;
			activeSelf = value;
			// Turning an object off only clears the flag in this stub, unlike Unity, which also
			// sends OnDisable to the object's enabled behaviours.
			if (value && activeInHierarchy) Engine.Activate(this);
		}

		public T GetComponent<T>()
		{
			return components.Where(c => !c.destroyed).OfType<T>().FirstOrDefault();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			Attach(c);
			Engine.Added(this, c);
			return c;
		}

		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component c in components.ToArray())
				if (!c.destroyed) Engine.Call(c, methodName, value);
		}

		public static GameObject Find(string name)
		{
			// Only whole names match in this stub, unlike Unity, which also reads a name
			// containing a slash as a path down the hierarchy.
			return Engine.SceneObjects().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return FindGameObjectsWithTag(tag).FirstOrDefault();
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.SceneObjects().Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
		}
	}

	public class Component : Object
	{
		[NonSerialized] internal GameObject _gameObject;

		public GameObject gameObject { get { return _gameObject; } }

		public Transform transform { get { return _gameObject.transform; } }

		public override string name { get { return _gameObject.name; } set { _gameObject.name = value; } }

		public string tag { get { return _gameObject.tag; } set { _gameObject.tag = value; } }

		public bool CompareTag(string tag) { return _gameObject.tag == tag; }

		public T GetComponent<T>() { return _gameObject.GetComponent<T>(); }

		// Lets a stand-in component start when its object wakes (a particle system plays on awake).
		internal virtual void OnWake() { }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }

		public Coroutine StartCoroutine(string methodName) { return StartCoroutine((IEnumerator)Engine.Call(this, methodName, null)); }

		public void StopAllCoroutines() { Engine.StopCoroutines(this); }

		public void Invoke(string methodName, float time) { Engine.Schedule(this, methodName, null, time, 0f); }

		public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.Schedule(this, methodName, null, time, repeatRate); }
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal double resumeAt;
		internal int frame;
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Transform : Component
	{
		[NonSerialized] internal Transform _parent;
		[NonSerialized] internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Vector3 eulerAngles;

		/// <summary>
		/// Parents add only their position in this stub, so parent rotation and scale are ignored,
		/// unlike Unity; SetParent likewise keeps only the world position, not rotation or scale.
		/// </summary>
		public Vector3 position
		{
			get { return _parent is null ? localPosition : _parent.position + localPosition; }
			set { localPosition = _parent is null ? value : value - _parent.position; }
		}

		public Quaternion rotation { get { return new Quaternion { euler = eulerAngles }; } set { eulerAngles = value.euler; } }

		public Transform parent { get { return _parent; } set { SetParent(value); } }

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index) { return children[index]; }

		public void SetParent(Transform p, bool worldPositionStays = true)
		{
			Vector3 world = position;
			_parent?.children.Remove(this);
			_parent = p;
			p?.children.Add(this);
			if (worldPositionStays) position = world;
		}

		public void Translate(Vector3 translation) { localPosition += translation; }

		public void Rotate(float x, float y, float z) { eulerAngles += new Vector3(x, y, z); }
	}

	[AttributeUsage(AttributeTargets.All)] public class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.All)] public class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.All)] public class ExecuteInEditMode : Attribute { }
	[AttributeUsage(AttributeTargets.All)] public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
	[AttributeUsage(AttributeTargets.All)] public class AddComponentMenu : Attribute { public AddComponentMenu(string menu, int order = 0) { } }
	[AttributeUsage(AttributeTargets.All)] public class RequireComponent : Attribute { public RequireComponent(Type type) { } }
}

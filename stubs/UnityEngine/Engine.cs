// Stand-in for the game engine's player loop: it keeps the scene's objects, sends the messages by
// name (Awake, OnEnable, Start, Update, OnTriggerEnter2D, OnApplicationQuit, OnApplicationPause),
// runs coroutines, invokes and tweens on scaled time, detects trigger overlaps, copies objects for
// Instantiate and loads the scenes that the host registers. The host (example/) drives it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		class Timer
		{
			public Object owner;
			public string method;
			public Action action;
			public double at;
			public float repeat;
		}

		// Seconds of game time in one frame, before timeScale.
		public static float step = 0.05f;
		public static bool quitRequested;
		internal static double now;
		internal static int frame;
		static bool building;
		static string pendingScene;
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<Timer> timers = new List<Timer>();
		internal static readonly List<DG.Tweening.Tween> tweens = new List<DG.Tweening.Tween>();
		static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();
		static readonly Dictionary<(Type, string, Type), MethodInfo> methods = new Dictionary<(Type, string, Type), MethodInfo>();

		/// <summary>Registers a scene builder; the order of calls is the build order.</summary>
		public static void AddScene(string name, Action build)
		{
			scenes.Add(new KeyValuePair<string, Action>(name, build));
		}

		/// <summary>Makes an object kept out of the scene, to be copied by Instantiate.</summary>
		public static GameObject Prefab(string name)
		{
			return new GameObject(name, true);
		}

		/// <summary>Destroys every object and forgets the scenes and timers, as a new run of the program.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects) Mark(go);
			objects.Clear();
			scenes.Clear();
			coroutines.Clear();
			timers.Clear();
			tweens.Clear();
			touching.Clear();
			pendingScene = null;
			quitRequested = false;
			now = 0;
			frame = 0;
			Time.timeScale = 1f;
			Input.Clear();
			PlayerPrefs.Reload();
		}

		public static void LoadScene(string name)
		{
			foreach (GameObject go in objects.ToArray())
				if (!go.Root.keep) Mark(go);
			Cleanup();
			touching.Clear();
			Application.loadedLevel = scenes.FindIndex(s => s.Key == name);
			if (Application.loadedLevel < 0) throw new ArgumentException("no scene " + name);
			int first = objects.Count;
			building = true;
			try { scenes[Application.loadedLevel].Value(); }
			finally { building = false; }
			foreach (GameObject go in objects.Skip(first).ToArray())
				if (go.InScene && go.activeInHierarchy) Wake(go);
		}

		internal static void RequestScene(string name) { pendingScene = name; }

		public static string SceneName(int index) { return scenes[index].Key; }

		/// <summary>Runs frames for the given seconds of unscaled frame time.</summary>
		public static void Run(float seconds)
		{
			int frames = Math.Max(1, (int)Math.Round(seconds / step));
			for (int i = 0; i < frames && !quitRequested; i++) Frame();
		}

		/// <summary>Runs one frame; true when a scene loaded at its end.</summary>
		public static bool Frame()
		{
			frame++;
			// Every frame lasts exactly step times timeScale, unlike a real player, where
			// deltaTime is the measured length of the last frame.
			Time.deltaTime = step * Time.timeScale;
			now += Time.deltaTime;
			Input.NextFrame();
			GameObject[] list = SceneObjects().ToArray();
			foreach (GameObject go in list)
				foreach (MonoBehaviour mb in Behaviours(go))
					if (!mb.started) { mb.started = true; Call(mb, "Start", null); }
			foreach (GameObject go in list)
				foreach (MonoBehaviour mb in Behaviours(go))
					if (mb.started) Call(mb, "Update", null);
			foreach (GameObject go in list)
				foreach (UI.GridLayoutGroup g in Behaviours(go).OfType<UI.GridLayoutGroup>())
					g.CalculateLayoutInputHorizontal();
			TickCoroutines();
			TickTimers();
			foreach (DG.Tweening.Tween t in tweens.ToArray())
				if (!t.Step(Time.deltaTime)) tweens.Remove(t);
			Triggers();
			Cleanup();
			Input.EndFrame();
			if (pendingScene != null)
			{
				string s = pendingScene;
				pendingScene = null;
				LoadScene(s);
				return true;
			}
			return false;
		}

		static IEnumerable<MonoBehaviour> Behaviours(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour mb && mb.enabled && !mb.destroyed && go.awoken && go.InScene && go.activeInHierarchy)
					yield return mb;
		}

		/// <summary>Sends a message to every component of the active objects, as the engine does on quit and pause.</summary>
		public static void Broadcast(string message, object value = null)
		{
			foreach (GameObject go in SceneObjects().Where(g => g.activeInHierarchy).ToArray())
				go.SendMessage(message, value);
		}

		public static IEnumerable<GameObject> Roots()
		{
			return SceneObjects().Where(g => g.transform.parent is null);
		}

		internal static IEnumerable<GameObject> SceneObjects()
		{
			return objects.Where(g => g.InScene);
		}

		internal static void Register(GameObject go) { objects.Add(go); }

		static void Wake(GameObject go)
		{
			if (go.awoken) return;
			go.awoken = true;
			foreach (Component c in go.components.ToArray()) WakeComponent(c);
		}

		static void WakeComponent(Component c)
		{
			c.OnWake();
			Call(c, "Awake", null);
			if (c is Behaviour b && b.enabled && !c.destroyed) Call(c, "OnEnable", null);
		}

		internal static void Activate(GameObject go)
		{
			if (building || !go.InScene) return;
			if (!go.awoken) Wake(go);
			else foreach (Behaviour b in go.components.OfType<Behaviour>().ToArray())
				if (b.enabled) Call(b, "OnEnable", null);
			foreach (Transform child in go.transform.children.ToArray())
				if (child.gameObject.activeSelf) Activate(child.gameObject);
		}

		internal static void Added(GameObject go, Component c)
		{
			if (!building && go.awoken && go.InScene && go.activeInHierarchy) WakeComponent(c);
		}

		internal static void Destroy(Object obj)
		{
			if (obj is GameObject go) Mark(go);
			else obj.destroyed = true;
		}

		/// <summary>
		/// Marking calls no OnDisable or OnDestroy, though Unity sends both to the components of an
		/// object it destroys.
		/// </summary>
		static void Mark(GameObject go)
		{
			go.destroyed = true;
			foreach (Component c in go.components) c.destroyed = true;
			foreach (Transform child in go.transform.children) Mark(child.gameObject);
		}

		static void Cleanup()
		{
			foreach (GameObject go in objects.Where(g => g.destroyed).ToArray())
			{
				objects.Remove(go);
				go.transform._parent?.children.Remove(go.transform);
			}
			foreach (GameObject go in objects) go.components.RemoveAll(c => c.destroyed);
		}

		// Messages by name, private ones too, found on the class or a base class.
		internal static object Call(Component target, string name, object value)
		{
			MethodInfo m = FindMethod(target.GetType(), name, value?.GetType());
			if (m == null) return null;
			ParameterInfo[] ps = m.GetParameters();
			object[] args = ps.Length == 0 ? null : new[] { ps[0].ParameterType.IsInstanceOfType(value) ? value
				: Convert.ChangeType(value, ps[0].ParameterType, CultureInfo.InvariantCulture) };
			try { return m.Invoke(target, args); }
			catch (TargetInvocationException e) { Report(e.InnerException); }
			catch (Exception e) when (e is FormatException || e is InvalidCastException) { Report(e); }
			return null;
		}

		static MethodInfo FindMethod(Type type, string name, Type argType)
		{
			var key = (type, name, argType);
			if (methods.TryGetValue(key, out MethodInfo found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
			{
				MethodInfo[] ms = t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.Where(m => m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length <= 1).ToArray();
				found = ms.FirstOrDefault(m => m.GetParameters().Length == (argType == null ? 0 : 1)
						&& (argType == null || m.GetParameters()[0].ParameterType.IsAssignableFrom(argType)))
					?? ms.FirstOrDefault();
			}
			return methods[key] = found;
		}

		internal static void Report(Exception e)
		{
			Debug.Log(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace?.Split('\n').FirstOrDefault());
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine co = new Coroutine { owner = owner, routine = routine };
			if (routine != null && Advance(co)) coroutines.Add(co);
			return co;
		}

		static bool Advance(Coroutine co)
		{
			try
			{
				if (!co.routine.MoveNext()) return false;
			}
			catch (Exception e)
			{
				Report(e);
				return false;
			}
			co.frame = frame;
			// Only WaitForSeconds delays here; any other yielded value, a nested coroutine
			// included, resumes on the next frame, where Unity would wait for that coroutine to
			// finish.
			co.resumeAt = now + (co.routine.Current is WaitForSeconds w ? w.seconds : 0f);
			return true;
		}

		internal static void StopCoroutines(MonoBehaviour owner)
		{
			coroutines.RemoveAll(c => c.owner == (object)owner);
		}

		static void TickCoroutines()
		{
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (!coroutines.Contains(co)) continue;
				if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy) coroutines.Remove(co);
				else if (frame > co.frame && now >= co.resumeAt - 1e-6 && !Advance(co)) coroutines.Remove(co);
			}
		}

		internal static void Schedule(Object owner, string method, Action action, float time, float repeat)
		{
			timers.Add(new Timer { owner = owner, method = method, action = action, at = now + time, repeat = repeat });
		}

		static void TickTimers()
		{
			foreach (Timer t in timers.ToArray())
			{
				if (t.owner.destroyed) { timers.Remove(t); continue; }
				if (now < t.at - 1e-6) continue;
				if (t.repeat > 0f) t.at += t.repeat;
				else timers.Remove(t);
				if (t.method != null) Call((Component)t.owner, t.method, null);
				else try { t.action(); } catch (Exception e) { Report(e); }
			}
		}

		/// <summary>
		/// Only overlaps of enabled box colliders count, and only OnTriggerEnter2D is sent, after
		/// Update; Unity also sends OnTriggerStay2D and OnTriggerExit2D, needs a Rigidbody2D on one
		/// side of the pair, and runs its physics step before Update.
		/// </summary>
		static void Triggers()
		{
			BoxCollider2D[] cols = Colliders().ToArray();
			var current = new HashSet<(BoxCollider2D, BoxCollider2D)>();
			var entered = new List<(BoxCollider2D, BoxCollider2D)>();
			for (int i = 0; i < cols.Length; i++)
				for (int j = i + 1; j < cols.Length; j++)
				{
					var pair = (cols[i], cols[j]);
					if ((cols[i].isTrigger || cols[j].isTrigger) && cols[i].Overlaps(cols[j]) && current.Add(pair) && !touching.Contains(pair))
						entered.Add(pair);
				}
			touching = current;
			foreach (var (a, b) in entered)
			{
				if (!a.destroyed && !b.destroyed) a.gameObject.SendMessage("OnTriggerEnter2D", b);
				if (!a.destroyed && !b.destroyed) b.gameObject.SendMessage("OnTriggerEnter2D", a);
			}
		}

		internal static IEnumerable<BoxCollider2D> Colliders()
		{
			return SceneObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.components)
				.OfType<BoxCollider2D>().Where(c => c.enabled && !c.destroyed);
		}

		// Instantiate copies the whole hierarchy; references into it point at the copies.
		internal static T Instantiate<T>(T original, (Vector3, Quaternion)? at) where T : Object
		{
			GameObject src = original as GameObject ?? (original as Component).gameObject;
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			var made = new List<GameObject>();
			GameObject copy = CloneTree(src, map, null, made);
			foreach (KeyValuePair<object, object> pair in map.ToArray())
				if (pair.Key is Component c) CopyFields(c, pair.Value, c.GetType(), map);
			copy.name = src.name + "(Clone)";
			copy.transform.localPosition = at?.Item1 ?? src.transform.position;
			if (at != null) copy.transform.rotation = at.Value.Item2;
			if (!building)
				foreach (GameObject go in made)
					if (go.activeInHierarchy) Wake(go);
			return (T)map[original];
		}

		static GameObject CloneTree(GameObject src, Dictionary<object, object> map, Transform parent, List<GameObject> made)
		{
			GameObject go = new GameObject(src.name) { tag = src.tag, layer = src.layer, activeSelf = src.activeSelf };
			made.Add(go);
			map[src] = go;
			map[src.transform] = go.transform;
			foreach (Component c in src.components.Where(c => !(c is Transform) && !c.destroyed))
			{
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				go.Attach(n);
				map[c] = n;
			}
			if (parent != null) go.transform.SetParent(parent, false);
			foreach (Transform child in src.transform.children.Where(t => !t.destroyed).ToArray())
				CloneTree(child.gameObject, map, go.transform, made);
			return go;
		}

		/// <summary>
		/// Private fields are copied too unless marked NonSerialized, whereas Unity's Instantiate
		/// copies only serialized fields, so in a real copy a private field without SerializeField
		/// keeps its default.
		/// </summary>
		static void CopyFields(object from, object to, Type type, Dictionary<object, object> map)
		{
			for (Type t = type; t != null && t != typeof(Object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					if (!f.IsNotSerialized) f.SetValue(to, CopyValue(f.GetValue(from), map));
		}

		static object CopyValue(object v, Dictionary<object, object> map)
		{
			if (v is null || v is string || v is Delegate) return v;
			if (v is Object o) return map.TryGetValue(o, out object m) ? m : o;
			Type t = v.GetType();
			if (v is Array a)
			{
				Array n = Array.CreateInstance(t.GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) n.SetValue(CopyValue(a.GetValue(i), map), i);
				return n;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList n = (IList)Activator.CreateInstance(t);
				foreach (object e in (IList)v) n.Add(CopyValue(e, map));
				return n;
			}
			if (t.IsClass && t.IsSerializable && t.Assembly == typeof(Object).Assembly)
			{
				object n = Activator.CreateInstance(t, true);
				CopyFields(v, n, t, map);
				return n;
			}
			return v;
		}
	}
}

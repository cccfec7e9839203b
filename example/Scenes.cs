/*
 * Builds each scene in code, as the engine loads it from the scene file: the project's own
 * components on the objects that src/ looks up, with the values the inspector would hold. Art is a
 * blank placeholder; buttons are wired as a scene wires them.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	/// <summary>The scenes in build order.</summary>
	public static void Register()
	{
		Engine.AddScene("Swipe", Swipe);
		Engine.AddScene("Main", MainScene);
		Engine.AddScene("Empty", Empty);
		Engine.AddScene("Title", Title);
		Engine.AddScene("Game", Game);
		Engine.AddScene("Roguelike", Roguelike);
	}

	static void Empty()
	{
		Camera();
		GameObject loading = Obj("Loading");
		Add<EmptyScene>(loading, e => e.loadingText = Label(loading, "LoadingText"));
	}

	// An object; under a prefab it stays out of the scene with it.
	static GameObject Obj(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
	{
		GameObject go = new GameObject(name) { tag = tag, activeSelf = active };
		if (parent != null) go.transform.SetParent(parent.transform, false);
		return go;
	}

	static GameObject Prefab(string name, string tag = "Untagged")
	{
		GameObject go = Engine.Prefab(name);
		go.tag = tag;
		return go;
	}

	static T Add<T>(GameObject go, Action<T> set = null) where T : Component, new()
	{
		T c = go.AddComponent<T>();
		set?.Invoke(c);
		return c;
	}

	static Text Label(GameObject parent, string name, string text = "", string nameID = null, bool active = true)
	{
		GameObject go = Obj(name, parent, active);
		Text t = Add<Text>(go, x => x.text = text);
		if (nameID != null) Add<CanvasTranslator>(go, c => c.nameID = nameID);
		return t;
	}

	// A button whose click calls target.method(arg), as a scene wires it; more calls can follow.
	static Button Btn(GameObject parent, string name, UnityEngine.Object target, string method, string arg = null, bool active = true)
	{
		Button b = Add<Button>(Obj(name, parent, active));
		b.onClick.AddPersistentListener(target, method, arg);
		return b;
	}

	static Slider Switch(GameObject parent, string name, Component target, string method)
	{
		Slider s = Add<Slider>(Obj(name, parent));
		s.onValueChanged.AddPersistentListener(target, method);
		return s;
	}

	static InputField Field(GameObject parent, string name)
	{
		return Add<InputField>(Obj(name, parent));
	}

	static AudioClip Clip(string name) { return new AudioClip(name); }

	// Blank placeholder art.
	static SpriteRenderer Art(GameObject go) { return Add<SpriteRenderer>(go, r => r.sprite = new Sprite(go.name)); }

	// An inactive object with blank placeholder art, for an icon or marker that the game switches on.
	static GameObject Icon(string name, GameObject parent) { return Art(Obj(name, parent, false)).gameObject; }

	static BoxCollider2D Box(GameObject go, float w, float h, bool trigger = false)
	{
		return Add<BoxCollider2D>(go, b => { b.size = new Vector2(w, h); b.isTrigger = trigger; });
	}

	static Vector3 At(float x, float y) { return new Vector3(x, y, 0f); }

	static Camera Camera()
	{
		return Add<Camera>(Obj("MainCamera", tag: "MainCamera"), c => { c.orthographicSize = 5f; c.aspect = 0.5625f; });
	}
}

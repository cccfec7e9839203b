/*
 * The console host: it does the engine's part. It registers the scenes in build order, starts Main
 * and turns each typed line into input, messages or frames of game time.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnionAssets.FLE;

public static class Host
{
	public static void Main()
	{
		Start();
		string line;
		while (!Engine.quitRequested && (line = Console.ReadLine()) != null)
			Execute(line);
		if (!Engine.quitRequested) Application.Quit();
	}

	/// <summary>Registers the scenes and opens Main, as the program does when it starts.</summary>
	public static void Start()
	{
		Scenes.Register();
		Engine.LoadScene("Main");
		Frames();
	}

	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	// Runs a frame, and more while scenes keep loading, so that a new scene has started.
	static void Frames()
	{
		for (int i = 0; i < 5 && Engine.Frame() && !Engine.quitRequested; i++) { }
	}

	static GameObject Object(string name)
	{
		GameObject go = GameObject.Find(name);
		if (go == null) Console.WriteLine("no active object named " + name);
		return go;
	}

	/// <summary>Carries out one typed command.</summary>
	public static void Execute(string line)
	{
		// While the saved-games dialog is open, the whole raw line goes to it as an answer and is
		// never split into a command; frames then run so the answer takes effect.
		if (SavedGames.IsOpen)
		{
			SavedGames.Answer(line);
			Frames();
			return;
		}
		// RemoveEmptyEntries means runs of spaces make no empty words, and a blank line gives zero
		// words and does nothing.
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return;
		// A missing word (IndexOutOfRangeException) or an unparsable number (FormatException) is
		// printed, and the loop goes on. Because the exception leaves Command early, no frames run
		// for a failed command.
		try { Command(w); }
		catch (Exception e) { Console.WriteLine(e.GetType().Name + ": " + e.Message); }
	}

	static void Command(string[] w)
	{
		GameObject go;
		// Cases that return instead of break skip the closing Frames call: wait runs its own game
		// time, show only prints, quit stops, and an unknown word prints the help.
		switch (w[0])
		{
			case "wait": Engine.Run(Number(w[1])); return;
			case "show": Show(); return;
			case "send":
				// Words after the method name are joined back with single spaces into one string
				// argument; with exactly three words the message is sent with a null argument.
				if ((go = Object(w[1])) != null) go.SendMessage(w[2], w.Length > 3 ? string.Join(" ", w.Skip(3)) : null);
				break;
			case "click":
				if ((go = Object(w[1])) != null) go.GetComponent<Button>().onClick.Invoke();
				break;
			case "set":
				if ((go = Object(w[1])) == null) break;
				// A Slider is checked first; otherwise the object is taken to have an InputField,
				// and every word after the object name becomes its text.
				if (go.GetComponent<Slider>() != null) go.GetComponent<Slider>().value = Number(w[2]);
				else go.GetComponent<InputField>().text = string.Join(" ", w.Skip(2));
				break;
			case "touch": Input.Press(Number(w[1]), Number(w[2])); break;
			case "release": Input.Release(Number(w[1]), Number(w[2])); break;
			case "axis": Input.SetAxis(Number(w[1]), Number(w[2])); break;
			// Case is ignored, so "space" and "Space" parse to the same KeyCode.
			case "key": Input.PressKey(Enum.Parse<KeyCode>(w[1], true)); break;
			case "load": SceneManager.LoadScene(w[1]); break;
			case "pause": Engine.Broadcast("OnApplicationPause", true); break;
			case "resume": Engine.Broadcast("OnApplicationPause", false); break;
			case "quit": Application.Quit(); return;
			default: Console.WriteLine("commands: wait S, send OBJECT METHOD [ARG], click OBJECT, set OBJECT VALUE, touch X Y, release X Y, axis H V, key NAME, load SCENE, show, pause, resume, quit"); return;
		}
		// Every command that breaks runs frames here, so its effects, such as a scene load, happen
		// before the next line is read.
		Frames();
	}

	/// <summary>Prints the active objects that a player would see, with their texts, values and states.</summary>
	public static void Show()
	{
		Console.WriteLine("scene " + Engine.SceneName(Application.loadedLevel));
		foreach (GameObject root in Engine.Roots())
			foreach (string l in Lines(root, 0)) Console.WriteLine(l);
	}

	/// <summary>
	/// An inactive object returns no lines, which hides its whole subtree. Child lines are gathered
	/// first and the object's own line is inserted above them, indented two spaces per depth level.
	/// </summary>
	static List<string> Lines(GameObject go, int depth)
	{
		var lines = new List<string>();
		if (!go.activeSelf) return lines;
		string info = "";
		Text text = go.GetComponent<Text>();
		if (text != null && text.enabled) info += " \"" + text.text + "\"";
		if (go.GetComponent<InputField>() != null) info += " [" + go.GetComponent<InputField>().text + "]";
		if (go.GetComponent<Slider>() != null) info += " = " + go.GetComponent<Slider>().value;
		if (go.GetComponent<Button>() != null) info += " (button)";
		if (go.GetComponent<Animator>()?.state != null) info += " <" + go.GetComponent<Animator>().state + ">";
		if (go.GetComponent<BoxCollider2D>() != null) info += " at " + go.transform.position;
		// A Board's children are not listed one by one; its map is appended to the Board line
		// instead.
		if (go.name == "Board") info += Board(go);
		else
			for (int i = 0; i < go.transform.childCount; i++) lines.AddRange(Lines(go.transform.GetChild(i).gameObject, depth + 1));
		// Objects with no info, no listed children and no sprite are left out, so bare containers
		// do not clutter the listing.
		if (info != "" || lines.Count > 0 || go.GetComponent<SpriteRenderer>() != null)
			lines.Insert(0, new string(' ', depth * 2) + go.name + info);
		return lines;
	}

	// The roguelike board as a map, top row first: P player, E enemy, # wall, f food, s soda, X exit.
	static string Board(GameObject board)
	{
		// When pieces share a cell, the letter earlier in this string wins. For a floor '.' and an
		// enemy at the same cell, IndexOf('E') is 1 and IndexOf('.') is 6, so E is kept.
		const string order = "PEfsX#.";
		var cells = new Dictionary<(int, int), char>();
		var pieces = Enumerable.Range(0, board.transform.childCount).Select(i => board.transform.GetChild(i).gameObject);
		// The player is appended because it is not a child of the board; a null from the tag
		// lookup is filtered out.
		foreach (GameObject g in pieces.Append(GameObject.FindGameObjectWithTag("Player")).Where(g => g != null && g.activeSelf))
		{
			char c = g.tag == "Player" ? 'P' : g.tag == "Enemy" ? 'E' : g.tag == "Food" ? 'f' : g.tag == "Soda" ? 's'
				: g.tag == "Exit" ? 'X' : g.GetComponent<BoxCollider2D>() != null ? '#' : '.';
			// Positions are rounded to the nearest cell, so a piece partway through a move shows
			// at its closer cell. Math.Round rounds halves to even, so 2.5 becomes 2.
			var key = ((int)Math.Round(g.transform.position.x), (int)Math.Round(g.transform.position.y));
			if (!cells.TryGetValue(key, out char old) || order.IndexOf(c) < order.IndexOf(old)) cells[key] = c;
		}
		// With no active pieces and no player, Min throws; Execute catches this and prints it.
		int minX = cells.Keys.Min(k => k.Item1), maxX = cells.Keys.Max(k => k.Item1);
		int minY = cells.Keys.Min(k => k.Item2), maxY = cells.Keys.Max(k => k.Item2);
		// Rows run from maxY down so the top row prints first, and empty cells are spaces. For x
		// from 0 to 7, each row is 8 characters after its two-space indent.
		var rows = Enumerable.Range(minY, maxY - minY + 1).Reverse().Select(y => "  " + new string(Enumerable.Range(minX, maxX - minX + 1)
			.Select(x => cells.TryGetValue((x, y), out char c) ? c : ' ').ToArray()));
		// The leading newline starts the map on the line below the Board entry.
		return "\n" + string.Join("\n", rows);
	}
}

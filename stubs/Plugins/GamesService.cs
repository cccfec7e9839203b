// Stand-in for the games-service plug-in: connection, leaderboards and saved games, plus the plug-ins' one-instance pattern.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace SA.Common.Pattern {
	public class Singleton<T> where T : new() {
		public static T Instance { get; } = new T();
	}
}

public enum GPConnectionState { STATE_DISCONNECTED, STATE_CONNECTED }

public class GooglePlayConnection : SA.Common.Pattern.Singleton<GooglePlayConnection> {
	public static GPConnectionState State { get; private set; }

	public void Connect() {
		State = GPConnectionState.STATE_CONNECTED;
		Debug.Log("Games service: connected");
	}

	public void Disconnect() {
		State = GPConnectionState.STATE_DISCONNECTED;
		Debug.Log("Games service: disconnected");
	}
}

namespace UnionAssets.FLE {
	// Each board's best submitted score, kept in memory.
	public static class Leaderboards {
		public static readonly Dictionary<string, int> Best = new Dictionary<string, int>();

		public static void SubmitScore(string board, int score) {
			int best;
			if (!Best.TryGetValue(board, out best) || score > best) Best[board] = score;
			Debug.Log("Leaderboard " + board + ": submitted " + score);
		}

		public static void ShowLeaderboard(string board) {
			int best;
			Debug.Log("Leaderboard " + board + ": best " + (Best.TryGetValue(board, out best) ? best.ToString() : "none"));
		}
	}

	// Saves are files in one folder (SAVED_GAMES_DIR, default "savedgames"). While the screen is
	// open the host hands each typed line to Answer: "new" saves, any other line loads that save.
	// Any answer closes the screen.
	public static class SavedGames {
		static Func<string> _newData;
		static Action<string> _onPick;

		public static bool IsOpen { get { return _onPick != null; } }

		static string Folder { get { return Environment.GetEnvironmentVariable("SAVED_GAMES_DIR") ?? "savedgames"; } }

		public static void ShowSavedGamesUI(Func<string> newData, Action<string> onPick) {
			_newData = newData;
			_onPick = onPick;
			List<string> names = new List<string>();
			if (Directory.Exists(Folder))
				foreach (string f in Directory.GetFiles(Folder)) names.Add(Path.GetFileName(f));
			names.Sort(StringComparer.Ordinal);
			Debug.Log("Saved games: " + (names.Count > 0 ? string.Join(", ", names) : "none") + " (type a name, or new)");
		}

		public static void Answer(string line) {
			Action<string> onPick = _onPick;
			Func<string> newData = _newData;
			_onPick = null;
			_newData = null;
			line = line.Trim();
			if (line == "new") {
				Directory.CreateDirectory(Folder);
				int n = 1;
				while (File.Exists(Path.Combine(Folder, "save" + n))) n++;
				File.WriteAllText(Path.Combine(Folder, "save" + n), newData());
				Debug.Log("Saved games: saved save" + n);
			} else if (line.Length > 0 && line.IndexOfAny(new[] { '/', '\\' }) < 0 && File.Exists(Path.Combine(Folder, line))) {
				Debug.Log("Saved games: loading " + line);
				onPick(File.ReadAllText(Path.Combine(Folder, line)));
			} else {
				Debug.Log("Saved games: no save named " + line);
			}
		}
	}
}

// Stand-in for Unity's PlayerPrefs (Unity can't run here): the values are kept in a text file,
// one key=value a line, in the folder the program runs in, so they outlive a restart.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine {

	public static class PlayerPrefs {
		private const string file = "PlayerPrefs.txt";

		private static Dictionary<string, string> load() {
			var values = new Dictionary<string, string>();
			if (File.Exists(file)) {
				foreach (string line in File.ReadAllLines(file)) {
					int at = line.IndexOf('=');
					if (at > 0) values[line.Substring(0, at)] = line.Substring(at + 1);
				}
			}
			return values;
		}

		private static string get(string key) {
			load().TryGetValue(key, out string value);
			return value;
		}

		private static void set(string key, string value) {
			var values = load();
			values[key] = value;
			File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value));
		}

		public static bool HasKey(string key) { return get(key) != null; }

		public static int GetInt(string key) { return int.Parse(get(key) ?? "0"); }

		public static void SetInt(string key, int value) { set(key, value.ToString()); }

		public static float GetFloat(string key) { return float.Parse(get(key) ?? "0", CultureInfo.InvariantCulture); }

		public static void SetFloat(string key, float value) { set(key, value.ToString(CultureInfo.InvariantCulture)); }

		public static string GetString(string key) { return get(key) ?? ""; }

		public static void SetString(string key, string value) { set(key, value); }
	}
}

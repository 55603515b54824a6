// Stand-in for PreviewLabs.PlayerPrefs (PreviewLabs' file-backed replacement for Unity's PlayerPrefs).
// Values live in memory; Flush writes them all to "prefs.prefs" in the current working folder, and the
// first access of a run reads that file back, so a restarted program sees what was flushed before.
// DeleteAll empties the store and deletes the file. File format: one entry per line,
// "<type>\t<key>\t<value>" with type i (int), f (float), b (bool); '\\', tab and newline are escaped.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace PreviewLabs
{
	public static class PlayerPrefs
	{
		const string FileName = "prefs.prefs";

		static Dictionary<string, object> values;

		static string FilePath
		{
			get { return Path.Combine(Directory.GetCurrentDirectory(), FileName); }
		}

		static Dictionary<string, object> Store
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, object>();
					Load();
				}
				return values;
			}
		}

		public static bool HasKey(string key)
		{
			return Store.ContainsKey(key);
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			object v;
			return Store.TryGetValue(key, out v) && v is int ? (int)v : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Store[key] = value;
		}

		public static float GetFloat(string key, float defaultValue = 0f)
		{
			object v;
			return Store.TryGetValue(key, out v) && v is float ? (float)v : defaultValue;
		}

		public static void SetFloat(string key, float value)
		{
			Store[key] = value;
		}

		public static bool GetBool(string key, bool defaultValue = false)
		{
			object v;
			return Store.TryGetValue(key, out v) && v is bool ? (bool)v : defaultValue;
		}

		public static void SetBool(string key, bool value)
		{
			Store[key] = value;
		}

		/// <summary>Writes every value to prefs.prefs in the working folder (replacing the file).</summary>
		public static void Flush()
		{
			var sb = new StringBuilder();
			foreach (var kv in Store)
			{
				string type, text;
				if (kv.Value is int) { type = "i"; text = ((int)kv.Value).ToString(CultureInfo.InvariantCulture); }
				else if (kv.Value is float) { type = "f"; text = ((float)kv.Value).ToString("R", CultureInfo.InvariantCulture); }
				else { type = "b"; text = (bool)kv.Value ? "1" : "0"; }
				sb.Append(type).Append('\t').Append(Escape(kv.Key)).Append('\t').Append(text).Append('\n');
			}
			File.WriteAllText(FilePath, sb.ToString());
		}

		/// <summary>Forgets every value and deletes prefs.prefs (tests start from a clean store).</summary>
		public static void DeleteAll()
		{
			values = new Dictionary<string, object>();
			if (File.Exists(FilePath)) File.Delete(FilePath);
		}

		static void Load()
		{
			if (!File.Exists(FilePath)) return;
			foreach (string line in File.ReadAllLines(FilePath))
			{
				string[] parts = line.Split('\t');
				if (parts.Length != 3) continue;
				string key = Unescape(parts[1]);
				string text = parts[2];
				switch (parts[0])
				{
					case "i":
						int i;
						if (int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out i)) values[key] = i;
						break;
					case "f":
						float f;
						if (float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out f)) values[key] = f;
						break;
					case "b":
						values[key] = text == "1";
						break;
				}
			}
		}

		static string Escape(string s)
		{
			return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
		}

		static string Unescape(string s)
		{
			var sb = new StringBuilder(s.Length);
			for (int i = 0; i < s.Length; i++)
			{
				char c = s[i];
				if (c == '\\' && i + 1 < s.Length)
				{
					char n = s[++i];
					sb.Append(n == 't' ? '\t' : n == 'n' ? '\n' : n == 'r' ? '\r' : n);
				}
				else sb.Append(c);
			}
			return sb.ToString();
		}
	}
}

// Stand-in for the PreviewLabs PlayerPrefs plug-in: a static store of bool, int, float and string
// values by key, read from its file when first used and written back by Flush. The file lies in
// the user's local data folder (PlayerPrefs/PlayerPrefs.txt), one "key<TAB>type<TAB>value" a line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace PreviewLabs
{
	public static class PlayerPrefs
	{
		private static Dictionary<string, object> values;

		private static string FilePath
		{
			get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.DoNotVerify), "PlayerPrefs", "PlayerPrefs.txt"); }
		}

		private static Dictionary<string, object> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, object>();
					if (File.Exists(FilePath))
					{
						foreach (string line in File.ReadAllLines(FilePath, Encoding.UTF8))
						{
							string[] parts = line.Split('\t');
							if (parts.Length == 3)
							{
								values[Unescape(parts[0])] = Parse(parts[1], Unescape(parts[2]));
							}
						}
					}
				}
				return values;
			}
		}

		private static object Parse(string type, string text)
		{
			switch (type)
			{
				case "bool":
					return bool.Parse(text);
				case "int":
					return int.Parse(text, CultureInfo.InvariantCulture);
				case "float":
					return float.Parse(text, CultureInfo.InvariantCulture);
				default:
					return text;
			}
		}

		private static string Escape(string s)
		{
			return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
		}

		private static string Unescape(string s)
		{
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] == '\\' && i + 1 < s.Length)
				{
					char c = s[++i];
					sb.Append(c == 't' ? '\t' : (c == 'n' ? '\n' : (c == 'r' ? '\r' : c)));
				}
				else
				{
					sb.Append(s[i]);
				}
			}
			return sb.ToString();
		}

		/// <summary>True when the store's file exists, that is once something was flushed.</summary>
		public static bool FileCreated()
		{
			return File.Exists(FilePath);
		}

		public static void Flush()
		{
			StringBuilder sb = new StringBuilder();
			foreach (KeyValuePair<string, object> entry in Values)
			{
				string type = entry.Value is bool ? "bool" : (entry.Value is int ? "int" : (entry.Value is float ? "float" : "string"));
				string text = entry.Value is float ? ((float)entry.Value).ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(entry.Value, CultureInfo.InvariantCulture);
				sb.Append(Escape(entry.Key)).Append('\t').Append(type).Append('\t').Append(Escape(text)).Append('\n');
			}
			Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
			File.WriteAllText(FilePath, sb.ToString(), new UTF8Encoding(false));
		}

		public static bool HasKey(string key)
		{
			return Values.ContainsKey(key);
		}

		private static T Get<T>(string key, T defaultValue)
		{
			object value;
			return Values.TryGetValue(key, out value) && value is T ? (T)value : defaultValue;
		}

		public static bool GetBool(string key)
		{
			return Get(key, false);
		}

		public static bool GetBool(string key, bool defaultValue)
		{
			return Get(key, defaultValue);
		}

		public static int GetInt(string key)
		{
			return Get(key, 0);
		}

		public static int GetInt(string key, int defaultValue)
		{
			return Get(key, defaultValue);
		}

		public static float GetFloat(string key, float defaultValue)
		{
			return Get(key, defaultValue);
		}

		public static string GetString(string key)
		{
			return Get(key, "");
		}

		public static void SetBool(string key, bool value)
		{
			Values[key] = value;
		}

		public static void SetInt(string key, int value)
		{
			Values[key] = value;
		}

		public static void SetFloat(string key, float value)
		{
			Values[key] = value;
		}

		public static void SetString(string key, string value)
		{
			Values[key] = value;
		}
	}
}

// Stand-in for Unity's PlayerPrefs: the keys are kept in PlayerPrefs.json in the working folder
// (numbers as their text).
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Newtonsoft.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;

		static string path { get { return Path.Combine(Directory.GetCurrentDirectory(), "PlayerPrefs.json"); } }

		static Dictionary<string, string> store
		{
			get
			{
				if (values == null)
					values = File.Exists(path) ? JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(path)) : new Dictionary<string, string>();
				return values;
			}
		}

		public static bool HasKey(string key) { return store.ContainsKey(key); }

		public static string GetString(string key) { return GetString(key, ""); }

		public static string GetString(string key, string defaultValue)
		{
			string v;
			return store.TryGetValue(key, out v) ? v : defaultValue;
		}

		public static void SetString(string key, string value)
		{
			store[key] = value;
			File.WriteAllText(path, JsonConvert.SerializeObject(store));
		}

		public static int GetInt(string key) { return GetInt(key, 0); }

		/// <summary>The number kept under the key; the default when there is none (or the key holds text).</summary>
		public static int GetInt(string key, int defaultValue)
		{
			string v;
			int n;
			return store.TryGetValue(key, out v) && int.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out n) ? n : defaultValue;
		}

		public static void SetInt(string key, int value) { SetString(key, value.ToString(CultureInfo.InvariantCulture)); }
	}
}

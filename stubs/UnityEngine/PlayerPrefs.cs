// Stand-in for Unity's PlayerPrefs: the keys are kept in PlayerPrefs.json in the working folder.
using System.Collections.Generic;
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
	}
}

// Stand-in for the JsonFx JSON library (JsonFx.Json reader and writer), which no registry serves:
// it hands on to Newtonsoft.Json. Public fields bind by name; keys the JSON lacks keep their defaults.
using System;
using Newtonsoft.Json;

namespace JsonFx.Json
{
	public class JsonWriter
	{
		public string Write(object value) { return JsonConvert.SerializeObject(value); }
	}

	public class JsonReader
	{
		public object Read(string value, Type targetType) { return JsonConvert.DeserializeObject(value, targetType); }

		public T Read<T>(string value) { return JsonConvert.DeserializeObject<T>(value); }
	}
}

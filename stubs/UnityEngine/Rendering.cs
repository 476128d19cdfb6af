// Stand-in for Unity's renderer types (Texture, RenderTexture, Material, Graphics): there is no
// renderer; a material keeps the values set on it and Blit does nothing.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object { }

	public class RenderTexture : Texture { }

	public class Material : Object
	{
		internal readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public void SetTexture(string propertyName, Texture value) { values[propertyName] = value; }
		public void SetFloat(string propertyName, float value) { values[propertyName] = value; }
		public Texture GetTexture(string propertyName) { object v; return values.TryGetValue(propertyName, out v) ? v as Texture : null; }
		public float GetFloat(string propertyName) { object v; return values.TryGetValue(propertyName, out v) && v is float f ? f : 0f; }
	}

	public static class Graphics
	{
		public static void Blit(RenderTexture source, RenderTexture dest, Material mat) { }
	}
}

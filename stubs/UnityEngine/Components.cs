// Stand-in for Unity's built-in components and assets that the game's code drives (Camera,
// Animation, Animator, ParticleSystem, AudioClip, AssetBundle). There is no renderer, animation
// or audio system: each keeps what it was last told as plain data.
using System;
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
	}

	/// <summary>Legacy animation: remembers the clip last played.</summary>
	public class Animation : Behaviour
	{
		/// <summary>The clip last played, or null when stopped.</summary>
		public string playing { get; private set; }

		public bool Play(string animation)
		{
			playing = animation;
			return true;
		}

		public void Stop() { playing = null; }
	}

	/// <summary>Mecanim animator: remembers the state last played and the trigger last set.</summary>
	public class Animator : Behaviour
	{
		public string state { get; private set; }
		public string trigger { get; private set; }

		public void Play(string stateName) { state = stateName; }
		public void SetTrigger(string name) { trigger = name; }
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class AudioClip : Object
	{
	}

	/// <summary>
	/// A downloaded asset bundle (see WWW.assetBundle), read from the bundle file in its plainest
	/// form: one asset a line, "Class name". A component class gives a GameObject asset of that name
	/// carrying the component (not in the scene, as a prefab asset), AudioClip an audio clip of that
	/// name. Blank lines and lines starting with # are skipped.
	/// </summary>
	public class AssetBundle : Object
	{
		readonly List<Object> assets = new List<Object>();

		/// <summary>The bundle in the file's bytes, or null when a line names no class (the data is no bundle).</summary>
		internal static AssetBundle Read(byte[] data)
		{
			AssetBundle bundle = new AssetBundle();
			foreach (string raw in Encoding.UTF8.GetString(data).Split('\n'))
			{
				string line = raw.Trim();
				if (line.Length == 0 || line.StartsWith("#")) continue;
				string[] parts = line.Split(new[] { ' ' }, 2);
				string name = parts.Length > 1 ? parts[1].Trim() : string.Empty;
				if (parts[0] == "AudioClip")
				{
					bundle.assets.Add(new AudioClip { name = name });
					continue;
				}
				Type type = Prefabs.FindComponentType(parts[0]);
				if (type == null) return null;
				GameObject go = new GameObject(name, true);
				go.AddComponent(type, 0);
				bundle.assets.Add(go);
			}
			return bundle;
		}

		public Object[] LoadAll(Type type) { return assets.FindAll(type.IsInstanceOfType).ToArray(); }
		public void Unload(bool unloadAllLoadedObjects) { }
	}
}

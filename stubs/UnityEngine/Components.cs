// Stand-in for Unity's built-in components and assets that the game's code drives (Camera,
// Animation, Animator, ParticleSystem, AudioClip, AssetBundle). There is no renderer, animation
// or audio system: each keeps what it was last told as plain data.
using System;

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

	/// <summary>A downloaded asset bundle (see WWW.assetBundle): it holds no assets.</summary>
	public class AssetBundle : Object
	{
		public Object[] LoadAll(Type type) { return new Object[0]; }
		public void Unload(bool unloadAllLoadedObjects) { }
	}
}

// Stand-in for the Unity engine's static services (Time, Debug, Application, Screen, Input,
// Caching, SystemLanguage) and inspector attributes. Plain: only what the game's code calls.
using System;
using System.Diagnostics;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		static readonly Stopwatch clock = Stopwatch.StartNew();

		/// <summary>Game time: advances by deltaTime each frame, so it stands still while timeScale is 0.</summary>
		public static float time { get; private set; }
		/// <summary>The frame step scaled by timeScale.</summary>
		public static float deltaTime { get; private set; }
		/// <summary>The frame step smoothed over frames: the step is fixed, so it is deltaTime.</summary>
		public static float smoothDeltaTime { get { return deltaTime; } }
		public static float realtimeSinceStartup { get { return (float)clock.Elapsed.TotalSeconds; } }
		public static float timeScale = 1f;
		/// <summary>The fixed step (not scaled by timeScale).</summary>
		public static float fixedDeltaTime = 0.02f;
		/// <summary>Game time as the fixed steps see it (here the same as time).</summary>
		public static float fixedTime { get { return time; } }

		internal static void Advance()
		{
			deltaTime = Host.frameStep * timeScale;
			time += deltaTime;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("ERROR: " + message); }
	}

	public enum SystemLanguage
	{
		English,
		Japanese,
		Korean,
	}

	public enum RuntimePlatform
	{
		WindowsPlayer,
		LinuxPlayer,
		OSXPlayer,
		Android,
	}

	public static class Application
	{
		/// <summary>The device's language; the host sets it (English when it does not).</summary>
		public static SystemLanguage systemLanguage = SystemLanguage.English;

		/// <summary>The platform the game runs on: the host's own (never Android: there is no device).</summary>
		public static RuntimePlatform platform
		{
			get
			{
				if (OperatingSystem.IsWindows()) return RuntimePlatform.WindowsPlayer;
				if (OperatingSystem.IsMacOS()) return RuntimePlatform.OSXPlayer;
				return RuntimePlatform.LinuxPlayer;
			}
		}

		/// <summary>The game's own writable folder: persistentData under the working folder (made on first use).</summary>
		public static string persistentDataPath
		{
			get { return Directory.CreateDirectory(Path.Combine(Directory.GetCurrentDirectory(), "persistentData")).FullName; }
		}

		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }

		public static AsyncOperation LoadLevelAsync(string name)
		{
			AsyncOperation op = new AsyncOperation();
			Host.Post(() => { if (Host.onLoadLevel != null) Host.onLoadLevel(name); op.isDone = true; });
			return op;
		}
	}

	public static class Screen
	{
		public static int width { get { return 640; } }
		public static int height { get { return 960; } }
	}

	/// <summary>There is no pointer: no mouse button is ever held.</summary>
	public static class Input
	{
		public static bool GetMouseButton(int button) { return false; }
	}

	/// <summary>The asset-bundle cache: always ready.</summary>
	public static class Caching
	{
		public static bool ready { get { return true; } }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute { }
}

namespace UnityEngine
{
	public static class SystemInfo
	{
		public static string deviceModel { get { return System.Environment.MachineName; } }
		public static string operatingSystem { get { return System.Runtime.InteropServices.RuntimeInformation.OSDescription; } }
		public static string deviceUniqueIdentifier { get { return System.Environment.MachineName + "-" + System.Environment.UserName; } }
	}
}

// Stand-in for the Unity engine's static services (Time, Debug, Application, Resources,
// SystemLanguage) and inspector attributes. Plain: only what the game's code calls.
using System;
using System.Diagnostics;

namespace UnityEngine
{
	public static class Time
	{
		static readonly Stopwatch clock = Stopwatch.StartNew();

		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		public static float realtimeSinceStartup { get { return (float)clock.Elapsed.TotalSeconds; } }

		internal static void Advance()
		{
			deltaTime = Host.frameStep;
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

	public static class Application
	{
		/// <summary>The device's language; the host sets it (English when it does not).</summary>
		public static SystemLanguage systemLanguage = SystemLanguage.English;

		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }

		public static AsyncOperation LoadLevelAsync(string name)
		{
			AsyncOperation op = new AsyncOperation();
			Host.Post(() => { if (Host.onLoadLevel != null) Host.onLoadLevel(name); op.isDone = true; });
			return op;
		}
	}

	public static class Resources
	{
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { isDone = true }; }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute { }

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

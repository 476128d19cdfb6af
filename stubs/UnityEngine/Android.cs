// Stand-in for Unity's Android JNI bridge. There is no device: the classes hold nothing and
// answer null or default.
namespace UnityEngine
{
	public class AndroidJavaObject
	{
		protected AndroidJavaObject() { }

		public AndroidJavaObject(string className, params object[] args) { }

		public void Call(string methodName, params object[] args) { }
		public T Call<T>(string methodName, params object[] args) { return default(T); }
		public T Get<T>(string fieldName) { return default(T); }
		public void Set<T>(string fieldName, T val) { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) { }

		public T GetStatic<T>(string fieldName) { return default(T); }
		public T CallStatic<T>(string methodName, params object[] args) { return default(T); }
	}

	/// <summary>A C# object that Java code would call through an interface; nothing calls it here.</summary>
	public class AndroidJavaProxy
	{
		public AndroidJavaProxy(string javaInterface) { }
	}

	public delegate void AndroidJavaRunnable();
}

// Stand-in for Unity's Android JNI bridge. There is no device: the classes hold nothing and
// answer null or default.
namespace UnityEngine
{
	public class AndroidJavaObject
	{
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) { }

		public T GetStatic<T>(string fieldName) { return default(T); }
	}
}

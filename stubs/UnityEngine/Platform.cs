// Stand-in for Unity's engine API (Android Java bridge and WWW). There is no Android device and no
// network here: Java calls do nothing (a Java object asked for is a blank stand-in, anything else
// the default value), and a WWW request completes at once with no error. This is not the real Unity library.
namespace UnityEngine
{
	public class AndroidJavaObject
	{
		public AndroidJavaObject(string className, params object[] args) { }
		public void Call(string methodName, params object[] args) { }
		public T Call<T>(string methodName, params object[] args) => Blank<T>(methodName);
		protected static T Blank<T>(string name) =>
			typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(name) : default(T);
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
		public T GetStatic<T>(string fieldName) => Blank<T>(fieldName);
		public T CallStatic<T>(string methodName, params object[] args) => Blank<T>(methodName);
	}

	public class AndroidJavaProxy
	{
		public AndroidJavaProxy(string javaInterface) { }
	}

	public class WWW
	{
		public WWW(string url) { }
		public string error => null;
	}
}

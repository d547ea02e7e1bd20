// Stand-in for the Android side of the Unity engine (UnityEngine's Java bridge). The player's
// activity and the cross-promotion SDK behind it are an ad service: runOnUiThread runs the
// runnable, onBackPressed answers false, and other static calls are written to the log.
namespace UnityEngine
{
	public delegate void AndroidJavaRunnable();

	public class AndroidJavaObject
	{
		protected readonly string m_ClassName;
		public AndroidJavaObject(string className) { m_ClassName = className; }

		public void Call(string methodName, params object[] args)
		{
			foreach (object arg in args)
				if (arg is AndroidJavaRunnable) ((AndroidJavaRunnable)arg)();
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
		public T GetStatic<T>(string fieldName) { return (T)System.Activator.CreateInstance(typeof(T), m_ClassName + "." + fieldName); }
		public T CallStatic<T>(string methodName, params object[] args) { return default(T); }
		public void CallStatic(string methodName, params object[] args) { Debug.Log(m_ClassName + "." + methodName); }
	}
}

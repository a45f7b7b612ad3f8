// Stand-in for UnityEngine.AndroidJavaObject / AndroidJavaClass: the Java side is AndroidActivity, the phone's activity (Unity engine is not available here).
using System;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		protected readonly string className;
		/// <summary>
		/// Only the name is kept, and only the activity class answers calls; Unity creates a real
		/// Java object here and throws if the class cannot be found.
		/// </summary>
		public AndroidJavaObject(string className, params object[] args) { this.className = className; }
		bool IsActivity => className == AndroidActivity.ClassName;

		public void Call(string method, params object[] args) => Invoke(method, args);
		public T Call<T>(string method, params object[] args) => Convert<T>(Invoke(method, args));
		public T GetStatic<T>(string field)
		{
			// the activity class hands out its running instance
			if (field == "currentActivity" && typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject(AndroidActivity.ClassName);
			Debug.Log("[java] " + className + "." + field + " (unknown field)");
			return default;
		}
		public void Dispose() { }

		object Invoke(string method, object[] args)
		{
			if (IsActivity) return AndroidActivity.Call(method, args ?? new object[0]);
			Debug.Log("[java] " + className + "." + method + " (no such class here)");
			return null;
		}
		static T Convert<T>(object v) => v == null ? default : v is T t ? t : (T)System.Convert.ChangeType(v, typeof(T));
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}

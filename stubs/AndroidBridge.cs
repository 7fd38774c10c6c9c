// Stand-in for Unity's Android bridge (AndroidJavaClass, AndroidJavaObject): the device's Java side,
// which speaks the text. Each call prints "<class>.<method>(<arguments>)" so that what would be
// spoken can be read; a call with a result gives its type's default.
using System;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		readonly string className;

		public AndroidJavaObject (string className) { this.className = className; }

		public void Call (string methodName, params object[] args)
		{
			Debug.Log (className + "." + methodName + "(" + string.Join (", ", args) + ")");
		}

		public T Call<T> (string methodName, params object[] args)
		{
			Call (methodName, args);
			return default (T);
		}

		public T GetStatic<T> (string fieldName) { return ObjectOfThisClass<T> (); }

		public T CallStatic<T> (string methodName, params object[] args) { return ObjectOfThisClass<T> (); }

		T ObjectOfThisClass<T> ()
		{
			return typeof (T) == typeof (AndroidJavaObject) ? (T)(object)new AndroidJavaObject (className) : default (T);
		}

		public override string ToString () { return className; }

		public void Dispose () { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass (string className) : base (className) { }
	}
}

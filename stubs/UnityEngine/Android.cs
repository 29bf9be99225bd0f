// Stand-in for Unity's Android bridge (not Unity): the phone's activity and the Umeng, share and SSW
// services behind it are not here, so each call is printed with its arguments.
using System;

namespace UnityEngine {
	public class AndroidJavaObject : IDisposable {
		readonly string name;

		public AndroidJavaObject (string name) {
			this.name = name;
		}

		public T GetStatic<T> (string field) {
			return (T)(object)new AndroidJavaObject (name + "." + field);
		}

		public void Call (string method, params object[] args) {
			Debug.Log ("android: " + name + "." + method + "(" + string.Join (", ", args) + ")");
		}

		public void CallStatic (string method, params object[] args) {
			Call (method, args);
		}

		public void Dispose () {
		}

		public override string ToString () {
			return name;
		}
	}

	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass (string name) : base (name) {
		}
	}
}

// Stand-in for the object pool's extension methods (outside code, not served by any registry):
// recycled copies of a prefab are kept inactive and spawned again before a new copy is made.
using System.Collections.Generic;
using UnityEngine;

public static class ObjectPool {
	static Dictionary<Component, List<Component>> pools = new Dictionary<Component, List<Component>> ();
	static Dictionary<Component, Component> prefabs = new Dictionary<Component, Component> ();

	public static void CreatePool (this Component prefab) {
		if (!pools.ContainsKey (prefab))
			pools[prefab] = new List<Component> ();
	}

	public static T Spawn<T> (this T prefab, Vector3 position) where T : Component {
		List<Component> free = pools[prefab];
		T copy;
		if (free.Count > 0) {
			copy = (T)free[free.Count - 1];
			free.RemoveAt (free.Count - 1);
		} else {
			copy = (T)Object.Instantiate (prefab);
			prefabs[copy] = prefab;
		}
		copy.transform.position = position;
		copy.gameObject.SetActive (true);
		return copy;
	}

	public static void Recycle (this Component copy) {
		copy.gameObject.SetActive (false);
		pools[prefabs[copy]].Add (copy);
	}
}

using UnityEngine;

/// <summary>
/// A manager that makes itself: Instance is the live one, else a new GameObject named after T
/// holding a new T.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour {

	static T instance;

	public static T Instance {
		get {
			if (instance == null) {
				instance = new GameObject(typeof(T).Name).AddComponent<T>();
			}
			return instance;
		}
	}
}

// A stand-in for the Unity engine: objects, components and the scene of live objects.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		public string name;

		protected virtual bool destroyed { get { return false; } }

		// false for null, for a destroyed object and for a component of one
		public static implicit operator bool(Object o) {
			return (object)o != null && !o.destroyed;
		}

		// The clone is live, named after the original, with a copy of each of its components.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject from = (GameObject)original;
			GameObject clone = new GameObject(from.name + "(Clone)");
			clone.components = from.components.Select(c => c.CopyTo(clone)).ToList();
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return clone;
		}

		// Takes a GameObject out of the scene.
		public static void Destroy(Object o) {
			GameObject g = (GameObject)o;
			g.isDestroyed = true;
			GameObject.scene.Remove(g);
		}

		// The components of type T on the live objects.
		public static T[] FindObjectsOfType<T>() where T : Object {
			return GameObject.scene.SelectMany(g => g.components).OfType<T>().ToArray();
		}
	}

	public class GameObject : Object {
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		internal bool isDestroyed;

		public GameObject(string name) {
			this.name = name;
			AddComponent<Transform>();
			scene.Add(this);
		}

		protected override bool destroyed { get { return isDestroyed; } }

		public Transform transform { get { return GetComponent<Transform>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		public static GameObject Find(string name) {
			return scene.Find(g => g.name == name);
		}

		public T GetComponent<T>() where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}

		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		protected override bool destroyed { get { return !gameObject; } }

		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}

		internal Component CopyTo(GameObject owner) {
			Component c = (Component)MemberwiseClone();
			c.gameObject = owner;
			return c;
		}
	}

	public class MonoBehaviour : Component {
	}

	public class Transform : Component {
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion rotation;

		public Vector3 forward { get { return rotation * new Vector3(0, 0, 1); } }

		public void Rotate(float x, float y, float z) {
			rotation.eulerAngles += new Vector3(x, y, z);
		}

		// moves along the object's own axes
		public void Translate(float x, float y, float z) {
			position += rotation * new Vector3(x, y, z);
		}
	}
}

// A stand-in for the Unity engine: the scene, its objects and their transforms. Nothing is
// rendered and there is no physics; a host runs the frames and reports the collisions.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = ((GameObject) original).Copy();
			copy.name += "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		// Takes the object and its children out of the scene t seconds of game time from now.
		public static void Destroy (Object obj, float t = 0)
		{
			GameObject gameObject = (GameObject) obj;
			gameObject.destroyAt = Time.time + t;
			foreach (Transform child in gameObject.transform)
				Destroy(child.gameObject, t);
		}
	}

	public class GameObject : Object
	{
		public static readonly List<GameObject> scene = new List<GameObject>();
		public readonly bool prefab;
		public string tag = "Untagged";
		public bool active = true;
		public Transform transform;
		internal float destroyAt = float.MaxValue;
		readonly List<Component> components = new List<Component>();

		// A prefab is no scene object: Find does not see it and no frame updates it.
		public GameObject (string name, bool prefab = false)
		{
			this.name = name;
			this.prefab = prefab;
			transform = AddComponent<Transform>();
			if (!prefab)
				scene.Add(this);
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public Component GetComponent (string type)
		{
			return components.Find(c => c.GetType().Name == type);
		}

		public void SendMessage (string methodName, object value = null)
		{
			foreach (Component component in components.ToArray())
			{
				var method = component.GetType().GetMethod(methodName);
				method?.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
			}
		}

		// The scene's objects that are not destroyed by now.
		public static GameObject[] Live ()
		{
			scene.RemoveAll(g => g.destroyAt <= Time.time);
			return scene.ToArray();
		}

		public static GameObject Find (string name)
		{
			return System.Array.Find(Live(), g => g.name == name);
		}

		public static GameObject[] FindGameObjectsWithTag (string tag)
		{
			return System.Array.FindAll(Live(), g => g.tag == tag);
		}

		internal GameObject Copy ()
		{
			GameObject copy = new GameObject(name) { tag = tag, active = active };
			copy.transform.position = transform.position;
			copy.transform.rotation = transform.rotation;
			copy.transform.localScale = transform.localScale;
			foreach (Component component in components)
				if (component != transform)
					copy.components.Add(component.CopyTo(copy));
			foreach (Transform child in transform)
				child.gameObject.Copy().transform.SetParent(copy.transform);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public Component GetComponent (string type)
		{
			return gameObject.GetComponent(type);
		}

		internal Component CopyTo (GameObject owner)
		{
			Component copy = (Component) MemberwiseClone();
			copy.gameObject = owner;
			return copy;
		}
	}

	public class Behaviour : Component
	{
	}

	public class MonoBehaviour : Behaviour
	{
	}

	// Position, rotation and scale are kept in world space; children are only named and listed.
	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		readonly List<Transform> children = new List<Transform>();

		public void SetParent (Transform parent)
		{
			parent.children.Add(this);
		}

		public Transform Find (string name)
		{
			return children.Find(c => c.gameObject.name == name);
		}

		public List<Transform>.Enumerator GetEnumerator ()
		{
			return children.GetEnumerator();
		}

		public void Translate (float x, float y, float z)
		{
			position = position + rotation * new Vector3(x, y, z);
		}

		public void Rotate (float xAngle, float yAngle, float zAngle)
		{
			rotation = rotation * Quaternion.Euler(xAngle, yAngle, zAngle);
		}
	}
}

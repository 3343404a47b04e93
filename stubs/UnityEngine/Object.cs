// Stand-in for the Unity engine's object model (Object, GameObject, Component, MonoBehaviour, Transform):
// only the members the scripts call. The engine's work (messages, frames, scenes) is done by Host.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Models Unity's objects, with scene state kept in Host: each GameObject joins Host.objects
	/// when it is constructed, and a destroyed object compares equal to null.
	/// </summary>
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static Object Instantiate(Object original)
		{
			// Only a GameObject can be copied here; Unity also clones components, but here the
			// cast throws for them.
			return Host.Copy((GameObject)original);
		}

		public static void Destroy(Object obj)
		{
			Host.Destroy(obj);
		}

		public static T FindObjectOfType<T>() where T : Component
		{
			foreach (GameObject go in Host.objects)
			{
				T found = go.GetComponent<T>();
				if (found != null && go.activeInHierarchy) return found;
			}
			return null;
		}

		internal Object Duplicate()
		{
			return (Object)MemberwiseClone();
		}

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b)
		{
			if ((object)b == null) return (object)a == null || a.destroyed;
			if ((object)a == null) return b.destroyed;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			return ReferenceEquals(this, other);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}

	public class GameObject : Object
	{
		public Transform transform;
		internal List<Component> components = new List<Component>();
		internal bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Host.objects.Add(this);
		}

		// The first active object of the scene with that name.
		public static GameObject Find(string name)
		{
			// A name with slashes is matched whole here, where Unity reads it as a hierarchy path.
			foreach (GameObject go in Host.objects)
				if (go.name == name && go.activeInHierarchy) return go;
			return null;
		}

		public GameObject gameObject { get { return this; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			active = value;
			Host.Activated(this, was);
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components)
				if (c is T) return (T)c;
			return null;
		}

		public T[] GetComponentsInChildren<T>() where T : Component
		{
			List<T> found = new List<T>();
			foreach (GameObject go in Host.Tree(this))
				foreach (Component c in go.components)
					if (c is T) found.Add((T)c);
			return found.ToArray();
		}

		public T AddComponent<T>() where T : Component
		{
			T c = System.Activator.CreateInstance<T>();
			c.gameObject = this;
			components.Add(c);
			Host.Added(c);
			return c;
		}

		public void SendMessage(string methodName)
		{
			Host.Send(this, methodName);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		internal List<Host.Routine> routines = new List<Host.Routine>();

		public static void print(object message)
		{
			Host.Log(message == null ? "Null" : message.ToString());
		}

		/// <summary>
		/// Returns nothing here, where Unity returns a Coroutine.
		/// </summary>
		public void StartCoroutine(IEnumerator routine)
		{
			Host.Start(this, routine, null);
		}

		// The method is found by name and handed the value as its one argument.
		public void StartCoroutine(string methodName, object value)
		{
			IEnumerator routine = (IEnumerator)Host.Method(GetType(), methodName).Invoke(this, new object[] { value });
			Host.Start(this, routine, methodName);
		}

		public void StopCoroutine(string methodName)
		{
			foreach (Host.Routine r in routines.ToArray())
				if (r.name == methodName) r.Stop();
		}

		public void StopAllCoroutines()
		{
			foreach (Host.Routine r in routines.ToArray()) r.Stop();
		}
	}

	// No rotation or scale reaches the position: the world position is the parents' positions plus
	// the local one.
	public class Transform : Component
	{
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		/// <summary>
		/// A plain field here, tied to no rotation, unlike Unity's eulerAngles.
		/// </summary>
		public Vector3 eulerAngles;
		internal List<Transform> children = new List<Transform>();
		Transform _parent;

		public Vector3 position
		{
			get { return _parent == null ? localPosition : _parent.position + localPosition; }
			set { localPosition = _parent == null ? value : value - _parent.position; }
		}

		// Setting the parent keeps the world position.
		public Transform parent
		{
			get { return _parent; }
			set
			{
				Vector3 world = position;
				if (_parent != null) _parent.children.Remove(this);
				_parent = value;
				if (value != null) value.children.Add(this);
				position = world;
			}
		}

		public Transform FindChild(string name)
		{
			foreach (Transform child in children)
				if (child.gameObject.name == name) return child;
			return null;
		}
	}
}

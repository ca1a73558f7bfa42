// Stand-in for the Unity engine, written from the game's scripts' own calls: the object tree,
// components and the script base classes. It is not Unity and does only what the scripts need.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		string _name;
		public virtual string name { get { return _name; } set { _name = value; } }

		public static Object Instantiate(Object original)
		{
			// Only a GameObject can be passed here; anything else throws an InvalidCastException,
			// whereas Unity also instantiates components.
			return Engine.Clone((GameObject)original);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var copy = Engine.Clone((GameObject)original);
			// The rotation is ignored in this stub, while Unity applies it to the copy.
			var offset = position - ((GameObject)original).transform.position;
			foreach (var g in Engine.Tree(copy))
				g.transform.position += offset;
			return copy;
		}

		// Null does nothing; the object goes with its children at the end of the frame.
		public static void Destroy(Object obj)
		{
			// Destroying a component does nothing in this stub, whereas Unity removes that
			// component from its object.
			if (obj is GameObject g)
				Engine.destroyed.Add(g);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			((GameObject)target).kept = true;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool kept, destroyed;

		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.roots.Add(this);
		}

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
			if (!activeInHierarchy)
				foreach (var c in Engine.Tree(this).SelectMany(g => g.components))
					c.Disabled();
		}

		public static GameObject Find(string name)
		{
			return Engine.Objects().FirstOrDefault(g => g.name == name);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		internal Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T[] GetComponents<T>()
		{
			return components.OfType<T>().ToArray();
		}

		public T GetComponentInChildren<T>()
		{
			return GetComponentsInChildren<T>().FirstOrDefault();
		}

		// Self and its active children, depth first.
		public T[] GetComponentsInChildren<T>()
		{
			return Engine.Tree(this).Where(g => g == this || g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();
		}
	}

	public class Component : Object
	{
		internal bool started, enabledCalled;

		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }

		// Called at the start of the first frame in which the component's object is active.
		internal virtual void Enabled()
		{
			Engine.Call(this, "OnEnable");
		}

		internal void Disabled()
		{
			enabledCalled = false;
			Engine.routines.RemoveAll(r => r.owner == this && !r.invoke);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		// Calls the method, private ones included, after that many seconds of scaled time.
		public void Invoke(string methodName, float time)
		{
			Engine.Start(this, Delay(methodName, time), true);
		}

		IEnumerator Delay(string methodName, float time)
		{
			yield return new WaitForSeconds(time);
			Engine.Call(this, methodName);
		}

		public void StartCoroutine(string methodName)
		{
			Engine.Start(this, (IEnumerator)Engine.Method(GetType(), methodName).Invoke(this, null), false);
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Transform : Component
	{
		Transform _parent;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Transform parent
		{
			get { return _parent; }
			set
			{
				if (_parent != null) _parent.children.Remove(this);
				else Engine.roots.Remove(gameObject);
				_parent = value;
				if (value != null) value.children.Add(this);
				else Engine.roots.Add(gameObject);
			}
		}

		public Transform FindChild(string name)
		{
			return children.FirstOrDefault(c => c.name == name);
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	public class RequireComponent : Attribute
	{
		public RequireComponent(Type type) { }
	}

	public class ContextMenu : Attribute
	{
		public ContextMenu(string name) { }
	}
}

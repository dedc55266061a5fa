// Stand-in for UnityEngine's object model: Object, GameObject, Component, Behaviour,
// MonoBehaviour, ScriptableObject, Transform and RectTransform, with coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public string name { get; set; }

		// A destroyed object is false and equals null, as in the engine.
		public static implicit operator bool(Object exists)
		{
			return !ReferenceEquals(exists, null) && !exists.destroyed;
		}

		public static bool operator ==(Object x, Object y)
		{
			bool xAlive = x, yAlive = y;
			if (!xAlive || !yAlive)
				return !xAlive && !yAlive;
			return ReferenceEquals(x, y);
		}

		public static bool operator !=(Object x, Object y)
		{
			return !(x == y);
		}

		public override bool Equals(object other)
		{
			return other is Object o ? this == o : other == null && !this;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public static void Destroy(Object obj)
		{
			if (obj is GameObject go)
			{
				go.transform.SetParent(null);
				Engine.roots.Remove(go);
				go.MarkDestroyed();
			}
			else if (obj is Component c)
			{
				c.gameObject.components.Remove(c);
				c.destroyed = true;
			}
			else if (obj)
			{
				obj.destroyed = true;
			}
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (go)
				go.transform.root.gameObject.persistent = true;
		}

		/// <summary>Copies the hierarchy with its components; references inside it point at the copies.</summary>
		public static T Instantiate<T>(T original) where T : Object
		{
			GameObject source = original as GameObject ?? (original as Component).gameObject;
			var map = new Dictionary<Object, Object>();
			GameObject copy = source.CopyTree(map, null);
			copy.name = source.name + "(Clone)";
			foreach (Component c in map.Values.OfType<Component>())
				Engine.Remap(c, map);
			if (!Engine.loading)
				Engine.AwakeTree(copy);
			return (T)map[original];
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool persistent;
		private bool active = true;

		public string tag = "Untagged";

		public Transform transform { get; private set; }

		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			transform = components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
			transform.gameObject = this;
			this.components.Add(transform);
			Engine.roots.Add(this);
			foreach (Type type in components.Where(t => !typeof(Transform).IsAssignableFrom(t)))
				AddComponent(type);
		}

		public bool activeSelf
		{
			get { return active; }
		}

		public bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			active = value;
			if (value && !Engine.loading)
				Engine.AwakeTree(this);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type componentType)
		{
			var component = (Component)Activator.CreateInstance(componentType, true);
			component.gameObject = this;
			components.Add(component);
			if (!Engine.loading && activeInHierarchy)
				Engine.Awake(component);
			return component;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T GetComponentInChildren<T>()
		{
			T own = GetComponent<T>();
			if (own != null)
				return own;
			foreach (Transform child in transform.children)
			{
				T found = child.gameObject.GetComponentInChildren<T>();
				if (found != null)
					return found;
			}
			return default(T);
		}

		public static GameObject Find(string name)
		{
			return Engine.AllObjects().FirstOrDefault(go => go.activeInHierarchy && (go.name == name || Engine.PathOf(go) == name));
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return Engine.AllObjects().FirstOrDefault(go => go.activeInHierarchy && go.tag == tag);
		}

		internal void MarkDestroyed()
		{
			destroyed = true;
			foreach (Component c in components)
			{
				c.destroyed = true;
				if (c is MonoBehaviour mb && mb.awoken)
					Engine.Send(mb, "OnDestroy");
			}
			foreach (Transform child in transform.children.ToList())
				child.gameObject.MarkDestroyed();
		}

		internal GameObject CopyTree(Dictionary<Object, Object> map, Transform parent)
		{
			var copy = new GameObject(name, transform is RectTransform ? new[] { typeof(RectTransform) } : new Type[0]);
			copy.tag = tag;
			copy.active = active;
			map[this] = copy;
			map[transform] = copy.transform;
			copy.transform.position = transform.position;
			copy.transform.forward = transform.forward;
			if (transform is RectTransform rect)
				((RectTransform)copy.transform).anchoredPosition3D = rect.anchoredPosition3D;
			copy.transform.SetParent(parent);
			foreach (Component c in components.Where(c => !(c is Transform)))
			{
				var clone = (Component)c.Copy();
				clone.gameObject = copy;
				clone.destroyed = false;
				if (clone is MonoBehaviour mb)
					mb.awoken = mb.started = false;
				copy.components.Add(clone);
				map[c] = clone;
			}
			foreach (Transform child in transform.children)
				child.gameObject.CopyTree(map, copy.transform);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		public T GetComponentInChildren<T>()
		{
			return gameObject.GetComponentInChildren<T>();
		}

		internal Object Copy()
		{
			return (Object)MemberwiseClone();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var coroutine = new Coroutine { owner = this, routine = routine };
			Engine.coroutines.Add(coroutine);
			Engine.Step(coroutine);
			return coroutine;
		}
	}

	public class ScriptableObject : Object
	{
		/// <summary>Creates the named class (its constructor may be private) and sends it Awake.</summary>
		public static ScriptableObject CreateInstance(string className)
		{
			Type type = AppDomain.CurrentDomain.GetAssemblies()
				.Select(a => a.GetType(className))
				.First(t => t != null);
			var instance = (ScriptableObject)Activator.CreateInstance(type, true);
			instance.name = className;
			Engine.Send(instance, "Awake");
			return instance;
		}
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal bool done;
		internal Coroutine waitFor;
		internal float resumeAt;
		internal int resumeFrame;
	}

	public sealed class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class Transform : Component
	{
		internal List<Transform> children = new List<Transform>();
		private Transform parentTransform;
		private Vector3 forwardDirection = Vector3.forward;

		public Vector3 position { get; set; }

		public Vector3 forward
		{
			get { return forwardDirection; }
			set { forwardDirection = value.normalized; }
		}

		public Transform parent
		{
			get { return parentTransform; }
			set { SetParent(value); }
		}

		public Transform root
		{
			get { return parentTransform == null ? this : parentTransform.root; }
		}

		public void SetParent(Transform parent)
		{
			SetParent(parent, true);
		}

		public void SetParent(Transform parent, bool worldPositionStays)
		{
			if (parentTransform != null)
				parentTransform.children.Remove(this);
			else
				Engine.roots.Remove(gameObject);
			parentTransform = parent;
			if (parent != null)
				parent.children.Add(this);
			else if (!gameObject.destroyed)
				Engine.roots.Add(gameObject);
		}

		/// <summary>A child by name, or by a path of names joined by '/'.</summary>
		public Transform Find(string n)
		{
			Transform found = this;
			foreach (string part in n.Split('/'))
			{
				found = found.children.FirstOrDefault(c => c.gameObject.name == part);
				if (found == null)
					return null;
			}
			return found;
		}
	}

	public class RectTransform : Transform
	{
		public Vector3 anchoredPosition3D { get; set; }
	}
}

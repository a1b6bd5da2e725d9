// Stand-in for the Unity engine: Object and GameObject, with only the members the game's scripts and the example use.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }
		internal bool mDestroyed;

		/// <summary>As in Unity, a destroyed object equals null.</summary>
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.mDestroyed, bNull = (object)b == null || b.mDestroyed;
			return aNull || bNull ? aNull && bNull : (object)a == (object)b;
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object other) { return base.Equals(other); }
		public override int GetHashCode() { return base.GetHashCode(); }

		/// <summary>Clones a GameObject with its children and their components (fields copied); references into the
		/// cloned tree point at the clones. The clone is active.</summary>
		public static Object Instantiate(Object original)
		{
			var map = new Dictionary<Object, Object>();
			GameObject clone = Clone((GameObject)original, null, map);
			foreach (Object copy in map.Values)
				if (copy is Component)
					for (System.Type type = copy.GetType(); type != typeof(Component); type = type.BaseType)
						foreach (FieldInfo field in type.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
							field.SetValue(copy, Remap(field.GetValue(copy), map));
			// The clone is made active even when the original is inactive; Unity's Instantiate
			// keeps the original's active state, so an inactive prefab would give an inactive
			// copy.
			clone.SetActive(true);
			return clone;
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			Object copy;
			if (value is Object && map.TryGetValue((Object)value, out copy))
				return copy;
			Object[] list = value as Object[];
			if (list == null)
				return value;
			list = (Object[])list.Clone();
			for (int i = 0; i < list.Length; i++)
				list[i] = (Object)Remap(list[i], map);
			return list;
		}

		static GameObject Clone(GameObject original, Transform parent, Dictionary<Object, Object> map)
		{
			// The clone keeps the original's name, whereas Unity adds "(Clone)" to it.
			var clone = new GameObject(original.name);
			clone.mActive = parent != null && original.mActive;
			clone.transform.parent = parent;
			clone.transform.localScale = original.transform.localScale;
			map[original] = clone;
			map[original.transform] = clone.transform;
			foreach (Component component in original.mComponents)
				if (!(component is Transform))
				{
					var copy = (Component)component.MemberwiseClone();
					copy.mAwake = copy.mStarted = false;
					map[component] = clone.Attach(copy);
				}
			foreach (Transform child in original.transform.mChildren)
				Clone(child.gameObject, clone.transform, map);
			return clone;
		}

		/// <summary>Destroys a GameObject with its children.</summary>
		public static void Destroy(Object obj)
		{
			// Destruction happens at once here, while Unity's Destroy waits until the end of the
			// current frame; only GameObjects are accepted, while Unity also destroys components.
			var gameObject = (GameObject)obj;
			gameObject.transform.parent = null;
			Engine.mObjects.Remove(gameObject);
			gameObject.mDestroyed = true;
			foreach (Component component in gameObject.mComponents)
				component.mDestroyed = true;
			foreach (Transform child in gameObject.transform.mChildren.ToArray())
				Destroy(child.gameObject);
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			var found = new List<T>();
			foreach (GameObject gameObject in Engine.mObjects)
				if (gameObject.activeInHierarchy)
					foreach (Component component in gameObject.mComponents)
						if (component is T)
							found.Add(component as T);
			return found.ToArray();
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> mComponents = new List<Component>();
		internal bool mActive = true;

		public GameObject(string name)
		{
			this.name = name;
			Engine.mObjects.Add(this);
			AddComponent<Transform>();
		}

		public Transform transform { get { return (Transform)mComponents[0]; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public bool activeSelf { get { return mActive; } }
		public bool activeInHierarchy { get { return mActive && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public T AddComponent<T>() where T : Component, new() { return (T)Attach(new T()); }

		internal Component Attach(Component component)
		{
			component.gameObject = this;
			mComponents.Add(component);
			if (activeInHierarchy)
				Engine.Awake(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component component in mComponents)
				if (component is T)
					return (T)component;
			return null;
		}

		public void SetActive(bool value)
		{
			mActive = value;
			if (activeInHierarchy)
				Engine.AwakeTree(this);
		}

		/// <summary>The first active object of that name.</summary>
		public static GameObject Find(string name)
		{
			foreach (GameObject gameObject in Engine.mObjects)
				if (gameObject.name == name && gameObject.activeInHierarchy)
					return gameObject;
			return null;
		}

		/// <summary>Calls the method of that name on each script of this object.</summary>
		public void SendMessage(string methodName)
		{
			// A method that no script has is skipped silently; Unity's SendMessage logs an error
			// in that case, since by default it requires a receiver.
			foreach (Component component in mComponents.ToArray())
				if (component is MonoBehaviour)
					Engine.Call((MonoBehaviour)component, methodName);
		}
	}
}

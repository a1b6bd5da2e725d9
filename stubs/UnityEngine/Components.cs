// Stand-in for the Unity engine: the components, with only the members the game's scripts and the example use.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Component : Object
	{
		internal bool mAwake, mStarted;
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public GUITexture guiTexture { get { return gameObject.guiTexture; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component { }

	public class MonoBehaviour : Behaviour
	{
		public void StartCoroutine(string methodName)
		{
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			StartCoroutine((IEnumerator)method.Invoke(this, null));
		}

		/// <summary>
		/// Returns nothing here; Unity's StartCoroutine returns a Coroutine.
		/// </summary>
		public void StartCoroutine(IEnumerator routine) { Engine.Run(this, routine); }
	}

	public class WaitForSeconds
	{
		internal float mSeconds;
		public WaitForSeconds(float seconds) { mSeconds = seconds; }
	}

	public class Transform : Component
	{
		internal List<Transform> mChildren = new List<Transform>();
		Transform mParent;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Transform parent
		{
			get { return mParent; }
			set
			{
				if ((object)mParent != null)
					mParent.mChildren.Remove(this);
				mParent = value;
				if ((object)value != null)
					value.mChildren.Add(this);
			}
		}
		public int childCount { get { return mChildren.Count; } }
		public Transform GetChild(int index) { return mChildren[index]; }
	}

	public class GUIText : Behaviour { public string text = ""; }

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Rect pixelInset;
	}

	public class AudioSource : Behaviour { public float volume = 1; }

	public static class AudioListener { public static float volume = 1; }

	public class Texture : Object { }

	/// <summary>
	/// Width and height are ignored: unlike Unity's Texture2D, this one keeps no size and no
	/// pixels.
	/// </summary>
	public class Texture2D : Texture
	{
		/// <summary>A blank texture: the stand-in draws nothing.</summary>
		public Texture2D(int width, int height) { }
	}
}

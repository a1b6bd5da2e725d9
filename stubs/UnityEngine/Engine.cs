// Stand-in for the Unity engine: the host's own part, which the real engine does in native code. It calls the
// scripts' magic methods, runs frames and coroutines, loads levels and takes key presses. No rendering, physics or sound.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
			public float wakeAt;
			public int frame;
		}

		internal static List<GameObject> mObjects = new List<GameObject>();
		internal static int mNextLevel = -1;
		static List<Routine> mRoutines = new List<Routine>();
		static HashSet<KeyCode> mKeysUp = new HashSet<KeyCode>();
		static int mFrame;

		/// <summary>What builds each level's objects, by level number: the scenes.</summary>
		public static Dictionary<int, System.Action> _levels = new Dictionary<int, System.Action>();
		/// <summary>Set by Application.Quit().</summary>
		public static bool HasQuit;

		/// <summary>Destroys every object of the old level and builds the new one.</summary>
		public static void LoadLevel(int level)
		{
			foreach (GameObject gameObject in mObjects.ToArray())
				if (gameObject.transform.parent == null)
					Object.Destroy(gameObject);
			mNextLevel = -1;
			Application.loadedLevel = level;
			_levels[level]();
		}

		/// <summary>Input.GetKeyUp answers true for the key during the next frame.</summary>
		public static void KeyUp(KeyCode key) { mKeysUp.Add(key); }

		/// <summary>One frame: Start where due, Update, then the coroutines whose wait is over.</summary>
		public static void Step(float seconds)
		{
			mFrame++;
			Time.deltaTime = seconds;
			Time.time += seconds;
			Input.mUp = mKeysUp;
			mKeysUp = new HashSet<KeyCode>();
			foreach (MonoBehaviour script in Object.FindObjectsOfType<MonoBehaviour>())
				if (Live(script) && !script.mStarted)
				{
					script.mStarted = true;
					Call(script, "Start");
				}
			foreach (MonoBehaviour script in Object.FindObjectsOfType<MonoBehaviour>())
				if (Live(script) && script.mStarted)
					Call(script, "Update");
			foreach (Routine routine in mRoutines.ToArray())
				if (routine.frame < mFrame && Time.time >= routine.wakeAt)
				{
					mRoutines.Remove(routine);
					Resume(routine);
				}
			Input.mUp.Clear();
			if (mNextLevel >= 0)
				LoadLevel(mNextLevel);
		}

		static bool Live(MonoBehaviour script) { return script != null && script.mAwake && script.gameObject.activeInHierarchy; }

		internal static void Run(MonoBehaviour owner, IEnumerator steps) { Resume(new Routine { owner = owner, steps = steps }); }

		static void Resume(Routine routine)
		{
			if (routine.owner == null)
				return;
			try
			{
				if (!routine.steps.MoveNext())
					return;
			}
			catch (System.Exception e)
			{
				Debug.Log(e);
				return;
			}
			var wait = routine.steps.Current as WaitForSeconds;
			routine.wakeAt = Time.time + (wait == null ? 0 : wait.mSeconds);
			routine.frame = mFrame;
			mRoutines.Add(routine);
		}

		internal static void Awake(Component component)
		{
			if (!(component is MonoBehaviour) || component.mAwake)
				return;
			component.mAwake = true;
			Call((MonoBehaviour)component, "Awake");
		}

		internal static void AwakeTree(GameObject gameObject)
		{
			foreach (Component component in gameObject.mComponents.ToArray())
				Awake(component);
			foreach (Transform child in gameObject.transform.mChildren.ToArray())
				if (child.gameObject.activeSelf)
					AwakeTree(child.gameObject);
		}

		/// <summary>Calls the most derived method of that name, private ones included; an exception is logged, as Unity does.</summary>
		internal static void Call(MonoBehaviour script, string method)
		{
			for (System.Type type = script.GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
			{
				MethodInfo found = type.GetMethod(method, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, System.Type.EmptyTypes, null);
				if (found == null)
					continue;
				try
				{
					found.Invoke(script, null);
				}
				catch (TargetInvocationException e)
				{
					Debug.Log(e.InnerException);
				}
				return;
			}
		}
	}
}

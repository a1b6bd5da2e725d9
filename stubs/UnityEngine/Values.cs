// Stand-in for the Unity engine: its value types and static services, with only the members the game's scripts and the example use.
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static float Distance(Vector3 a, Vector3 b)
		{
			float dx = a.x - b.x, dy = a.y - b.y, dz = a.z - b.z;
			return (float)System.Math.Sqrt(dx * dx + dy * dy + dz * dz);
		}

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			float distance = Distance(current, target);
			if (distance <= maxDistanceDelta)
				return target;
			float f = maxDistanceDelta / distance;
			return new Vector3(current.x + (target.x - current.x) * f, current.y + (target.y - current.y) * f, current.z + (target.z - current.z) * f);
		}
	}

	public struct Rect { public float width; }

	public enum KeyCode { Escape = 27 }

	/// <summary>Kept in memory for the run.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, int> mInts = new Dictionary<string, int>();
		public static int GetInt(string key) { int value; mInts.TryGetValue(key, out value); return value; }
		public static void SetInt(string key, int value) { mInts[key] = value; }
		public static void DeleteAll() { mInts.Clear(); }
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}

	public static class Input
	{
		internal static HashSet<KeyCode> mUp = new HashSet<KeyCode>();
		public static bool GetKeyUp(KeyCode key) { return mUp.Contains(key); }
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		/// <summary>Takes effect at the end of the frame.</summary>
		public static void LoadLevel(int index) { Engine.mNextLevel = index; }
		/// <summary>
		/// Only sets HasQuit; Unity's Quit ends the running player.
		/// </summary>
		public static void Quit() { Engine.HasQuit = true; }
	}

	public static class Debug
	{
		public static void Log(object message) { System.Console.WriteLine(message); }
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		UnityAction mCalls;
		public void AddListener(UnityAction call) { mCalls += call; }
		public void Invoke() { if (mCalls != null) mCalls(); }
	}
}

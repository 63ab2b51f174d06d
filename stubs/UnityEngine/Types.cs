// Stand-in for the Unity 4 engine, not Unity itself: its values, sound, animation, bodies, time,
// random numbers, log and PlayerPrefs, with only what the game's scripts, the example and the tests
// call. The art is missing: clips are blank placeholders that have only a length.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

		public static float Distance(Vector3 a, Vector3 b)
		{
			Vector3 d = a - b;
			return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
		}

		public static Vector3 Normalize(Vector3 value)
		{
			float length = Distance(value, new Vector3());
			return length > 0 ? value * (1 / length) : new Vector3();
		}
	}

	public struct Quaternion
	{
		public static Quaternion identity { get { return new Quaternion(); } }
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public enum AudioRolloffMode { Logarithmic, Linear }

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	public static class Mathf
	{
		public static float Abs(float f) { return Math.Abs(f); }
	}

	public static class Time
	{
		public static float time { get; internal set; }
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		// min <= r < max
		public static float Range(float min, float max)
		{
			return min + (float)random.NextDouble() * (max - min);
		}

		// min <= r < max, or min where max <= min
		public static int Range(int min, int max)
		{
			return max <= min ? min : random.Next(min, max);
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	// Kept in memory only.
	public static class PlayerPrefs
	{
		internal static Dictionary<string, int> values = new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue = 0)
		{
			int value;
			return values.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value) { values[key] = value; }
	}

	public class AudioClip : Object
	{
		public float length;
	}

	public class AnimationClip : Object
	{
		public float length;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public bool playOnAwake = true;
		public float volume = 1;
		public AudioRolloffMode rolloffMode;
		float startTime = float.NaN;

		/// <summary>
		/// Only records the start time and makes no sound, unlike Unity; isPlaying then holds for
		/// the clip's length.
		/// </summary>
		public void Play() { startTime = Time.time; }

		// Seconds since Play.
		public float time { get { return Time.time - startTime; } }

		public bool isPlaying { get { return clip != null && time < clip.length; } }
	}

	public class AnimationState
	{
		public AnimationClip clip;
		public float speed = 1;
	}

	public class Animation : Behaviour
	{
		public AnimationClip clip;
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		string playing;
		float end;

		public void AddClip(AnimationClip clip, string newName)
		{
			states[newName] = new AnimationState { clip = clip };
		}

		public AnimationState this[string name]
		{
			get
			{
				AnimationState state;
				states.TryGetValue(name, out state);
				return state;
			}
		}

		// A state plays clip.length / speed seconds; playing one stops the others.
		public bool Play(string animation)
		{
			AnimationState state = this[animation];
			if (state == null)
			{
				Debug.LogWarning("The animation state " + animation + " could not be played because it couldn't be found!");
				return false;
			}
			playing = animation;
			end = Time.time + state.clip.length / state.speed;
			return true;
		}

		/// <summary>
		/// Switches at once with no blend, unlike Unity, which fades over 0.3 s by default.
		/// </summary>
		public void CrossFade(string animation) { Play(animation); }

		public bool isPlaying { get { return playing != null && Time.time < end; } }

		public bool IsPlaying(string name) { return isPlaying && playing == name; }

		public void Stop() { playing = null; }
	}

	public class Rigidbody : Component
	{
		public float mass = 1;
		public Vector3 velocity;

		/// <summary>
		/// Changes velocity at once by force / mass, as Unity's impulse mode would, not over a
		/// physics step as its default force mode does.
		/// </summary>
		public void AddForce(Vector3 force) { velocity = velocity + force * (1 / mass); }
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
	}
}

// Stand-in for the Unity engine's sound, animation and value types (Unity can't run here):
// each change that a player would see or hear prints one line.
using System.Collections.Generic;

namespace UnityEngine {

	public class Animator : Behaviour {
		private Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void SetBool(string key, bool value) {
			bools[key] = value;
			Debug.Log(name + " " + key + " " + value);
		}

		public bool GetBool(string key) { return bools.TryGetValue(key, out bool value) && value; }

		public void SetTrigger(string key) { Debug.Log(name + " trigger " + key); }
	}

	public class Animation : Behaviour {
		/// <summary>
		/// Returns nothing here, whereas Unity's Animation.Play returns whether the clip started.
		/// </summary>
		public void Play(string clip) { Debug.Log(name + " play " + clip); }
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float volume = 1, pitch = 1;
		private bool paused;
		public bool isPlaying { get; private set; }

		public void Play() {
			isPlaying = true;
			paused = false;
			Debug.Log(name + " play " + clip + " at pitch " + pitch);
		}

		// The stand-in has no clock: the delay passes at once.
		public void PlayDelayed(float delay) { Play(); }

		public void Stop() {
			isPlaying = paused = false;
			Debug.Log(name + " stop");
		}

		public void Pause() {
			paused |= isPlaying;
			isPlaying = false;
			Debug.Log(name + " pause");
		}

		public void UnPause() {
			isPlaying = paused;
			paused = false;
			Debug.Log(name + " unpause");
		}
	}

	/// <summary>
	/// This is a settable field here, which the scene builder fills in; in Unity, Sprite.bounds is
	/// a read-only property.
	/// </summary>
	public class Sprite : Object {
		public Bounds bounds;
	}

	public struct Bounds {
		public Vector3 center;
		public Vector3 extents;
	}

	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	}

	public struct Color {
		public float r, g, b, a;
		public Color(float r, float g, float b) { this.r = r; this.g = g; this.b = b; a = 1; }
	}
}

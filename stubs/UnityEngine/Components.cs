// Stand-in for the game engine (this machine has none): the components the game's scripts call.
// Nothing is drawn or played: textures and clips are named blank placeholders, a sound prints
// "sound: CLIP" and what a renderer or text would show is read by Application.Look.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Texture : Object { }

	public class AudioClip : Object { }

	public class Material {
		public Texture mainTexture;
		public Vector2 mainTextureOffset;
	}

	public class Renderer : Component {
		public bool enabled = true;
		public Material material = new Material();

		internal override string Shows() { return enabled && material.mainTexture != null ? material.mainTexture.name : null; }
	}

	public class TextMesh : Component {
		public string text;

		internal override string Shows() { return text; }
	}

	public class Light : Component {
		public float intensity = 1;
		public bool enabled = true;
	}

	// Alive for `duration` seconds from its first check.
	public class ParticleSystem : Component {
		public float duration;
		float? born;

		public bool IsAlive(bool withChildren) {
			if (born == null) born = Time.clock;
			return Time.clock - born < duration;
		}
	}

	public class AnimationState {
		public float length;
	}

	// Clips by name with a length; the first clip added is the one Play() plays.
	public class Animation : Component {
		internal Dictionary<string, AnimationState> clips = new Dictionary<string, AnimationState>();
		string playing;
		float since;

		public AnimationState this[string name] { get { return clips[name]; } }
		public bool isPlaying { get { return playing != null && Time.clock - since < clips[playing].length; } }
		public void Play() { Play(clips.Keys.First()); }
		public void Play(string animation) { playing = animation; since = Time.clock; }
		public void Stop() { playing = null; }

		internal override string Shows() { return isPlaying ? "playing " + playing : null; }
	}

	// The sound device's stand-in prints what would be heard.
	public class AudioSource : Component {
		public AudioClip clip;

		public void PlayOneShot(AudioClip clip) { Console.WriteLine("sound: " + clip.name); }
		public void Play() { Console.WriteLine("sound: " + clip.name); }
		public void Stop() { Console.WriteLine("sound: stop"); }
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class RequireComponent : Attribute {
		public RequireComponent(Type requiredComponent) { }
	}
}

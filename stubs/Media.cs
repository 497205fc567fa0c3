/*
 * Stand-in for what the game engine shows and plays, kept as plain records: Renderer, Material,
 * Texture, TextAsset, AudioClip, AudioSource (playing a clip prints its name), AudioListener,
 * Animation with its states per clip name, and ParticleSystem.
 */
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
	public class Texture : Object { }

	public class TextAsset : Object
	{
		public string text = string.Empty;

		public TextAsset() { }
		public TextAsset(string text) { this.text = text; }
	}

	public class Material : Object
	{
		Dictionary<string, Color> colors = new Dictionary<string, Color>();
		Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
		Dictionary<string, Vector2> scales = new Dictionary<string, Vector2>();

		public Material(string name) { this.name = name; }

		public Material(Material source)
		{
			name = source.name;
			colors = new Dictionary<string, Color>(source.colors);
			offsets = new Dictionary<string, Vector2>(source.offsets);
			scales = new Dictionary<string, Vector2>(source.scales);
		}

		public void SetColor(string propertyName, Color color) { colors[propertyName] = color; }
		public void SetTextureOffset(string propertyName, Vector2 offset) { offsets[propertyName] = offset; }
		public void SetTextureScale(string propertyName, Vector2 scale) { scales[propertyName] = scale; }

		//Its name, then the colours and the texture offsets and scales set on it.
		public string Describe()
		{
			string text = name;
			foreach (KeyValuePair<string, Color> c in colors) {
				text += " " + c.Key + " " + c.Value;
			}
			foreach (KeyValuePair<string, Vector2> o in offsets) {
				text += " " + o.Key + " offset " + Pair(o.Value);
			}
			foreach (KeyValuePair<string, Vector2> s in scales) {
				text += " " + s.Key + " scale " + Pair(s.Value);
			}
			return text;
		}

		static string Pair(Vector2 v)
		{
			return string.Format(CultureInfo.InvariantCulture, "({0:0.###}, {1:0.###})", v.x, v.y);
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material;

		internal override void Reset()
		{
			if (material != null) {
				material = new Material(material);
			}
		}

		//Whether the object projects inside the screen in front of an active camera.
		public bool isVisible
		{
			get {
				foreach (Camera c in Camera.Live) {
					if (c.Sees(transform.position)) {
						return true;
					}
				}
				return false;
			}
		}
	}

	public class AudioClip : Object
	{
		//Placeholder clips last a second, as the animation clips do.
		internal float length = 1;

		public AudioClip(string name) { this.name = name; }
	}

	public static class AudioListener
	{
		public static float volume = 1;
		public static bool pause;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1;
		AudioClip playing;
		float playEnd;

		//From Play of a clip until its length has passed (a looping source keeps on) or Stop.
		public bool isPlaying
		{
			get { return playing != null && (loop || Time.time < playEnd); }
		}

		public void Play()
		{
			playing = clip;
			playEnd = Time.time + (clip != null ? clip.length : 0);
			Heard(clip);
		}

		public void Stop()
		{
			playing = null;
		}

		public void PlayOneShot(AudioClip oneShot)
		{
			Heard(oneShot);
		}

		static void Heard(AudioClip sound)
		{
			if (sound != null && !AudioListener.pause && AudioListener.volume > 0) {
				Engine.Log("[sound] " + sound.name);
			}
		}
	}

	public enum WrapMode { Default, Once, Loop }

	public class AnimationState
	{
		public float speed = 1;
		public float time;
		public float length = 1;
		public WrapMode wrapMode;
		public bool enabled;

		internal AnimationState Copy() { return (AnimationState)MemberwiseClone(); }
	}

	public class Animation : Behaviour
	{
		public Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public string playing;

		internal override void Reset()
		{
			Dictionary<string, AnimationState> copies = new Dictionary<string, AnimationState>();
			foreach (KeyValuePair<string, AnimationState> s in states) {
				copies[s.Key] = s.Value.Copy();
			}
			states = copies;
		}

		public AnimationState this[string name]
		{
			get {
				AnimationState state;
				if (!states.TryGetValue(name, out state)) {
					state = states[name] = new AnimationState();
				}
				return state;
			}
		}

		public bool Play(string animation)
		{
			this[animation].enabled = true;
			playing = animation;
			return true;
		}

		public void Stop()
		{
			playing = null;
		}

		public void Rewind()
		{
			foreach (AnimationState s in states.Values) {
				s.time = 0;
			}
		}
	}

	//Particles are not drawn here: playing and stopping them has no effect.
	public class ParticleSystem : Component
	{
		public void Play() { }
		public void Stop() { }
	}
}

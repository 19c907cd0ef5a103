// Stand-in for the Unity engine: assets (text, font, sprite, clip, material) and the components that show or play them.
using System.Collections.Generic;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		public TextAsset(string text) { this.text = text; }
		public string text { get; }
	}

	public class Font : Object { }
	public class Sprite : Object { }
	public class AudioClip : Object { }

	public class Material : Object
	{
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		public Material() { }
		public Material(Material source) { name = source.name; floats = new Dictionary<string, float>(source.floats); }
		public void SetFloat(string name, float value) { floats[name] = value; }
		public float GetFloat(string name) { return floats.TryGetValue(name, out float v) ? v : 0f; }
	}

	public class Renderer : Component
	{
		Material shared;
		bool own;
		// Reading material gives this renderer its own copy, as in Unity.
		public Material material
		{
			get
			{
				if (!own) { shared = shared is null ? new Material() : new Material(shared); own = true; }
				return shared;
			}
			set { shared = value; own = true; }
		}
		internal override Component Copy() { var r = (Renderer)base.Copy(); r.own = false; return r; }
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool mute;
		/// <summary>
		/// Stays true once Play is called, because nothing in this stub ever ends playback; in
		/// Unity it turns false when the clip finishes or playback stops.
		/// </summary>
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; Heard(clip); }
		public void PlayOneShot(AudioClip clip) { Heard(clip); }
		void Heard(AudioClip c) { if (!mute && c) Host.Sounds.Add(c.name); }
		internal override Component Copy() { var a = (AudioSource)base.Copy(); a.isPlaying = false; return a; }
	}

	public class Animator : Behaviour
	{
		Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public void SetBool(string name, bool value) { bools[name] = value; }
		internal override Component Copy() { var a = (Animator)base.Copy(); a.bools = new Dictionary<string, bool>(); return a; }
	}
}

// Stand-in for the Unity engine, which can't run here: sprites, renderers, the animator, audio and
// canvases. Nothing is drawn or heard; each keeps the state that the scripts set and read.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Sprite : Object
	{
		public Rect rect { get; private set; }

		/// <summary>The host's way to make a named sprite of a size, in place of an imported texture.</summary>
		public static Sprite Create(string name, float width, float height)
		{
			return new Sprite { name = name, rect = new Rect(0f, 0f, width, height) };
		}
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
	}

	public class Animator : Behaviour
	{
		private readonly HashSet<string> Triggers = new HashSet<string>();

		public void SetTrigger(string name) { Triggers.Add(name); }
		public void ResetTrigger(string name) { Triggers.Remove(name); }

		/// <summary>Whether the trigger of that name is set, as Unity's GetBool tells of a trigger.</summary>
		public bool GetBool(string name) { return Triggers.Contains(name); }
	}

	public class AudioClip : Object
	{
		public float length { get; private set; }

		internal AudioClip(string name, float length)
		{
			this.name = name;
			this.length = length;
		}

		/// <summary>The stand-in keeps no sample data, only the header's length, so there is nothing to free.</summary>
		public bool UnloadAudioData() { return true; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		private float StartTime = float.NegativeInfinity;

		public void Play() { if (clip) StartTime = Time.time; }

		/// <summary>True from Play until the clip's length has passed in frames.</summary>
		public bool isPlaying { get { return clip && Time.time - StartTime < clip.length; } }
	}

	public class Canvas : Behaviour
	{
		public bool overrideSorting;
		public string sortingLayerName = "Default";
		public int sortingOrder;

		/// <summary>Nothing is laid out or drawn here, so there is nothing to bring up to date.</summary>
		public static void ForceUpdateCanvases() { }
	}

	public class CanvasGroup : Behaviour
	{
		public float alpha = 1f;
	}
}

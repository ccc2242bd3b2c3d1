// Stand-in for the Unity engine's built-in components and assets: colliders, audio, animation, text, GUI and UI.
using System;

namespace UnityEngine
{
	public class Collider : Behaviour
	{
		public bool isTrigger;
	}

	// A box around the object's position, size wide; no rotation.
	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3(1, 1, 1);

		internal bool Overlaps(BoxCollider other)
		{
			Vector3 d = transform.position - other.transform.position;
			return Math.Abs(d.x) * 2 < size.x + other.size.x && Math.Abs(d.y) * 2 < size.y + other.size.y
				&& Math.Abs(d.z) * 2 < size.z + other.size.z;
		}
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	// A blank placeholder sound.
	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying;
		public int oneShots;

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }

		public void PlayOneShot(AudioClip clip)
		{
			if (!enabled) return;
			oneShots++;
		}
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	// A blank placeholder clip of the given length in seconds.
	public class AnimationClip : Object
	{
		public float length = 1;
	}

	public enum PlayMode { StopSameLayer, StopAll }

	// Remembers the clip it plays.
	public class Animation : Behaviour
	{
		public string playing;

		public void Play(string animation) { playing = animation; }
		public void Play(string animation, PlayMode mode) { playing = animation; }
		public void CrossFade(string animation, float fadeLength, PlayMode mode) { playing = animation; }
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class GUISkin : Object
	{
	}

	public static class GUI
	{
		public static GUISkin skin;
	}

	public class Texture2D : Object
	{
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName)
		{
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		public float fillAmount = 1;
	}
}

namespace UnityEngine.EventSystems
{
	public interface IEventSystemHandler
	{
	}

	public class PointerEventData
	{
	}
}

namespace UnityEngine.Events
{
}

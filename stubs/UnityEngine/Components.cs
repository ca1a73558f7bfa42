// Stand-in for the Unity engine: the assets and built-in components that the game's scripts use.
using System;
using System.Linq;

namespace UnityEngine
{
	public class Sprite : Object { }

	public class TextAsset : Object
	{
		public string text;
	}

	public class AudioClip : Object
	{
		public float length;
	}

	// Playing from Play until the clip's length has passed, unless it loops. A clip that starts on
	// a source that is not muted prints "play <clip name>".
	public class AudioSource : Behaviour
	{
		AudioClip _clip;
		bool playing;
		double start, pausedAt = -1;

		public bool loop, mute;

		public AudioClip clip
		{
			get { return _clip; }
			set { _clip = value; pausedAt = -1; }
		}

		public bool isPlaying { get { return playing && (loop || Engine.realTime - start < _clip.length); } }

		// After Pause, Play resumes where the clip stood.
		public void Play()
		{
			if (_clip == null)
				return;
			if (pausedAt < 0)
			{
				start = Engine.realTime;
				Say(_clip);
			}
			else
				start += Engine.realTime - pausedAt;
			pausedAt = -1;
			playing = true;
		}

		public void Stop()
		{
			playing = false;
			pausedAt = -1;
		}

		public void Pause()
		{
			if (playing)
				pausedAt = Engine.realTime;
			playing = false;
		}

		public void PlayOneShot(AudioClip clip) { Say(clip); }

		void Say(AudioClip clip)
		{
			if (clip != null && !mute)
				Console.WriteLine("play " + clip.name);
		}
	}

	public class Renderer : Component
	{
		public int sortingOrder;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public class Animator : Behaviour { }

	// Plays when its object becomes active and is alive for the duration that the host gives.
	public class ParticleSystem : Component
	{
		double start;

		public float duration = 1;
		public bool enableEmission = true;

		internal override void Enabled() { start = Engine.time; }

		public void Play(bool withChildren)
		{
			foreach (var p in Systems(withChildren))
				p.start = Engine.time;
		}

		public bool IsAlive(bool withChildren)
		{
			return Systems(withChildren).Any(p => Engine.time - p.start < p.duration);
		}

		ParticleSystem[] Systems(bool withChildren)
		{
			return withChildren ? GetComponentsInChildren<ParticleSystem>() : new[] { this };
		}
	}
}

// Stand-in for Unity's audio (AudioSource, AudioClip, AudioListener, UnityEngine.Audio.AudioMixer): sounds keep their state and play silently.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public int samples { get; private set; }
		public int channels { get; private set; }
		public int frequency { get; private set; }
		public float length { get { return frequency > 0 ? (float)samples / frequency : 0f; } }
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			return new AudioClip { name = name, samples = lengthSamples, channels = channels, frequency = frequency };
		}
	}

	public class AudioListener : Behaviour
	{
		public static float volume = 1f;
	}

	// Audio runs on real (unscaled) time, as Unity's does: Time.timeScale does not hold sounds back.
	public class AudioSource : Behaviour
	{
		static readonly List<AudioSource> all = new List<AudioSource>();
		static AudioSource()
		{
			Engine.updateHooks.Add(Tick);
			Engine.resetHooks.Add(all.Clear);
		}
		public AudioSource() { all.Add(this); }

		public AudioClip clip;
		public float volume = 1f, pitch = 1f;
		public bool loop, playOnAwake = true;
		// how many times Play or PlayOneShot was called on this source while it was active (host evidence)
		[NonSerialized] public int playCount;
		[NonSerialized] public readonly List<float> playPitches = new List<float>(); // the pitch at each of those plays (host evidence)
		[NonSerialized] bool playing, wasLive;
		[NonSerialized] float position;
		[NonSerialized] List<float> oneShots = new List<float>(); // seconds left of each one-shot

		public bool isPlaying { get { return playing || oneShots.Count > 0; } }

		bool CanPlay()
		{
			if (isActiveAndEnabled) return true;
			Debug.LogWarning("Can not play a disabled audio source");
			return false;
		}
		public void Play()
		{
			if (!CanPlay()) return;
			playCount++;
			playPitches.Add(pitch);
			position = 0f;
			playing = clip != null;
		}
		public void Stop() { playing = false; position = 0f; oneShots.Clear(); }
		public void PlayOneShot(AudioClip c, float volumeScale = 1f)
		{
			if (c == null) { Debug.LogError("PlayOneShot was called with a null AudioClip."); return; }
			if (!CanPlay()) return;
			playCount++;
			playPitches.Add(pitch);
			oneShots.Add(c.length);
		}

		static void Tick()
		{
			all.RemoveAll(a => a.destroyed || a.go == null || a.go.destroyed);
			foreach (var a in all.ToArray()) a.Advance(Time.unscaledDeltaTime);
		}

		void Advance(float dt)
		{
			bool live = isActiveAndEnabled;
			if (live && !wasLive && playOnAwake && clip != null && !playing) Play();
			if (!live && wasLive) Stop();
			wasLive = live;
			if (!live) return;
			float step = dt * Math.Abs(pitch);
			if (playing && clip == null) playing = false;
			if (playing)
			{
				position += step;
				if (position >= clip.length)
				{
					if (loop && clip.length > 0) position %= clip.length;
					else { playing = false; position = 0f; }
				}
			}
			for (int i = oneShots.Count - 1; i >= 0; i--)
				if ((oneShots[i] -= step) <= 0f) oneShots.RemoveAt(i);
		}
	}
}

namespace UnityEngine.Audio
{
	public class AudioMixer : Object
	{
		readonly Dictionary<string, float> exposed = new Dictionary<string, float>();
		// host: a mixer with its exposed parameters (each starting at 0 dB)
		public AudioMixer(string name, params string[] exposedParameters)
		{
			this.name = name;
			foreach (var p in exposedParameters) exposed[p] = 0f;
		}
		public bool SetFloat(string name, float value)
		{
			if (!exposed.ContainsKey(name)) return false;
			exposed[name] = value;
			return true;
		}
		public bool GetFloat(string name, out float value) { return exposed.TryGetValue(name, out value); }
	}
}

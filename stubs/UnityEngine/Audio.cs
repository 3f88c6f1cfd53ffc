// Stand-in for the engine's audio: a mono 44100 Hz device with a 512-sample DSP buffer. Each frame it pulls
// the samples that frame's time covers through OnAudioFilterRead of the enabled scripts on objects whose
// AudioSource plays, and, when the host names a file, writes what it plays to a WAV file.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {
	public sealed class AudioClip : Object {}

	public sealed class AudioSource : Behaviour {
		[SerializeField] AudioClip m_Clip;
		[SerializeField] bool m_Mute, m_PlayOnAwake = true;
		[SerializeField] float m_Volume = 1;
		bool playing, awakePlayed;
		public AudioClip clip { get { return m_Clip; } set { m_Clip = value; } }
		public bool mute { get { return m_Mute; } set { m_Mute = value; } }
		public bool playOnAwake { get { return m_PlayOnAwake; } set { m_PlayOnAwake = value; } }
		public float volume { get { return m_Volume; } set { m_Volume = value; } }
		/// <summary>
		/// isPlaying stays true until Stop in this stub, while in Unity it turns false once a
		/// non-looping clip has finished.
		/// </summary>
		public bool isPlaying { get { return playing; } }
		/// <summary>
		/// Play only sets a flag in this stub and never reads the clip, unlike Unity, which plays
		/// the clip's samples. Here the only sound comes from OnAudioFilterRead.
		/// </summary>
		public void Play() { playing = true; }
		public void Stop() { playing = false; }
		internal override void OnEngineEnable() {
			if (m_PlayOnAwake && !awakePlayed) { awakePlayed = true; Play(); }
		}
	}

	public enum AudioSpeakerMode { Raw, Mono, Stereo }
	public struct AudioConfiguration {
		public AudioSpeakerMode speakerMode;
		public int dspBufferSize, sampleRate, numRealVoices, numVirtualVoices;
	}
	public static class AudioSettings {
		internal static AudioConfiguration config = new AudioConfiguration { speakerMode = AudioSpeakerMode.Mono, dspBufferSize = 512, sampleRate = 44100, numRealVoices = 32, numVirtualVoices = 512 };
		public delegate void AudioConfigurationChangeHandler(bool deviceWasChanged);
		public static event AudioConfigurationChangeHandler OnAudioConfigurationChanged;
		public static AudioConfiguration GetConfiguration() { return config; }
		/// <summary>Applies the configuration and raises OnAudioConfigurationChanged, as a device does.</summary>
		public static bool Reset(AudioConfiguration configuration) {
			config = configuration;
			if (OnAudioConfigurationChanged != null) OnAudioConfigurationChanged(false);
			return true;
		}
	}

	public static class AudioDevice {
		static double pending;
		static List<short> written;
		static string wavPath;

		/// <summary>Writes what the device plays to this WAV file when the host quits.</summary>
		public static void WriteTo(string path) { wavPath = path; written = new List<short>(); }

		internal static void Pull(float seconds) {
			var cfg = AudioSettings.config;
			int channels = cfg.speakerMode == AudioSpeakerMode.Stereo ? 2 : 1;
			pending += cfg.sampleRate * seconds;
			while (pending >= cfg.dspBufferSize) {
				pending -= cfg.dspBufferSize;
				var mix = new float[cfg.dspBufferSize * channels];
				foreach (var s in EngineHost.scripts.ToArray()) {
					if (!s.enabledState || s.destroyed || EngineHost.FindMethod(s.GetType(), "OnAudioFilterRead", 2) == null) continue;
					var source = s.GetComponent<AudioSource>();
					if (source == null || !source.enabledState || !source.isPlaying) continue;
					var data = new float[mix.Length];
					EngineHost.Send(s, "OnAudioFilterRead", data, channels);
					if (!source.mute) for (int i = 0; i < mix.Length; i++) mix[i] += data[i] * source.volume;
				}
				if (written != null)
					foreach (var f in mix) written.Add((short)(Mathf.Clamp(f, -1, 1) * short.MaxValue));
			}
		}

		internal static void Close() {
			if (written == null) return;
			var cfg = AudioSettings.config;
			int channels = cfg.speakerMode == AudioSpeakerMode.Stereo ? 2 : 1;
			using (var w = new BinaryWriter(File.Create(wavPath))) {
				int bytes = written.Count * 2;
				w.Write("RIFF".ToCharArray()); w.Write(36 + bytes); w.Write("WAVEfmt ".ToCharArray());
				w.Write(16); w.Write((short)1); w.Write((short)channels); w.Write(cfg.sampleRate);
				w.Write(cfg.sampleRate * channels * 2); w.Write((short)(channels * 2)); w.Write((short)16);
				w.Write("data".ToCharArray()); w.Write(bytes);
				foreach (var s in written) w.Write(s);
			}
			written = null;
		}
	}
}

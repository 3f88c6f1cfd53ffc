// Stand-in for CSharpSynth's StreamSynthesizer: a small synthesizer with one voice shape for every
// program (a decaying sine with a short release; the sound bank is not here), mixed into float buffers.
using System;
using System.Collections.Generic;

namespace CSharpSynth.Synthesis
{
	public class StreamSynthesizer
	{
		class Voice
		{
			public int channel, note;
			public double phase, step;
			public float amp, level, fall;
			public bool released;
		}

		const float DecaySeconds = 1.5f, ReleaseSeconds = 0.08f, Silent = 0.001f;

		readonly List<Voice> voices = new List<Voice>();
		readonly int channels, maxPolyphony;
		internal readonly int sampleRate;
		// Set by a MidiSequencer: handles the events due in the next n samples, then advances its clock.
		internal Action<int> sequencer;

		public StreamSynthesizer(int sampleRate, int channels, int bufferSize, int maxPolyphony)
		{
			this.sampleRate = sampleRate;
			this.channels = channels;
			this.maxPolyphony = maxPolyphony;
			BufferSize = bufferSize * channels;
			MasterVolume = 1f;
		}

		public int BufferSize { get; private set; }

		public float MasterVolume { get; set; }

		public void LoadBank(string bankName)
		{
			UnityEngine.Debug.Log("StreamSynthesizer: bank " + bankName + " (one built-in voice for every program)");
		}

		public void NoteOn(int channel, int note, int velocity, int program)
		{
			Voice v = new Voice();
			v.channel = channel;
			v.note = note;
			v.step = 2 * Math.PI * 440.0 * Math.Pow(2, (note - 69) / 12.0) / sampleRate;
			v.amp = Math.Clamp(velocity, 0, 127) / 127f * 0.25f;
			v.level = 1f;
			v.fall = Fall(DecaySeconds);
			lock (voices)
			{
				if (voices.Count >= maxPolyphony)
					voices.RemoveAt(0);
				voices.Add(v);
			}
		}

		public void NoteOff(int channel, int note)
		{
			lock (voices)
			{
				foreach (Voice v in voices)
				{
					if (v.channel == channel && v.note == note && !v.released)
					{
						v.released = true;
						v.fall = Fall(ReleaseSeconds);
					}
				}
			}
		}

		public void Stop()
		{
			lock (voices)
				voices.Clear();
		}

		public void Dispose()
		{
			Stop();
		}

		public void GetNext(float[] buffer)
		{
			int frames = buffer.Length / channels;
			if (sequencer != null)
				sequencer(frames);
			Array.Clear(buffer, 0, buffer.Length);
			lock (voices)
			{
				for (int f = 0; f < frames; f++)
				{
					float mix = 0;
					foreach (Voice v in voices)
					{
						mix += (float)Math.Sin(v.phase) * v.amp * v.level;
						v.phase += v.step;
						v.level *= v.fall;
					}
					mix = Math.Clamp(mix * MasterVolume, -1f, 1f);
					for (int c = 0; c < channels; c++)
						buffer[f * channels + c] = mix;
				}
				voices.RemoveAll(v => v.level < Silent);
			}
		}

		// The per-sample factor that brings a level from 1 down to Silent in the given seconds.
		float Fall(float seconds)
		{
			return (float)Math.Pow(Silent, 1.0 / (seconds * sampleRate));
		}
	}
}

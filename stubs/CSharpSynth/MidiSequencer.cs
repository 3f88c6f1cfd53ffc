// Stand-in for CSharpSynth's MidiSequencer: reads a MIDI file from the game's Resources with NAudio,
// plays its notes through a StreamSynthesizer, and keeps the sample clock the game times notes by.
using System;
using System.Collections.Generic;
using System.IO;
using NMidi = NAudio.Midi;
using CSharpSynth.Midi;
using CSharpSynth.Synthesis;

namespace CSharpSynth.Sequencer
{
	public class MidiSequencer
	{
		public delegate void NoteOnEventHandler(int channel, int note, int velocity);
		public delegate void NoteOffEventHandler(int channel, int note);

		// kind: 0 program change (value = program), 1 note-off, 2 note-on (value = velocity); sorted in that order at one time.
		struct SongEvent
		{
			public int sample, kind, channel, note, value;
		}

		public static uint SONG_BPM;

		public event NoteOnEventHandler NoteOnEvent;
		public event NoteOffEventHandler NoteOffEvent;
		public MidiFile _MidiFile = new MidiFile();

		readonly StreamSynthesizer synth;
		readonly object gate = new object();
		readonly int[] programs = new int[16];
		List<SongEvent> song = new List<SongEvent>();
		// The notes on and not yet off, as (channel, note).
		readonly List<KeyValuePair<int, int>> sounding = new List<KeyValuePair<int, int>>();
		int next;
		bool playing;

		public MidiSequencer(StreamSynthesizer synth)
		{
			this.synth = synth;
			synth.sequencer = Advance;
		}

		public int SampleTime { get; private set; }

		public int EndSampleTime { get; private set; }

		public int getProgramIndex(int channel)
		{
			return programs[channel & 15];
		}

		/// <summary>
		/// This stub ignores the second argument; CSharpSynth's LoadMidi uses it to choose whether
		/// to unload bank instruments the song does not use.
		/// </summary>
		public bool LoadMidi(string path, bool unused)
		{
			UnityEngine.TextAsset asset = UnityEngine.Resources.Load<UnityEngine.TextAsset>(path);
			if (asset == null)
			{
				UnityEngine.Debug.LogError("MidiSequencer: no MIDI file at " + path);
				return false;
			}
			NMidi.MidiFile file = new NMidi.MidiFile(new MemoryStream(asset.bytes), false);
			int ppq = file.DeltaTicksPerQuarterNote;

			// Tempo map: (tick, microseconds per quarter note), from every track.
			List<KeyValuePair<long, int>> tempos = new List<KeyValuePair<long, int>>();
			for (int t = 0; t < file.Tracks; t++)
				foreach (NMidi.MidiEvent e in file.Events[t])
					if (e is NMidi.TempoEvent te)
						tempos.Add(new KeyValuePair<long, int>(e.AbsoluteTime, te.MicrosecondsPerQuarterNote));
			tempos.Sort((a, b) => a.Key.CompareTo(b.Key));
			_MidiFile = new MidiFile();
			if (tempos.Count > 0)
				_MidiFile.BeatsPerMinute = (uint)Math.Round(60000000.0 / tempos[0].Value);
			if (MidiFile.BPM_CONST)
				tempos = new List<KeyValuePair<long, int>> { new KeyValuePair<long, int>(0, (int)(60000000.0 / MidiFile.BPM)) };

			List<SongEvent> events = new List<SongEvent>();
			for (int t = 0; t < file.Tracks; t++)
			{
				foreach (NMidi.MidiEvent e in file.Events[t])
				{
					SongEvent s = new SongEvent();
					s.sample = ToSample(e.AbsoluteTime, tempos, ppq);
					s.channel = e.Channel - 1;
					if (e is NMidi.PatchChangeEvent pc)
					{
						s.kind = 0;
						s.value = pc.Patch;
					}
					else if (e is NMidi.NoteEvent ne && (e.CommandCode == NMidi.MidiCommandCode.NoteOn || e.CommandCode == NMidi.MidiCommandCode.NoteOff))
					{
						s.note = ne.NoteNumber;
						s.value = ne.Velocity;
						s.kind = e.CommandCode == NMidi.MidiCommandCode.NoteOn && ne.Velocity > 0 ? 2 : 1;
					}
					else
						continue;
					events.Add(s);
				}
			}
			events.Sort((a, b) => a.sample != b.sample ? a.sample.CompareTo(b.sample) : a.kind.CompareTo(b.kind));
			lock (gate)
			{
				playing = false;
				song = events;
				next = 0;
				EndSampleTime = events.Count > 0 ? events[events.Count - 1].sample : 0;
			}
			return true;
		}

		int ToSample(long tick, List<KeyValuePair<long, int>> tempos, int ppq)
		{
			double micros = 0;
			long lastTick = 0;
			int tempo = 500000;
			foreach (KeyValuePair<long, int> change in tempos)
			{
				if (change.Key >= tick)
					break;
				micros += (double)(change.Key - lastTick) * tempo / ppq;
				lastTick = change.Key;
				tempo = change.Value;
			}
			micros += (double)(tick - lastTick) * tempo / ppq;
			return (int)Math.Round(micros * synth.sampleRate / 1000000.0);
		}

		public void Play()
		{
			lock (gate)
			{
				Array.Clear(programs, 0, programs.Length);
				next = 0;
				sounding.Clear();
				SampleTime = 0;
				playing = song.Count > 0;
			}
		}

		// Ends each note still on, as a stopping sequencer does, then silences the synth.
		public void Stop()
		{
			lock (gate)
			{
				playing = false;
				foreach (KeyValuePair<int, int> on in sounding)
					NoteOff(on.Key, on.Value);
				sounding.Clear();
			}
			synth.Stop();
		}

		void NoteOff(int channel, int note)
		{
			synth.NoteOff(channel, note);
			if (NoteOffEvent != null)
				NoteOffEvent(channel, note);
		}

		// Called by the synth before it renders the next samples.
		void Advance(int samples)
		{
			lock (gate)
			{
				int end = SampleTime + samples;
				while (playing && next < song.Count && song[next].sample < end)
				{
					SongEvent e = song[next++];
					if (e.kind == 0)
						programs[e.channel] = e.value;
					else if (e.kind == 1)
					{
						sounding.Remove(new KeyValuePair<int, int>(e.channel, e.note));
						NoteOff(e.channel, e.note);
					}
					else
					{
						sounding.Add(new KeyValuePair<int, int>(e.channel, e.note));
						synth.NoteOn(e.channel, e.note, e.value, programs[e.channel]);
						if (NoteOnEvent != null)
							NoteOnEvent(e.channel, e.note, e.value);
					}
				}
				if (next >= song.Count)
					playing = false;
				SampleTime = end;
			}
		}
	}
}

/*
 * Plays the game's notes through a CSharpSynth stream synthesizer rendered in Unity's audio
 * callback, and in record mode captures a MIDI file's notes as chords. Awake starts InitMidi,
 * which after 0.1 s builds the synthesizer, bank and sequencer, opens the debug overlay and fills
 * the MidiSound pool; isReady marks the end of this setup. During play, OnKeyPress queues key
 * indexes under a lock, and OnAudioFilterRead turns each queued index into timed MidiSound objects
 * from songData. It then updates every tracked note against the sequencer's sample time and writes
 * out the synthesized buffer. Sounds move from notePool into the notes dictionary and back when
 * they stop.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CSharpSynth.Sequencer;
using CSharpSynth.Synthesis;
using CSharpSynth.Midi;


[RequireComponent (typeof (AudioSource))]
public class MidiManager : MonoBehaviour
{
    public const int STATE_GAME = 0,
                     STATE_RECORD = 1,
                     STATE_AUTO_PLAY = 2;

    /// <summary>
    /// This static mode is read by InitMidi after its delay and by DebugShow, so it must be set
    /// before the coroutine resumes.
    /// </summary>
    public static int state;

    /// <summary>
    /// Holds one list per key. Each entry is an int array indexed by the SongDataManager.INDEX_
    /// constants.
    /// </summary>
    public static List<List<int[]>> songData;

    public static AudioConfiguration audioConfig;
    /// <summary>
    /// Used as the synthesizer's rate, and by MidiSound to turn sample counts into time.
    /// </summary>
    public static int SAMPLE_RATE = 44100;
    public static int BUFFER_SIZE = 1024;

    static int[] validDSPBufferSizes = new int[]
            {32,
             64,
             128,
             256,
             340,
             480,
             512,
             1024,
             2048,
             4096,
             8192
            };

    static int[] validSampleRates = new int[]
            {
				11025,
				22050,
				44100,
				48000,
				88200,
				96000
            };

    static int[] validNumRealVoices = new int[]
            {
				1,
				2,
				4,
				8,
				16,
				32,
				50,
				64,
				100,
				128,
				256,
				512
            };

    static int[] validNumVirtualVoices = new int[]
            {
				1,
				2,
				4,
				8,
				16,
				32,
				50,
				64,
				100,
				128,
				256,
				512
            };

    static int[] validSpeakerModes = new int[]
            {1, 2, 3, 4, 5, 6};

    /// <summary>
    /// THE MIDI FILE FOR LOADING SONGS.
    /// </summary>
    /// <value>The midi file path.</value>
    public string MidiFilePath
    {
        get
        {
            return game.midiFilePath;
        }
    }

    /// <summary>
    /// THE GENERAL MIDI BANK FILE FOR LOADING PATCHES.
    /// </summary>
    /// <value>The bank file path.</value>
    public string BankFilePath
    {
        get
        {
            return game.bankFilePath;
        }
    }

    public float chordTime;
    public float delayTime;
    public GameObject debugShow;
    public MidiSequencer midiSequencer;
    public StreamSynthesizer midiStreamSynthesizer;

    public static void SetBPM(uint bpm)
    {
        MidiFile.BPM_CONST = true;
        MidiFile.BPM = bpm;
        MidiSequencer.SONG_BPM = bpm;
    }

    public static void SetAudioForPlatform()
    {

        // Get the audio configuration
        audioConfig = AudioSettings.GetConfiguration();

        // Only the buffer size is changed: the DSP buffer is set to the synthesizer's buffer size.
        BUFFER_SIZE = 512;
        // OnAudioFilterRead reads one synthesizer sample per output frame, so the DSP buffer must
        // not hold more frames than the synthesizer buffer.
        audioConfig.dspBufferSize = BUFFER_SIZE;

        // Reset applies the changed configuration; its result is not checked.
        AudioSettings.Reset(audioConfig);
    }

    float gain = 1.0f;
    float[] sampleBuffer;
    public int currentSampleTime;
    int previousSampleTimeSimple, keySampleTime;
    public Dictionary<int, MidiSound> notes;

    List<int> soundsBuffer;
    public List<int> chordIndexes;
    public List<MidiSound> notePool;
    int noteSampleTime = -1;
    public List<List<SoundRecorder>> chords;
    public List<List<SoundRecorder>> tempChords;
    public Game game;
    private MidiSound tempMidi;

    public void Awake()
    {
        Init();
    }

    private void Init()
    {
        if (!game)
            game = GameObject.Find("Game").GetComponent<Game>();

        songData = SongDataManager.GetSong(-1);
        noteSampleTime = -1;
        chordTime = 0;
        delayTime = 0;
        notes = new Dictionary<int, MidiSound>();
        chordIndexes = new List<int>();
        notePool = new List<MidiSound>();

        //start disabled for FX,Pausing if needed
        this.enabled = false;
        // The coroutine is started by its name string, so renaming InitMidi breaks this call
        // without a compile error.
        StartCoroutine("InitMidi");
    }

    public bool isReady;
    public IEnumerator InitMidi()
    {
        isReady = false;

        //save execution to allow midi file to load
        yield return new WaitForSeconds(.1f);

        midiStreamSynthesizer = new StreamSynthesizer(SAMPLE_RATE, 1, BUFFER_SIZE, 40);

        // With reuseNotes false, GetKey mixes the channel into the key, and PlayKeyNotes gives
        // each started note its own entry.
        reuseNotes = false;
        // The sample buffer matches the synthesizer buffer length; OnAudioFilterRead copies each
        // of its mono samples to every output channel.
        sampleBuffer = new float[midiStreamSynthesizer.BufferSize];

        //Load the bank file before all midi operations (Required)
        midiStreamSynthesizer.LoadBank(BankFilePath);

        midiSequencer = new MidiSequencer(midiStreamSynthesizer);

        // Only record mode plays the MIDI file through the sequencer and hooks its note events.
        if (state == STATE_RECORD)
            InitSequencer();

        // The overlay is needed when Game.debug is set and in record mode, which uses its Record
        // Song button. A DebugShow already in the scene is reused; otherwise the prefab field is
        // replaced by a new instance.
        if (Game.debug || state == STATE_RECORD)
        {
            DebugShow shown = (DebugShow)FindObjectOfType(typeof(DebugShow));
            if (!shown)
            {
                debugShow = Instantiate(debugShow);
            }
            else debugShow = shown.gameObject;
            debugShow.GetComponent<DebugShow>().Init(game);
        }

        // Only game mode uses the player's volume option; record and auto play run at full volume.
        if (state == STATE_GAME)
            midiStreamSynthesizer.MasterVolume = OptionScript.GetVolume;
        else midiStreamSynthesizer.MasterVolume = 1.0f;
        AddObjectPool();
        // isReady is set only after the synthesizer, sequencer and pool have all been built.
        isReady = true;

    }

    public void AddObjectPool()
    {
        // Creates 18 sounds ahead of time. PlayKeyNotes allocates more when the pool runs dry,
        // StopNote returns each one, and each run of InitMidi adds another 18.
        for (int i = 0; i < 18; i++)
            notePool.Add(new MidiSound());
    }

    /// <summary>
    /// The handlers are hooked before PlaySong so the first note-on already lands in tempChords.
    /// chords and tempChords exist only after this method runs.
    /// </summary>
    public void InitSequencer()
    {
        midiSequencer.LoadMidi(MidiFilePath, false);
        this.enabled = true;
        chords = new List<List<SoundRecorder>>();
        tempChords = new List<List<SoundRecorder>>();

        midiSequencer.NoteOnEvent += new MidiSequencer.NoteOnEventHandler(MidiNoteOnHandler);
        midiSequencer.NoteOffEvent += new MidiSequencer.NoteOffEventHandler(MidiNoteOffHandler);

        PlaySong();
    }

    /// <summary>
    /// With reuseNotes, there is one entry per pitch. Otherwise the key is note + channel, so note
    /// 60 on channel 1 and note 59 on channel 2 both give 61, and PlayKeyNotes resolves that by
    /// moving to another channel.
    /// </summary>
    public int GetKey(int channel, int note)
    {
        if (reuseNotes)
            return note;
        else return note + channel;
    }

    bool reuseNotes;
    public void PlaySong()
    {
        midiSequencer.Play();
    }

    /// <summary>
    /// Called from game code while OnAudioFilterRead drains the same list on the audio thread,
    /// hence the lock.
    /// </summary>
    public void OnKeyPress(int index)
    {
        lock (chordIndexes)
            chordIndexes.Add(index);
    }

    /// <summary>
    /// If a sound is tracked under this key, currentSampleTime takes its start sample.
    /// </summary>
    public void PlayNote(int channel, int note, int velocity, int instrument)
    {
        midiStreamSynthesizer.NoteOn(channel, note, velocity, instrument);

        MidiSound midiSound;
        int key = GetKey(channel, note);
        if (notes.TryGetValue(key, out midiSound))
        {
            currentSampleTime = midiSound.SampleTime;
        }
    }

    public void PlayNote(MidiSound midiSound)
    {
        midiStreamSynthesizer.NoteOn(midiSound.channel, midiSound.note, midiSound.velocity, midiSound.instrument);
        currentSampleTime = midiSound.SampleTime;
    }

    public void StopNote(int channel, int note)
    {
        midiStreamSynthesizer.NoteOff(channel, note);

        MidiSound m;
        int key = GetKey(channel, note);
        if (notes.TryGetValue(key, out m))
        {
            notePool.Add(m);
            notes.Remove(key);
        }
    }

    /// <summary>
    /// Called by a MidiSound when its duration ends. The sound goes back to the pool for the next
    /// PlayKeyNotes.
    /// </summary>
    public void StopNote(MidiSound midiSound)
    {
        midiStreamSynthesizer.NoteOff(midiSound.channel, midiSound.note);
        notePool.Add(midiSound);
        int key = GetKey(midiSound.channel, midiSound.note);
        notes.Remove(key);
    }

    /// <summary>
    /// Pausing disposes the synthesizer and empties the pool, the notes and the queue through
    /// CleanUp. Resuming only restarts the audio source and re-enables the component.
    /// </summary>
    public void SetPause(bool pausedState)
    {
        if (pausedState)
        {
            GetComponent<AudioSource>().Stop();
            this.enabled = false;
            CleanUp();
        }
        else
        {
            GetComponent<AudioSource>().Play();
            this.enabled = true;
        }
    }

    public void Mute()
    {
        midiStreamSynthesizer.MasterVolume = 0;
        GetComponent<AudioSource>().mute = true;
    }

    /// <summary>
    /// Runs on the audio thread from OnAudioFilterRead. The first key (index 0) silences every
    /// synthesizer voice before its notes are scheduled.
    /// </summary>
    void PlayKeyNotes(int keyIndex)
    {
        if (keyIndex == 0)
            midiStreamSynthesizer.Stop();
        List<int[]> notesInKey = songData[keyIndex];
        for (int i = 0; i < notesInKey.Count; i++)
        {
            int[] data = notesInKey[i];
            MidiSound m;
            int note = data[SongDataManager.INDEX_NOTE];
            // Every note starts on channel 1; the loop below may move it to a higher channel.
            int channel = 1;
            int key = GetKey(channel, note);
            // When notes are reused, the existing sound for this pitch is reinitialised below,
            // which restarts its timing.
            if (reuseNotes && notes.TryGetValue(key, out m))
            {
                //play midi notes on same tick, just reset the notes start time
            }
            else
            {
                if (!reuseNotes) //ignore settings incase of duplicate bug
                {
                    // The channel steps up until the key is free: for note 60 with key 61 taken,
                    // channel 2 gives key 62.
                    while (notes.ContainsKey(key))
                    {
                        channel++;
                        key = GetKey(channel, note);
                    }
                }

                if (notePool.Count > 0)
                {
                    // Takes the sound from the end of the pool, so no elements have to shift.
                    m = notePool[notePool.Count - 1];
                    notePool.RemoveAt(notePool.Count - 1);
                }
                else
                {
                    m = new MidiSound();
                }

                notes.Add(key, m);
            }

            // The first note's start sample in this key serves as the tile time, so each note's
            // delay is its offset from the start of the key.
            m.Init(channel, data[SongDataManager.INDEX_INSTRUMENT], note, data[SongDataManager.INDEX_VELOCITY], data[SongDataManager.INDEX_START_SAMPLE_TIME], data[SongDataManager.INDEX_FINISH_SAMPLE_TIME], notesInKey[0][SongDataManager.INDEX_START_SAMPLE_TIME], this);

        }
    }

    void OnAudioFilterRead(float[] data, int channels)
    {
        // The lock covers only the queue drain, and queued keys are played oldest first.
        lock (chordIndexes)
        while (chordIndexes.Count > 0)
        {
            PlayKeyNotes(chordIndexes[0]);
            chordIndexes.RemoveAt(0);
        }
        // The keys are copied because UpdateSound can reach StopNote, which removes entries from
        // notes and would break a direct enumeration.
        soundsBuffer = new List<int>(notes.Keys);
        foreach (int k in soundsBuffer)
        {
            if (notes.TryGetValue(k, out tempMidi))
            {
                tempMidi.UpdateSound(midiSequencer.SampleTime);
            }
        }

        // Renders one synthesizer buffer after every note for this pass has been started or
        // stopped.
        midiStreamSynthesizer.GetNext(sampleBuffer);

        for (int i = 0; i < data.Length; i++)
        {
            // With 2 channels, data[0] and data[1] take sampleBuffer[0], and data[2] and data[3]
            // take sampleBuffer[1]. data.Length / channels must not exceed BufferSize.
            data[i] = sampleBuffer[i / channels] * gain;
        }
    }

    public void CleanUp()
    {
        midiStreamSynthesizer.Dispose();
        notePool.Clear();
        notes.Clear();
        lock (chordIndexes)
            chordIndexes.Clear();
    }

    /// <summary>
    /// Looks only at the oldest pending chord. Without alwaysCheck it needs at least two pending
    /// chords, which leaves the newest one open for more notes. With alwaysCheck, tempChords must
    /// not be empty, since index 0 is read. The chord moves to chords only when none of its
    /// recorders is still recording.
    /// </summary>
    public void CheckForChordFinished(bool alwaysCheck = false)
    {
        int i = 0;
        bool finished = true;
        if (i < tempChords.Count - 1 || alwaysCheck)
        {
            for (int j = 0; j < tempChords[i].Count; j++)
            {
                SoundRecorder s = tempChords[i][j];
                if (s.recording)
                {
                    finished = false;
                    break;
                }
            }
            if (finished)
            {
                chords.Add(tempChords[i]);
                tempChords.RemoveAt(0);
            }
        }
    }

    public void MidiNoteOnHandler(int channel, int note, int velocity)
    {
        // The channel's program index gives the instrument recorded with the note.
        int instrument = midiSequencer.getProgramIndex(channel);

        SoundRecorder s = new SoundRecorder(channel, instrument, note, velocity, midiSequencer.SampleTime);

        // Sample times are divided by 1000 to get the gap to the previous note-on, and
        // previousSampleTimeSimple moves on with every note.
        int newTime = (midiSequencer.SampleTime / 1000);
        int keyTimeDiff = newTime - previousSampleTimeSimple;
        previousSampleTimeSimple = newTime;


        // Notes on the same sample tick share a chord; only a new tick adds its gap. A new chord
        // starts when the summed gaps reach MIN_KEY_LENGTH for the current index, or when no chord
        // exists yet. For example, note-ons at 44000 and 66050 samples add 66 - 44 = 22.
        if (noteSampleTime != midiSequencer.SampleTime)
        {
            noteSampleTime = midiSequencer.SampleTime;
            keySampleTime += keyTimeDiff;
            if (keySampleTime >= SongDataManager.MIN_KEY_LENGTH[SongDataManager.INDEX] || tempChords.Count == 0)
            {
                keySampleTime = 0;
                tempChords.Add(new List<SoundRecorder>());
            }
        }
        tempChords[tempChords.Count - 1].Add(s);
    }

    public void MidiNoteOffHandler(int channel, int note)
    {
        for (int i = 0; i < tempChords.Count; i++)
            for (int j = 0; j < tempChords[i].Count; j++)
            {
                SoundRecorder s = tempChords[i][j];
                // Matches by note only, ignoring the channel, and stops only the first recorder
                // that is still recording that pitch.
                if (s.recording && s.note == note)
                {
                    s.StopRecord(midiSequencer.SampleTime);
                    CheckForChordFinished();
                    return;
                }
            }
    }

    /// <summary>
    /// Scales originalSpeed by the song's tempo relative to 120 BPM. At 150 BPM, delta is 30 and
    /// BPM_delta 25, so newDelta is 0.25 and speed 1 becomes 1.25. At 90 BPM, the result is 0.75.
    /// </summary>
    public float CalcBPM(int songIndex, float originalSpeed = 1.0f)
    {
        float BPM_original = 120;

        float BPM_song = SongDataManager.SONG_BPM[songIndex];
        float BPM_delta = (BPM_song / BPM_original)*100;

        if (BPM_song >= BPM_original)
        {
            float delta = BPM_song - BPM_original;
            BPM_delta = delta / BPM_original * 100;
        }
        else
        {
            float delta = BPM_song - BPM_original;
            BPM_delta = delta / BPM_original * 100;
        }

        float newDelta = (originalSpeed / 100) * BPM_delta;
        float newSpeed = originalSpeed + newDelta;

        return newSpeed;
    }
}

/*
 * Schedules one synthesizer note. Init sets its timing and puts it in the delay state. Each later
 * UpdateSound call, fed the sequencer's sample time from MidiManager's audio callback, measures
 * the time since the current phase began. When the delay has passed, the note starts through
 * MidiManager.PlayNote; when the duration has passed, it stops through StopNote, which returns the
 * object to the pool. Instances are reused, so Init may run on a sound that is still playing.
 */
using UnityEngine;
using CSharpSynth.Synthesis;
public class MidiSound
{
    public int note;
    public int channel;
    public int velocity;
    public float duration;
    public float delay;
    public int instrument;
    MidiManager midiPlayer;
    int noteStartSampleTime;
    int noteFinishSampleTime;
    int tileSampleTime;

    public const int STATE_INIT = 0,
                     STATE_DELAY = 1,
                     STATE_ACTIVE = 2,
                     STATE_INACTIVE = 3;
    /// <summary>
    /// The state stays INIT until the first Init. UpdateSound does nothing in INIT or INACTIVE.
    /// </summary>
    int state;

    float time;
    int previousTime;
    /// <summary>
    /// Set whenever a phase begins, so the next UpdateTime takes that sample as its zero point.
    /// </summary>
    bool resetTime;
    public MidiSound()
    {
        this.state = STATE_INIT;
    }

    public MidiSound(int channel, int instrument, int note, int velocity, int noteStartSampleTime, int noteFinishSampleTime, int tileSampleTime, MidiManager midiPlayer)
    {
        Init(channel, instrument, note, velocity, noteStartSampleTime, noteFinishSampleTime, tileSampleTime, midiPlayer);
    }

    public void Init(int channel, int instrument, int note, int velocity, int noteStartSampleTime, int noteFinishSampleTime, int tileSampleTime, MidiManager midiPlayer)
    {
        // A sound reused while still sounding is cut first, on its old channel and note, so the
        // new start is not merged with the old note.
        if (state == STATE_ACTIVE) //reset note off if around same time
            this.midiPlayer.midiStreamSynthesizer.NoteOff(this.channel, this.note);

        this.channel = channel;
        this.note = note;
        this.velocity = velocity;
        this.instrument = instrument;

        this.noteStartSampleTime = noteStartSampleTime;
        this.noteFinishSampleTime = noteFinishSampleTime;
        this.tileSampleTime = tileSampleTime;

        this.midiPlayer = midiPlayer;

        resetTime = true;
        SetDelay();
        SetDuration();

        this.state = STATE_DELAY;
    }

    public void SetDelay()
    {
        // A note that starts at or before the tile's start gets no delay. The result is then
        // adjusted for Game.speed through Game.GetNoteWait.
        int diff = noteStartSampleTime - tileSampleTime;
        delay = diff > 0 ? (float)SynthHelper.getTimeFromSample(MidiManager.SAMPLE_RATE, diff) : 0;
        delay = Game.GetNoteWait(delay, Game.speed);
    }

    public void SetDuration()
    {
        // Not clamped: a finish at or before the start gives a duration of zero or less, which
        // ends the note on its first active update.
        int diff = noteFinishSampleTime - noteStartSampleTime;
        duration = (float)SynthHelper.getTimeFromSample(MidiManager.SAMPLE_RATE, diff);
        duration = Game.GetNoteWait(duration, Game.speed);
    }

    public void UpdateSound(int sampleTime)
    {
        switch (state)
        {
            case STATE_DELAY:
                UpdateTime(sampleTime);
                UpdateDelay();
                break;
            case STATE_ACTIVE:
                UpdateTime(sampleTime);
                UpdatePlaying();
                break;
            case STATE_INACTIVE:
                break;
        }
    }

    void UpdateDelay()
    {
        if (time >= delay)
        {
            // Restarting the clock makes the duration count from the moment the note plays, not
            // from Init.
            resetTime = true;
            state = STATE_ACTIVE;
            midiPlayer.PlayNote(this);
        }
    }
    void UpdatePlaying()
    {

        if (time >= duration)
        {
            state = STATE_INACTIVE;
            midiPlayer.StopNote(this);
        }
    }

    public void UpdateTime(int sampleTime)
    {
        // time is the whole span since the zero point, recomputed on each call rather than summed.
        if (resetTime)
        {
            resetTime = false;
            previousTime = sampleTime;
            time = 0;
        }
        else
        {
            int timeDiff = sampleTime - previousTime;
            time = (float)SynthHelper.getTimeFromSample(MidiManager.SAMPLE_RATE, timeDiff);
        }
    }


    public bool IsPlaying
    {
        get
        {
            return state == STATE_ACTIVE;
        }
    }

    /// <summary>
    /// The internal sample start time of the note for synthesis.
    /// </summary>
    /// <value>The sample start time.</value>
    public int SampleTime
    {
        // This is the start sample from the song data, not the current playback position.
        // MidiManager copies it into currentSampleTime when the note plays.
        get
        {
            return noteStartSampleTime;
        }
    }
}

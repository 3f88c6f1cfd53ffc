/*
 * Shows an on-screen debug overlay and, in record mode, a button that finishes the recorded song.
 * The object stays hidden from Awake until Init hands it the Game, whose midiControl supplies the
 * sequencer and chord lists the button works on. Update keeps a smoothed frame time, which OnGUI
 * prints with device and audio settings while Game.debug is set.
 */
using UnityEngine;

public class DebugShow : MonoBehaviour
{
    Game game;
    private float deltaTime = 0.0f;

    int updateCount;
    float fps;
    void Awake()
    {
        SetEnable(false);
    }

    public void Init(Game game)
    {
        this.game = game;
        SetEnable(true);
    }

    void Update()
    {
        // Exponential moving average with weight 0.1: if the average is 0.016 s and a frame takes
        // 0.026 s, it moves to 0.017 s.
        deltaTime += (Time.deltaTime - deltaTime) * 0.1f;
    }

    void OnGUI()
    {
        GUILayout.BeginArea(new Rect(0, 0, Screen.width, Screen.height));
        if (MidiManager.state == MidiManager.STATE_RECORD)
        {
            if (GUILayout.Button("Record Song", GUILayout.Width(100), GUILayout.Height(100)))
            {
                game.midiControl.midiSequencer.Stop();
                // Each call with alwaysCheck set moves the oldest pending chord into chords when
                // none of its sounds is still recording, and the loop repeats until tempChords is
                // empty before the song data is printed.
                while (game.midiControl.tempChords.Count > 0)
                    game.midiControl.CheckForChordFinished(true);
                SoundRecorder.PrintSongData(game.midiControl.chords, game.midiControl.midiSequencer.EndSampleTime, game.midiControl.midiSequencer._MidiFile.BeatsPerMinute);
                print("tempChords count " + game.midiControl.tempChords.Count);
                print("chords count " + game.midiControl.chords.Count);
            }
        }

        if (Game.debug)
        {
            float msec = deltaTime * 1000.0f;
            // Because of the post-increment, the fps field is refreshed on every 61st OnGUI call.
            if (updateCount++ >= 60)
            {
                updateCount = 0;
                fps = 1.0f / deltaTime;
            }
            string text = string.Format("{0:0.0} ms ({1:0.} fps)", msec, game.fps);
            Rect rect = new Rect(0, 0, Screen.width, Screen.height);
            string mytext = "DeviceName " + SystemInfo.deviceName + " Model " + SystemInfo.deviceModel + " Type " + SystemInfo.deviceType;

            mytext += "\n" + text + "\n DSP BufferSize " + MidiManager.audioConfig.dspBufferSize + " Audio SampleRate " + MidiManager.audioConfig.sampleRate;
            GUI.Label(rect, mytext);
        }
        GUILayout.EndArea();
    }
    public void SetEnable(bool val)
    {
        // Both the component and its GameObject are toggled, so a hidden overlay also gets no
        // OnGUI calls.
        this.enabled = val;
        this.gameObject.SetActive(val);
    }
}

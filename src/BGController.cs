/*
 * Cycles the lines overlay through lineSprites, one frame per Update in which the MIDI manager's
 * sample time has moved; Init must run first to spawn the background and lines objects and store
 * the manager.
 */
using UnityEngine;

public class BGController : MonoBehaviour {
	public GameObject BGPrefab;
	public Sprite[] lineSprites;
	public GameObject linesPrefab;
	int lineIndex;
	int sampleTime;
	MidiManager midiManager;

	public void Init (MidiManager midiManager) {
		this.midiManager = midiManager;
		lineIndex = 0;
		BGPrefab = Instantiate (BGPrefab, Vector3.zero, Quaternion.identity) as GameObject;
		linesPrefab = Instantiate (linesPrefab, Vector3.zero, Quaternion.identity) as GameObject;
		// With -1 stored, the first Update advances the lines unless the sample time is itself -1.
		sampleTime = -1;
	}

	void Update()
	{
		UpdateLines (midiManager.currentSampleTime);
	}

	public void UpdateLines()
	{
		// Wraps to the first sprite: with three sprites the index runs 0, 1, 2, 0.
		lineIndex = (lineIndex + 1 < lineSprites.Length) ? lineIndex + 1 : 0;
		linesPrefab.GetComponent<SpriteRenderer>().sprite = lineSprites[lineIndex];
	}

	//ラインは前回のアップデートからサンプリング時間が動いているとき更新される
	public void UpdateLines(int sampleTime){
		if (this.sampleTime != sampleTime) {
			UpdateLines ();
			this.sampleTime = sampleTime;
		}
	}
}

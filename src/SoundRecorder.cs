/*
 * Captures one note while it sounds: the constructor starts recording at a sample time, and
 * StopRecord closes it. PrintSongData turns chords of these recordings into C# source text in the
 * same List<List<int[]>> shape as SongDataManager.SONGS. It logs that text together with the song
 * length and BPM.
 */
using UnityEngine;
using System.Collections.Generic;

public class SoundRecorder {

	public int note;
	public int channel;
	public int velocity;
	public bool recording;
	public int instrument;
	public int startSampleTime;
	public int finishSampleTime;
	
	/// <summary>
	/// Recording begins at once, so recording is true and startSampleTime is set until StopRecord
	/// is called.
	/// </summary>
	public SoundRecorder( int channel, int instrument, int note, int velocity, int sampleTime ) {
		this.channel = channel;
		this.note = note;
		this.velocity = velocity;
		this.instrument = instrument;

		StartRecord( sampleTime );
	}

	public void StartRecord( int sampleTime ) {
		startSampleTime = sampleTime;
		recording = true;
	}

	public void StopRecord( int sampleTime ) {
		finishSampleTime = sampleTime;
		recording = false;
	}

	public static void PrintSongData( List<List<SoundRecorder>> chords, int endSampleTime, uint bpm ) {
		string log = "Song length: " + endSampleTime + " BPM: " + bpm;
		log += "\nnew List<List<int[]>>(){";
		for( int ci=0; ci<chords.Count; ++ci ) {
			List<int[]> notes = new List<int[]>();
			// A comma goes before every chord except the first.
			if( ci != 0 ) 
				log += ",";
			log += "\nnew List<int[]>(){";
			for( int ni=0; ni<chords[ci].Count; ++ni ) {
				if( ni != 0 )
					log += ",";
				// Five slots, filled through the SongDataManager index constants so the printed
				// arrays keep the layout the song tables read.
				int[] note_data = new int[5];
				note_data[ SongDataManager.INDEX_NOTE ] = chords[ci][ni].note;
				note_data[ SongDataManager.INDEX_VELOCITY ] = chords[ci][ni].velocity;
				note_data[ SongDataManager.INDEX_INSTRUMENT ] = chords[ci][ni].instrument;
				note_data[ SongDataManager.INDEX_START_SAMPLE_TIME ] = chords[ci][ni].startSampleTime;
				note_data[ SongDataManager.INDEX_FINISH_SAMPLE_TIME ] = chords[ci][ni].finishSampleTime;
				notes.Add( note_data );
				string note_log = "new int[]{";
				for( int i=0; i<note_data.Length; ++i ) {
					// Writes text such as new int[]{60,100,1,0,480}: a comma after each field and
					// a closing brace after the last.
					note_log += ( i<note_data.Length-1 ) ? note_data[i] + "," : note_data[i] + "}";
				}
				log += note_log;
			}
			log += "}";
		}
		log += "}";
		Debug.Log( log );
	}

}

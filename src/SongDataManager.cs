/*
 * Holds the built-in song tables and the static index of the selected song. Each song is a list of
 * chords, and each chord is a list of int[] notes whose fields are addressed by the INDEX_
 * constants. The BPM, length and minimum key length arrays are parallel to SONGS by position.
 * GetMusicInfo and GetSong use INDEX when passed -1.
 */
using UnityEngine;
using System.Collections.Generic;

public class SongDataManager {

	// インデックスはここで指定
	public static int INDEX = SONG_ONE;
	/// <summary>
	/// Order matters: position 0 is SONG_ONE, and the same position is read in SONG_BPM,
	/// SONG_LENGTH and MIN_KEY_LENGTH.
	/// </summary>
	public static List<List<int[]>>[] SONGS = new List<List<int[]>>[] {
		Song1.Data,
		Song2.Data,
		Song3.Data,
		Song4.Data,
		Song5.Data,
		Song6.Data
	};
		
	public static uint[] SONG_BPM = new uint[]{137, 246, 176, 201, 147, 265};
	public static int[]	 SONG_LENGTH = new int[] {3495552, 4802554, 4014075, 3857052, 4112993, 3604299};
	public static int[] MIN_KEY_LENGTH = new int[] {8, 8, 8, 8, 8, 8};

	public const int SONG_ONE = 0;
	public const int SONG_TWO = 1;
	public const int SONG_THREE = 2;
	public const int SONG_FOUR = 3;
	public const int SONG_FIVE = 4;
	public const int SONG_SIX = 5;

	// インデックス
	public const int INDEX_NOTE = 0;
	public const int INDEX_VELOCITY = 1;
	public const int INDEX_INSTRUMENT = 2;
	public const int INDEX_START_SAMPLE_TIME = 3;
	public const int INDEX_FINISH_SAMPLE_TIME = 4;

	public static Ralsafen.Data.Model.Master.Music GetMusicInfo(int songIndex = -1)
	{
		if (songIndex == -1) {
			songIndex = INDEX;
		}
		// Returns a new default Music when master data has no row at that index, instead of
		// indexing past the end.
		return (Ralsafen.Data.Model.Master.Music.Data.Count > songIndex)
			? Ralsafen.Data.Model.Master.Music.Data [songIndex]
			: new Ralsafen.Data.Model.Master.Music();
	}

	public static List<List<int[]>> GetSong(int songIndex = -1) {
		if(songIndex == -1) {
			songIndex = INDEX;
		}
		return SONGS[songIndex];
	}

	public static List<int> GetInstrumentsUsed()
	{
		List<int> instruments = new List<int>();
		// Walks all six songs and collects each distinct instrument number in first-seen order.
		// The result is also logged as a comma list.
		for( int s=0; s<6; ++s ) {
			List<List<int[]>> chords = GetSong(s);

			for(int c=0;c<chords.Count;++c) {
				List<int[]> notes = chords[c];
				for(int n=0;n<notes.Count;++n) {
					int instrument = notes[n][INDEX_INSTRUMENT];
					if(!instruments.Contains(instrument)) {
						instruments.Add(instrument);
					}
				}
			}
		}
		// Debug
		string log = string.Empty;
		for( int i=0; i<instruments.Count; ++i ) {
			log += instruments[i] + ",";
		}
		Debug.Log( "Instruments Used: " + log );
		return instruments;
	}

}

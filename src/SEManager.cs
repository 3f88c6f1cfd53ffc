/*
 * Plays short sound effects over four AudioSources created at initialization, with clips looked up
 * by SEType. Load must run as a coroutine after initialization to fill in the clips, and until
 * then every clip is null. Play reuses a source already holding the same clip, and otherwise takes
 * the sources in turn.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

internal class AudioClipInfo {
	public string resourceName;
	public AudioClip clip;
	public AudioClipInfo ( string resourceName ) {
		this.resourceName = resourceName;
	}
}

public class SEManager : MonoSingleton<SEManager> {

	const int SE_CHANNEL = 4;

	/// <summary>
	/// Index of the next source for round-robin use, kept within 0 to 3.
	/// </summary>
	int seCounter;

	List<AudioSource> AudioSources;
	Dictionary<SEType , AudioClipInfo> AudioClipDict;

	protected override void OnInitialize () {
		OptionScript.Init ();

		AudioSources = new List<AudioSource> ();
		for ( int i = 0 ; i < SE_CHANNEL ; i++ ) {
			AudioSource source = this.gameObject.AddComponent<AudioSource> ();
			AudioSources.Add ( source );
			source.playOnAwake = false;
			source.volume = OptionScript.GetVolume;
		}

		AudioClipDict = new Dictionary<SEType , AudioClipInfo> {
			{ SEType.cancel6 , new AudioClipInfo("cancel6") },
			{ SEType.costume_drama1 , new AudioClipInfo("costume-drama1") },
			{ SEType.dondonpafupafu1 , new AudioClipInfo("dondonpafupafu1") },
			{ SEType.drum_japanese1 , new AudioClipInfo("drum-japanese1") },
			{ SEType.kotsudumi1 , new AudioClipInfo("kotsudumi1") },
			{ SEType.magic_cure4 , new AudioClipInfo("magic-cure4") },
			{ SEType.mens_ou1 , new AudioClipInfo("mens-ou1") },
			{ SEType.nyu1 , new AudioClipInfo("nyu1") },
			{ SEType.nyu3 , new AudioClipInfo("nyu3") },
			{ SEType.shrink1 , new AudioClipInfo("shrink1") },
			{ SEType.switch1 , new AudioClipInfo("switch1") },
			{ SEType.tickle1 , new AudioClipInfo("tickle1") },
			{ SEType.tin1 , new AudioClipInfo("tin1") },
			{ SEType.trumpet1 , new AudioClipInfo("trumpet1") },
			{ SEType.Result , new AudioClipInfo("Result") },
			{ SEType.EFFECT_003 , new AudioClipInfo("EFFECT_003") },
			{ SEType.EFFECT_008 , new AudioClipInfo("EFFECT_008") },
		};
	}

	public IEnumerator Load () {
		// The first frame is skipped, then clips load one after another; a missing resource leaves
		// clip null.
		yield return null;

		foreach ( var pair in AudioClipDict ) {
			ResourceRequest resReq = Resources.LoadAsync<AudioClip> ( "Audio/SE/" + pair.Value.resourceName );
			while ( resReq.isDone == false ) {
				yield return null;
			}
			pair.Value.clip = resReq.asset as AudioClip;
		}
	}

	public void Play ( SEType type ) {

		// A type missing from AudioClipDict throws here. Reusing the source that holds the same
		// clip restarts that sound instead of stacking it; while clips are still null, any source
		// with no clip matches.
		AudioSource chosenSource = AudioSources.Find ( a => a.clip == AudioClipDict [ type ].clip );
		if ( chosenSource == null ) {
			chosenSource = AudioSources [ seCounter ];
			seCounter++;
			// E.g. seCounter 3 uses source 3 and wraps to 0.
			seCounter %= SE_CHANNEL;
		}

		chosenSource.Stop ();
		chosenSource.clip = AudioClipDict [ type ].clip;
		chosenSource.Play ();
	}

	/// <summary>
	/// Does nothing before initialization, and only changes the sources that already exist.
	/// </summary>
	public void SetVolume ( float vol ) {
		if ( AudioSources == null )
			return;

		foreach ( var audioSource in AudioSources ) {
			audioSource.volume = vol;
		}
	}
}

using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Plays the Playlist clips either in order or at random, and moves to the next clip once the
/// counted play time passes the clip length. Each frame it also pauses, resumes or stops the music
/// to follow GameManager's musicEnabled and game state.
/// </summary>
public class MusicPlayer : MonoBehaviour {

	private AudioSource audioSource;
	public static MusicPlayer Instance;

	public List<AudioClip> Playlist;

	private List<Song> Songs;

	public bool playlistLoop = true;
	public bool playlistShuffle = true;
	private bool playlistEnded;

	private int currentSongID;
	private float currentSongLength;
	private float currentSongProgress;

	void Awake() {
		// Kept across scene loads so the music carries on between levels; the copy that a reloaded
		// scene brings is destroyed, so only one player plays.
		DontDestroyOnLoad (this);

		if (Instance == null) {
			Instance = this;
		} else {
			Destroy (gameObject);
			return;
		}

		Songs = new List<Song>();

		// Songs is built from Playlist only once, here. Clips added to Playlist later are never
		// picked up.
		foreach (AudioClip theClip in this.Playlist) {
			Songs.Add (new Song(theClip, false));
		}

		if (audioSource == null) {
		}
	}

	public void Init() {
		Debug.Log ("MusicPlayer Init Called!!!");
	}

	// Use this for initialization
	void Start () {
		Debug.Log ("Songs.Count = " + Songs.Count.ToString());
		audioSource = GetComponent<AudioSource> ();

		if (Songs.Count > 0 && GameManager.Instance().musicEnabled) {
			if (playlistShuffle) {
				if (!audioSource.isPlaying)
					PlayShuffle ();
			} else {

				if (!audioSource.isPlaying)
					Play ();
			}
		}
	}

	void Update() {

		if (Songs.Count > 0 && playlistEnded == false) {
			// Progress only counts while the source is playing, so paused time does not use up the
			// song.
			if (audioSource.isPlaying)
				currentSongProgress += Time.deltaTime;
				
			if (currentSongProgress > currentSongLength) {
				// At the last index: with loop on, play restarts at 0, or at a random index that
				// may repeat the song just played. With loop off, playback stops and this block is
				// skipped from then on.
				if (currentSongID + 1 == Songs.Count) {
					if (playlistLoop) {
						if (playlistShuffle == false) {
							currentSongID = 0;
						} else {
							// The int overload of Random.Range excludes the upper bound, so the
							// index is 0..Count-1.
							currentSongID = Random.Range(0, Songs.Count);
						}
					} else {
						audioSource.Stop();
						playlistEnded = true;
						return;
					}
				} else {
					Songs[currentSongID].alreadyPlayed = true;
					currentSongID++;
				}
				Play ();
			}
		}

		// Unpaused with music on resumes the source, unless the playlist has ended, Paused pauses
		// it, and music off stops it and clears every alreadyPlayed flag.
		if (GameManager.Instance().musicEnabled) {
			if (GameManager.Instance()._gameState != GameState.Paused) {
				if (audioSource.isPlaying == false && !playlistEnded) {
					ResumePlay ();
				}
			} else {
				if (audioSource.isPlaying) {
					Pause ();
				}
			}
		} else {
			if (audioSource.isPlaying) {
				Stop();
			}
		}
	}

	void RestartPlay() {
		currentSongID = 0;
		if (this.playlistShuffle) {
			PlayShuffle();
		} else {
			Play ();
		}
	}

	void ResumePlay() {
		// A start with music off gave the source no song yet, so the playlist starts from here.
		if (audioSource.clip == null) {
			RestartPlay ();
		} else {
			audioSource.Play ();
		}
	}

	void Pause() {
		audioSource.Pause ();
	}

	void Play() {
		if (audioSource.isPlaying) {
			audioSource.Stop();
		}

		// currentSongID must already be within Songs. Only PlayAtIndex checks the bounds.
		this.audioSource.clip = Songs [currentSongID].audioClip;
		currentSongLength = Songs [currentSongID].audioClip.length;
		currentSongProgress = 0.0f;
		this.audioSource.Play ();
	}

	void PlayAtIndex(int _index) {
		if (_index >= 0 && _index < Songs.Count) {
			if (audioSource.isPlaying) {
				audioSource.Stop();
			}

			this.audioSource.clip = Songs [_index].audioClip;
			currentSongLength = Songs [_index].audioClip.length;
			currentSongProgress = 0.0f;
			this.audioSource.Play ();
		} else {
			Debug.Log ("Index for Songs out of bounds.");
		}
	}

	void PlayShuffle() {
		//Play Random Song
		if (audioSource.isPlaying) {
			audioSource.Stop();
		}

		currentSongID = Random.Range(0, Songs.Count);
		this.audioSource.clip =  Songs[currentSongID].audioClip;
		currentSongLength = Songs [currentSongID].audioClip.length;
		currentSongProgress = 0.0f;
		this.audioSource.Play ();
	}

	void Stop() {
		if (audioSource.isPlaying) {
			audioSource.Stop();
		}

		currentSongProgress = 0.0f;
		ResetPlaylist ();
	}

	void ResetPlaylist() {
		foreach (Song song in this.Songs) {
			song.alreadyPlayed = false;
		}
	}
}

/*
 * Pairs an audio clip with a flag marking whether it already played.
 */
using UnityEngine;

public class Song
{
	public AudioClip audioClip;
	public bool alreadyPlayed;
	
	public Song(AudioClip _audioClip, bool _alreadyPlayed)
	{
		audioClip = _audioClip;
		alreadyPlayed = _alreadyPlayed;
	}
}

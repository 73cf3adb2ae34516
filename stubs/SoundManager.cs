// Stand-in for the sound library and the audio device (outside code not to be had here): it writes
// what would be heard through Debug.Log.
using UnityEngine;

public class SoundManager {

	public static readonly SoundManager Instance = new SoundManager();

	public float maxMusicVolume = 1f;

	static bool sfxMuted;

	public static void PlaySFX(string name) {
		if (!sfxMuted)
			Debug.Log("Sound: " + name);
	}

	public static void MuteSFX(bool mute) {
		sfxMuted = mute;
	}

	public static void MuteMusic(bool mute) {
		Debug.Log(mute ? "Music: off" : "Music: on");
	}
}

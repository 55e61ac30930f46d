/*
 * Keeps the attached AudioSource in step with the global sound switch: each frame it starts
 * playback when sound is on and nothing is playing, and stops it when sound is off.
 */
using UnityEngine;

public class GameAudienceONOFFScript : MonoBehaviour {
	private GameGlobals gameGlobals;
	private AudioSource audienceSoundSource;
	
	// Use this for initialization
	void Start() {
		gameGlobals = (GameGlobals)FindObjectOfType(typeof(GameGlobals));
		audienceSoundSource = (AudioSource)GetComponent(typeof(AudioSource));
		// Without a source Update does nothing, so this message is the only sign.
		if (audienceSoundSource == null) {
			Debug.Log("No audio source, add one to the car with looping engine noise (but can be turned off");
		}
	}
	
	// Update is called once per frame
	void Update() {
		if (audienceSoundSource != null) {
			if (gameGlobals.gGameSoundOn) {
				if (!audienceSoundSource.isPlaying) {
					audienceSoundSource.Play();
				}
			} else if (audienceSoundSource.isPlaying) {
				audienceSoundSource.Stop();
			}
		}
	}
}

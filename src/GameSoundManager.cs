/*
 * Loops the menu music whenever the game is not in PLAY and sound is enabled, and stops it in PLAY
 * or when sound is off; the AudioSource is created in Start, which Unity runs before the first
 * Update.
 */
using UnityEngine;
public class GameSoundManager : MonoBehaviour {


    private AudioSource gameAudio;
 

	// Use this for initialization
	void Start () {
	    gameAudio = gameObject.AddComponent<AudioSource>();
				gameAudio.loop = true;
                gameAudio.playOnAwake = false;
				gameAudio.volume = 1;
                gameAudio.rolloffMode = AudioRolloffMode.Linear;  // 	the sound volume is determined by distance attenuation. 
	}
	
	// Update is called once per frame
	void Update () {
          if (GameR.gameState != GameState.PLAY)
            {
                if (GameR.bSound == true)
                {
                    // Play is called only when the clip differs or playback has stopped; calling
                    // it every frame would restart the track from the beginning.
                    if (gameAudio.clip != GameR.gameSoundRes.menuSound || gameAudio.isPlaying == false)
                    {
                        gameAudio.clip = GameR.gameSoundRes.menuSound;
                        gameAudio.Play();

                    }
                }
                else
                {
                    if (gameAudio.isPlaying == true)
                    {
                        gameAudio.Stop();
                    }
                }
            }
            else
            {
                if (gameAudio.isPlaying == true)
                {
                    gameAudio.Stop();
                }
            }
	
	}
}

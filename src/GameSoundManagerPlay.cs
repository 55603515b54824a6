/*
 * Plays ambient clips one after another during PLAY while sound is enabled, and stops playback in
 * every other state or when sound is off. Because loop is false, a finished clip leaves isPlaying
 * false, so the next Update picks a fresh random clip.
 */
using UnityEngine;
public class GameSoundManagerPlay : MonoBehaviour {


    private AudioSource gameAudio;
    private int sRandow = -1;
    

	// Use this for initialization
	void Start () {
	    gameAudio = gameObject.AddComponent<AudioSource>();
				gameAudio.loop = false;
                gameAudio.playOnAwake = false;
				gameAudio.volume = 1;
                gameAudio.minDistance = 0;
                gameAudio.maxDistance = 0;
                gameAudio.rolloffMode = AudioRolloffMode.Linear;  // 	the sound volume is determined by distance attenuation. 
	}
	
	// Update is called once per frame
	void Update () {
        // Outside PLAY both branches stop playback, so the sound setting makes no difference
        // there.
        if (GameR.gameState != GameState.PLAY)
        {
            if (GameR.bSound == true)
            {
                if (gameAudio.isPlaying == true)
                {
                    gameAudio.Stop();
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
            if (GameR.bSound == false)
            {
                if (gameAudio.isPlaying == true)
                {
                    gameAudio.Stop();
                }
            }
            else
            {
                if (gameAudio.isPlaying == false)
                {
                    // The int Random.Range excludes its upper bound, so with three clips it
                    // returns 0, 1 or 2; the array needs at least one clip.
                    gameAudio.clip = GamePlayR.gameSoundResPlay.surroundings2[Random.Range(0, GamePlayR.gameSoundResPlay.surroundings2.Length)];
                    gameAudio.Play();

                }
  
            }
            
        }
	
	}
}

using UnityEngine;

/// <summary>
/// In-game sounds, the map scene's twin of GameSoundResR. A kill plays up to three clips in one
/// frame (headshot, coins, death), so each clip takes a free one of three sources and none cuts
/// another off. Nothing plays while sound is off.
/// </summary>
public class GameSoundResPlayR:MonoBehaviour
{
	public AudioClip hit;
	public AudioClip gDie;
	public AudioClip moneyTake;
	public AudioClip niceSound;
	public AudioClip ricochet;
	public AudioClip drinkMedkit;
	public AudioClip switchShot;
	/// <summary>
	/// Ambient clips GameSoundManagerPlay picks from at random; it must not be empty.
	/// </summary>
	public AudioClip[] surroundings2;
	public static GameSoundResPlayR gameSoundResPlayR;
	
	private AudioSource[] sources=new AudioSource[3];
	
	/// <summary>
	/// Set up in Awake, not Start, so a hit in the first frame of the round already finds the
	/// sources.
	/// </summary>
	void Awake()
	{
		gameSoundResPlayR=this;
		for(int i=0;i<sources.Length;i++)
		{
			sources[i]=gameObject.AddComponent<AudioSource>();
			sources[i].loop=false;
			sources[i].playOnAwake=false;
			sources[i].volume=1.0f;
			sources[i].rolloffMode=AudioRolloffMode.Linear;
		}
	}
	
	/// <summary>
	/// With all three sources busy the first one is cut off.
	/// </summary>
	void Play(AudioClip clip)
	{
		if(!GameR.bSound)
			return;
		AudioSource source=sources[0];
		foreach(AudioSource s in sources)
		{
			if(!s.isPlaying)
			{
				source=s;
				break;
			}
		}
		source.clip=clip;
		source.Play();
	}
	
	public void PlayHit()
	{
		Play(hit);
	}
	
	public void PlayGDie()
	{
		Play(gDie);
	}
	
	public void PlayMoneyTake()
	{
		Play(moneyTake);
	}
	
	public void PlayNiceSound()
	{
		Play(niceSound);
	}
	
	public void PlayRicochet()
	{
		Play(ricochet);
	}
	
	public void DrinkMedkitSound()
	{
		Play(drinkMedkit);
	}
	
	public void SwitchShotSound()
	{
		Play(switchShot);
	}
}

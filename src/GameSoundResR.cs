/*
 * Plays interface sounds on two AudioSources added to its own GameObject in Start. Button clicks
 * and upgrading use the first source, and back, equip, unlock, upgrade and bullet purchase use the
 * second. A new clip therefore cuts off the last one in the same group, but sounds from the two
 * groups can overlap. Every play method does nothing while GameR.bSound is false.
 */
using UnityEngine;
public class GameSoundResR:MonoBehaviour
{
    public AudioClip button;
	public AudioClip kehuanBtn;
	public AudioClip menuSound;
	public AudioClip upgrade;
	public AudioClip buyBullet;
	public AudioClip back;
	public AudioClip equip;
	public AudioClip unlock;
	public AudioClip upgrading;
	public static GameSoundResR gameSoundRes;
	
	private AudioSource commonAudio;
	private AudioSource commonAudio2;
	
	private void Start()
	{
		// Play calls made before Start runs would meet null sources.
		gameSoundRes=this;
		commonAudio=gameObject.AddComponent<AudioSource>();
		commonAudio.loop=false;
		commonAudio.playOnAwake=false;
		commonAudio.volume=1.0f;
		commonAudio.rolloffMode=AudioRolloffMode.Linear;
		
		commonAudio2=gameObject.AddComponent<AudioSource>();
		commonAudio2.loop=false;
		commonAudio2.playOnAwake=false;
		commonAudio2.volume=1.0f;
		commonAudio2.rolloffMode=AudioRolloffMode.Linear;
	}
	
	private void Update()
	{
		
	}
	
	public void ButtonClick()
	{
		if(!GameR.bSound)
			return;
		commonAudio.clip=button;
		commonAudio.Play();
	}
	//PlayButtonClick
	public void PlayButtonClick()
	{
		if(!GameR.bSound)
			return;
		commonAudio.clip=kehuanBtn;
		commonAudio.Play();
	}
	//PlayBack
	public void PlayBack()
	{
		if(!GameR.bSound)
			return;
		commonAudio2.clip=back;
		commonAudio2.Play();
	}
	//PlayEquip
	public void PlayEquip()
	{
		if(!GameR.bSound)
			return;
		commonAudio2.clip=equip;
		commonAudio2.Play();
	}
	//PlayUnlock
	public void PlayUnlock()
	{
		if(!GameR.bSound)
			return;
		commonAudio2.clip=unlock;
		commonAudio2.Play();
	}
	
	public void PlayUpgrading()
	{
		if(!GameR.bSound)
			return;
		
		// While the first source is playing anything, repeated calls neither restart nor stack;
		// this includes staying silent during a button click sound.
		if(commonAudio.isPlaying==false)
		{
			commonAudio.clip=upgrading;
			commonAudio.Play();
		}
		
	}
	
	public void PlayUpgrade()
	{
		if(!GameR.bSound)
			return;
		commonAudio2.clip=upgrade;
		commonAudio2.Play();
		Debug.Log("PlayUpgrade");
	}
	
	public void PlayBuyBullet()
	{
		if(!GameR.bSound)
			return;
		commonAudio2.clip=buyBullet;
		commonAudio2.Play();
	}
	
	private void OnDestroy()
	{
		Debug.Log("GameSoundResR Destroy");
		// Clears the reference held on GameR, which GameR.Awake fetches again by tag.
		GameR.gameSoundRes=null;
	}
    public static string keyFragment="Vk";
}

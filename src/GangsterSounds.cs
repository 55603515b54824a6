using UnityEngine;

/// <summary>
/// On a gangster: receives what GangsterS/GangsterNew send themselves. playAnimByName plays a clip
/// of the gangster's Animation, the gun messages play their sounds, and a reload that began with the
/// clip sound ends with ReloadComplete once the reload clip has run out.
/// </summary>
public class GangsterSounds:MonoBehaviour
{
	public AudioClip ak47Shoot;
	public AudioClip gunShoot;
	public AudioClip ak47Clip;
	public AudioClip gunClip;
	/// <summary>
	/// A reload whose pose has no reload clip ends after this many seconds.
	/// </summary>
	public float reloadTime=2f;
	
	Animation anim;
	AudioSource gunAudio;
	bool bReloading;
	float reloadStartTime;
	string reloadClip;
	
	void Awake()
	{
		anim=GetComponent<Animation>();
		gunAudio=gameObject.AddComponent<AudioSource>();
		gunAudio.loop=false;
		gunAudio.playOnAwake=false;
		gunAudio.rolloffMode=AudioRolloffMode.Linear;
	}
	
	/// <summary>
	/// The gangsters send the clip of their pose every frame, so a clip still playing is not
	/// restarted. A reload clip plays once: when it is asked for again after it ran out, the reload
	/// is over.
	/// </summary>
	void playAnimByName(string clipName)
	{
		if(clipName==reloadClip)
		{
			if(!anim.IsPlaying(clipName))
			{
				EndReload();
			}
			return;
		}
		if(anim.IsPlaying(clipName))
		{
			return;
		}
		anim.Play(clipName);
		if(bReloading&&clipName.ToLower().Contains("reload"))
		{
			reloadClip=clipName;
		}
	}
	
	void Update()
	{
		if(!bReloading)
		{
			return;
		}
		if(reloadClip!=null)
		{
			if(!anim.IsPlaying(reloadClip))
			{
				EndReload();
			}
		}
		else if(Time.time-reloadStartTime>=reloadTime)
		{
			EndReload();
		}
	}
	
	void EndReload()
	{
		bReloading=false;
		reloadClip=null;
		Debug.Log(name+" reload complete");
		SendMessage("ReloadComplete");
	}
	
	void StartReload(AudioClip clip)
	{
		PlaySound(clip);
		bReloading=true;
		reloadClip=null;
		reloadStartTime=Time.time;
		Debug.Log(name+" reloading");
	}
	
	void PlaySound(AudioClip clip)
	{
		if(!GameR.bSound)
			return;
		gunAudio.clip=clip;
		gunAudio.Play();
	}
	
	void AK47ShootSound()
	{
		PlaySound(ak47Shoot);
	}
	
	void GunShootSound()
	{
		PlaySound(gunShoot);
	}
	
	/// <summary>
	/// The clip sounds are sent once, when the gangster's clip is empty and it goes to Reload.
	/// </summary>
	void AK47ClipSound()
	{
		StartReload(ak47Clip);
	}
	
	void GunClipSound()
	{
		StartReload(gunClip);
	}
	
	/// <summary>
	/// The body stays where it fell, tagged GangstersDeath, until the next round clears it; it no
	/// longer blocks the other gangsters' line of fire.
	/// </summary>
	void PlayerdDie()
	{
		bReloading=false;
		CharacterController cc=GetComponent<CharacterController>();
		if(cc)
		{
			Destroy(cc);
		}
		Debug.Log(name+" died");
	}
}

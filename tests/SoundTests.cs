/*
 * Checks sound and effect behaviour in the running game. The menu music stops when a round starts,
 * and gameplay ambience from surroundings2 takes over. Every play method of the two sound resource
 * components stays silent while GameR.bSound is false, in both menu and gameplay, and is heard
 * when it is true. A crossfire makes gangster gun shots appear in the Sim log. The light flicker
 * toggles at its set interval. The billboard effect turns a copy of a particle mesh. Music reads
 * the private gameAudio field by reflection, so these tests depend on that field name.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>The sound managers (GameSoundManager, GameSoundManagerPlay, GameSoundResPlayR) and the effects (WFX_LightFlicker, WFX_ParticleMeshBillboard).</summary>
public class SoundTests
{
	static AudioSource Music(MonoBehaviour manager)
	{
		// If gameAudio is renamed, GetField returns null and this line throws instead of returning
		// a source.
		return (AudioSource)manager.GetType().GetField("gameAudio", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(manager);
	}

	[Fact]
	public void MenuMusicStopsWhenARoundStarts()
	{
		TestBase.Fresh();
		Sim.Start("menu");
		Sim.Exec("wait 1");
		var music = Music(Object.FindObjectOfType<GameSoundManager>());
		Assert.True(music.isPlaying);
		Assert.Equal("menuSound", music.clip.name);

		// Map, level, then Play is the menu's own click order; the wait lets the round start
		// before the state is checked.
		Sim.Exec("click Store.MapBtnResponse Map1");
		Sim.Exec("click LevelS.LevelBtnResponse Level1");
		Sim.Exec("click Store.StoreBtnResponse Play");
		Sim.Exec("wait 1");
		Assert.Equal(GameState.GAMEPLAY, GameR.gameState);
		// The menu manager is looked up again after the switch rather than reusing the earlier
		// source.
		Assert.False(Music(Object.FindObjectOfType<GameSoundManager>()).isPlaying);
		var ambience = Music(Object.FindObjectOfType<GameSoundManagerPlay>());
		Assert.True(ambience.isPlaying);
		Assert.Contains(ambience.clip, GamePlayR.gameSoundResPlay.surroundings2);
	}

	[Fact]
	public void SoundOffSilencesEveryPlayMethod()
	{
		TestBase.Fresh();
		var games = new GameObject("Games");
		MapExtras.Sounds(games, true);
		var res = games.GetComponent<GameSoundResR>();
		var resPlay = games.GetComponent<GameSoundResPlayR>();
		// The static references are pointed at these components so code that reads GameR and
		// GamePlayR reaches them.
		GameR.gameSoundRes = res;
		GamePlayR.gameSoundResPlay = resPlay;
		Host.Frame();
		var plays = new System.Action[] { res.ButtonClick, res.PlayButtonClick, res.PlayBack, res.PlayEquip, res.PlayUnlock,
			res.PlayUpgrading, res.PlayUpgrade, res.PlayBuyBullet, resPlay.PlayHit, resPlay.PlayGDie, resPlay.PlayMoneyTake,
			resPlay.PlayNiceSound, resPlay.PlayRicochet, resPlay.DrinkMedkitSound, resPlay.SwitchShotSound };
		// Every source on Games and its children is collected, so a call that plays on any of them
		// is caught.
		var sources = games.GetComponentsInChildren<AudioSource>();

		GameR.bSound = false;
		foreach (var gs in new[] { GameState.MENU, GameState.GAMEPLAY })
		{
			GameR.gameState = gs;
			foreach (var play in plays)
				play();
			// A frame runs before the check, so a source started by any call would already report
			// isPlaying.
			Host.Frame();
			Assert.DoesNotContain(sources, s => s.isPlaying);
		}

		// The same calls are heard with sound on.
		GameR.bSound = true;
		foreach (var play in plays)
		{
			// Stopping every source first means each assertion proves that this one call, not an
			// earlier one, started a sound.
			foreach (var s in sources)
				s.Stop();
			play();
			Assert.Contains(sources, s => s.isPlaying);
		}
	}

	[Fact]
	public void FightingGangstersGunsAreHeard()
	{
		RoundTests.StartMap(GameMode.SniperMode);
		GangsterS.crossFireState = CrossFireState.CrossFire;
		// Three seconds of crossfire must log either ak47Shoot or gunShoot.
		Assert.Matches("sound: (ak47|gun)Shoot", Sim.Exec("wait 3"));
	}

	[Fact]
	public void LightFlickerTogglesEveryTimeSeconds()
	{
		TestBase.Fresh();
		var go = new GameObject("Flicker");
		var light = go.AddComponent<Light>();
		go.AddComponent<WFX_LightFlicker>().time = 0.2f;
		var toggles = new List<float>();
		bool was = light.enabled;
		while (Time.time < 3)
		{
			Host.Frame();
			if (light.enabled != was)
				toggles.Add(Time.time);
			was = light.enabled;
		}
		// At 0.2 s per toggle, 3 s gives about 15 toggles; 12 to 16 allows for the first toggle's
		// timing and frame steps.
		Assert.InRange(toggles.Count, 12, 16);
		for (int i = 1; i < toggles.Count; i++)
			Assert.InRange(toggles[i] - toggles[i - 1], 0.199f, 0.251f);
	}

	[Fact]
	public void ParticleMeshBillboardTurnsItsCopyAndKeepsTheSharedMesh()
	{
		TestBase.Fresh();
		var cam = new GameObject("MainCamera");
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		cam.transform.rotation = Quaternion.Euler(30, 45, 0);
		var shared = MapExtras.Quad();
		// ToArray gives a separate array, so a later change to the shared mesh would show as a
		// difference.
		var before = shared.vertices.ToArray();
		var go = new GameObject("Particles");
		var r = go.AddComponent<ParticleSystemRenderer>();
		r.mesh = shared;
		go.AddComponent<WFX_ParticleMeshBillboard>();
		Host.Frame();

		Assert.Equal(before, shared.vertices);
		// The renderer must now hold a different mesh, which is the one the effect rotates.
		Assert.True(r.mesh != shared);
		// The expected result is each original vertex turned to face along the camera's forward
		// with the camera's up.
		var face = Quaternion.LookRotation(cam.transform.forward, cam.transform.up);
		for (int i = 0; i < before.Length; i++)
			Assert.True(Vector3.Distance(face * before[i], r.mesh.vertices[i]) < 1e-4f);
	}
}

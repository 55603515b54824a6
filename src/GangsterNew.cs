/*
 * Runs one enemy gangster as a per-frame state machine. While the game is in play, each Update
 * does three things in order: DoPlay picks a random animation variant for the current
 * GangsterStateS and plays it by message, DoNavMeshAgent steers the NavMeshAgent and runs the
 * movement and shooting logic for that state, and DoAI hands out fighting slots once a crossfire
 * has begun. Every gangster shares the static fields: the map's point arrays, the crossfire state
 * and the slot counters, which ResetGangster clears. Start scales defense, attack, hit chance and
 * move odds from the selected level. Hits arrive through ApplyDamage, which calls Killed to take
 * health and, at zero, pay coins, free the slot and check for a win or a new wave.
 */
using UnityEngine;
using System;

public class GangsterNew : MonoBehaviour
{
	/// <summary>
	/// Upper limit on gangsters that DoAI moves into Fighting at once; it is compared against
	/// hasFightingGCount.
	/// </summary>
	public static int fightingGCount = 1;
	private static int readyFightGCount = 2;
	/// <summary>
	/// Static, so it is shared by every gangster. Each Start re-rolls it, which means the value
	/// from the gangster that started most recently applies to all of them.
	/// </summary>
	private static float moveFight = 0.3f;
	private static float moveToMoveFight = 0.15f;
	/// <summary>
	/// Stays Init until the first gangster is hit. ApplyDamage then switches it to CrossFire, which
	/// lets DoAI start promoting gangsters and stops Update from moving init gangsters to Idle.
	/// </summary>
	public static CrossFireState crossFireState;
	
	/// <summary>
	/// Start replaces this with a random 0 or 1 cast to GunType. It decides the animation families,
	/// the shot interval range and the shot and clip sounds.
	/// </summary>
	private GunType gunType = GunType.ShotGun;
	private CharacterController cc;
	public GameObject fireEffect;
	public Transform ak47ShootPos;
	public Transform shotGunShootPos;
	/// <summary>
	/// Cached in Start from fireEffect. Each shot moves fireEffect to shootPos and plays it.
	/// </summary>
	private ParticleSystem fireEffectParticleSystem;
	/// <summary>
	/// Start sets this to ak47ShootPos, and no shown code changes it, so tracers and flashes start
	/// from the AK47 muzzle for both gun types.
	/// </summary>
	private Transform shootPos;
	
	/// <summary>
	/// Top-level state. The sub-state fields below hold the animation variant chosen for that
	/// state, and a value of None tells DoPlay to roll a new variant on its next call.
	/// </summary>
	public GangsterStateS gState; //敌人状态
	public IDLE gIdle;//idle状态
	public READYFIGHT gReadyFight;
	public FIGHTING gFighting;//fighting状态
	private DIE gDie;//die状态
	public HIDE gHide;//hide
	private RELOAD gReload;//reload
	public FINDINGPLAYER gFindingPlayer;
	
	/// <summary>
	/// Starts at 100. Killed reports 0.01 * gBlood to the health bar, so 100 shows as 1.0.
	/// </summary>
	private float gBlood = 100;//敌人的血量
	/// <summary>
	/// Multiplies every hit taken in Killed, so a lower value makes the gangster tougher. Start
	/// also derives the coin reward as 5 / defense.
	/// </summary>
	private float defense = 1;//敌人防御系数
	/// <summary>
	/// Damage sent with the ApplyDamage message to the player when a shot hits.
	/// </summary>
	private float attackforce = 5;//敌人的攻击力
	/// <summary>
	/// The hit play random.击中玩家的率
	/// </summary>
	private float hitPlayRandom = 0.5f;

	public GameObject ak47Obj;
	public GameObject shotGunObj;
	public GameObject bfObj;

	/// <summary>
	/// Destroyed and set to null in Killed. Only the Die state runs after that, and it never
	/// touches the agent.
	/// </summary>
	private UnityEngine.AI.NavMeshAgent man;
	/// <summary>
	/// Null means DoNavMeshAgent picks a new random point on the next frame. The arrival checks
	/// clear it so the gangster keeps roaming.
	/// </summary>
	private Transform moveTarget;//运动目标
	/// <summary>
	/// Chosen once by DoHide and kept for as long as the gangster is hiding.
	/// </summary>
	private Transform hideTarget;//hide目标
	
	/// <summary>
	/// Static and loaded only while null. The first gangster to Start fills both arrays for the
	/// map, and every later gangster reuses them.
	/// </summary>
	public static Transform[] gangsterPoints;//敌人移动点
	public static Transform[] hidePoints;//hide点 
	
	private int rewardCoins;//击杀一个敌人奖励金币数
	
	/// <summary>
	/// Found by the "Player" tag the first time it is needed, then shared by all gangsters.
	/// </summary>
	private static GameObject playerObj;//玩家对象
	/// <summary>
	/// Start time of whichever timed pose is running (idle, stationary fight or search). A value of
	/// 0 means no timer is running yet.
	/// </summary>
	private float starTime = 0f;//开始时间
	/// <summary>
	/// Time of the last shot. A value of 0 means the next ShootGun call only starts the interval.
	/// </summary>
	private float beginShootTime = 0;
	/// <summary>
	/// Raised by DoAI and ApplyDamage. Lowered by Killed and when a rooftop gangster is sent out of
	/// FindingPlayer.
	/// </summary>
	private static int hasFightingGCount = 0;//当前有几个敌人为fighting状态
	private static int hasReadyFightGCount = 0;//当前有多少个敌人出于readyfight状态
	/// <summary>
	/// Used by TowardPlayer to allow one shot every 0.8 s while the gangster is still turning.
	/// </summary>
	private float intervalShootingTime = 0f;
	/// <summary>
	/// Length in seconds of the current timed pose. It is re-rolled each time starTime restarts.
	/// </summary>
	private float TIMELONG = 10.5f;
	/// <summary>
	/// Seconds between shots. setGunProperty re-rolls it on every moving or fighting frame.
	/// </summary>
	private float shootTimeInterval = 10f;
	/// <summary>
	/// Static transform tagged "TowardTo". It is the aim point for turning, line casts and tracer
	/// effects.
	/// </summary>
	private static Transform towardPlayer;
	/// <summary>
	/// Shots left before the gangster reloads. Each shot uses one, and ReloadComplete restores 20.
	/// </summary>
	private float bulletsPerClip = 20;
	
	/// <summary>
	/// Throttles DoPlay to once every 0.2 s while the game is not in play.
	/// </summary>
	private float DoPlayTime = 0;
	private float DoNavTime = 0;
	
	/// <summary>
	/// Number of hits taken. RoleDIe passes it to the coin reward calculation.
	/// </summary>
	private int hitedCount = 0;//敌人被击中次数
	
	/// <summary>
	/// When false, DoPlay always picks a moving fight variant for gangsters on the ground.
	/// </summary>
	private bool bShootPlayer = true;
	
	/// <summary>
	/// Static switch shared by all gangsters. It selects the ShootUp fight families instead of
	/// ShootFront for gangsters on the ground.
	/// </summary>
	[HideInInspector]
	public static bool bLookDownMap;//true枪指着玩家,false枪不指着玩家
	
	public vp_MuzzleFlash akMeshFlash;
	public vp_MuzzleFlash deagleFlash;
	private vp_MuzzleFlash meshFlash;
	
	/// <summary>
	/// Rooftop gangsters get only standing or crouching variants. DoPlay sends them straight from
	/// Hide or FindingPlayer to ReadyFight.
	/// </summary>
	[HideInInspector]
	public bool bTop = false;//是否为天台的敌人
	
	/// <summary>
	/// Sets the gun property.设置枪的射击间隔时间
	/// </summary>
	private void setGunProperty()
	{
		// The AK47 fires faster, every 0.5–1.1 s, while the shotgun fires every 0.8–1.5 s.
		if(gunType == GunType.AK47)
		{
			shootTimeInterval = UnityEngine.Random.Range(0.5f,1.1f);
		}
		else
		{
			shootTimeInterval = UnityEngine.Random.Range(0.8f,1.5f);
		}
	}
	
	
	
	void Start () 
	{
		cc = GetComponent<CharacterController>();
		
		fireEffectParticleSystem = fireEffect.GetComponent<ParticleSystem>();
		
		// The integer overload of Random.Range excludes its maximum, so this yields 0 or 1.
		gunType = (GunType)UnityEngine.Random.Range(0,2);
		
		// The shotgun model is hidden and the AK47 muzzle and flash are used for every gangster.
		// gunType therefore only changes animation choice, fire rate and sounds.
		shotGunObj.SetActiveRecursively(false);
		
		bulletsPerClip = 20;
		shootPos = ak47ShootPos;
		meshFlash = akMeshFlash;
		
		//获取地图的目标点位置
		if(gangsterPoints == null)
		{
			// Walks the hierarchy Map<curMapIndex>/Pos<k>/FreePoint, where k = (level - 1) mod the
			// current map's playerPosCount. For example, level 5 with 3 positions gives Pos1.
			// GetComponentsInChildren also returns the FreePoint container itself.
			gangsterPoints = GameObject.FindGameObjectWithTag("GenerateGangstersPoints").transform.Find("Map" + GameR.mapManager.curMapIndex).Find("Pos" + (GangsterManagerS.curSelectLevel - 1) % GameR.mapManager.GetMapByIndex(GameR.mapManager.GetCurMapIndex() - 1).playerPosCount).Find("FreePoint").GetComponentsInChildren<Transform>();
		}
		
		if(hidePoints == null)
		{
			hidePoints = GameObject.FindGameObjectWithTag("GenerateGangstersPoints").transform.Find("Map" + GameR.mapManager.curMapIndex).Find("Pos" + (GangsterManagerS.curSelectLevel - 1) % GameR.mapManager.GetMapByIndex(GameR.mapManager.GetCurMapIndex() - 1).playerPosCount).Find("HidePoint").GetComponentsInChildren<Transform>();
		}
		
		man = GetComponent<UnityEngine.AI.NavMeshAgent>();
		
		BfTexture();
		
		//怪物防御值
		int curLevel = GangsterManagerS.curSelectLevel;
		// Defense floor drops by 0.05 per level and stops at 0.2, from level 16 on. For example,
		// level 10 gives 0.5, and the roll below picks from 0.5 to 1.1.
		float defenseF = 1 - curLevel * 0.05f;
		
		if(defenseF < 0.2f)
		{
			defenseF = 0.2f;
		}
		
		defense = UnityEngine.Random.Range(defenseF,1.1f);
		// Levels 1 and 2 always use a defense of 1, which gives full damage and a reward of 5
		// coins.
		if(curLevel <= 2)
		{
			defense = 1;
		}
		
		// For example, level 10 gives 0.3, and the roll then picks from 0.1 to 0.3. The cap of 0.5
		// is reached at level 20.
		moveFight = curLevel * 0.02f + 0.1f;
		if(moveFight > 0.5f)
		{
			moveFight = 0.5f;
		}
		moveFight = UnityEngine.Random.Range(0.1f,moveFight);//怪物从cover状态转移到追击状态的概率
		
		
		// For example, level 10 gives 0.6, which becomes a roll from 0.1 to 0.6. The cap of 0.8
		// applies from level 14.
		moveToMoveFight = curLevel * 0.05f + 0.1f;
		if(moveToMoveFight >= 0.8f)
		{
			moveToMoveFight = 0.8f;
		}
		moveToMoveFight = UnityEngine.Random.Range(0.1f,moveToMoveFight);
		
		//怪物攻击力
		float attackMinForce = 5;
		if(curLevel <= 2)
		{
			attackMinForce = 2.5f;
		}
		// For example, level 10 gives 7, so attack is rolled from 5 to 7. Level 2 uses a 2.5 base:
		// 2.9 gives a roll from 2.5 to 2.9. The cap of 45 needs level 200.
		attackforce = curLevel * 0.2f + attackMinForce;
		if(attackforce > 45)
		{
			attackforce = 45;
		}
		attackforce = UnityEngine.Random.Range(attackMinForce,attackforce);
		
		// For example, level 10 gives 0.6, so the hit chance is rolled from 0.45 to 0.6. The cap
		// of 0.8 is reached from level 24.
		hitPlayRandom = 0.45f + curLevel * 0.015f;
		if(hitPlayRandom > 0.8f)
		{
			hitPlayRandom = 0.8f;
		}
		hitPlayRandom = UnityEngine.Random.Range(0.45f,hitPlayRandom);
		
		//打死这个敌人的奖励
		rewardCoins = (int)(5f/defense);
	}
	
	/// <summary>
	/// Bfs the texture.
	/// </summary>
	private void BfTexture()
	{
	}
	
	/// <summary>
	/// While the game is not in play, only animations advance, at 0.2 s steps. During play the
	/// order matters: DoPlay runs first so it can redirect rooftop Hide or FindingPlayer to
	/// ReadyFight before the movement code acts on those states.
	/// </summary>
	void Update () 
	{
		if((int)GameR.gameState != (int)GameStateS.gGameState_Play)
		{
			if(Time.time - DoPlayTime > 0.2f)
			{
				DoPlay();
				DoPlayTime = Time.time;
			}
			return;
		}
		
		//初始化敌人 
		if(gState == GangsterStateS.init && crossFireState == CrossFireState.Init)
		{
			gState = GangsterStateS.Idle;
		}
		
		DoPlay();
		DoPlayTime = Time.time;
		
		DoNavMeshAgent();
		
		DoAI();
	}
	
	private void DoPlay() 
	{
		// For each state, a None sub-state is first replaced by a random variant. Integer
		// Random.Range excludes its maximum, hence the +1 on each upper enum bound. The chosen
		// clip is then played.
		switch(gState)
		{
		case GangsterStateS.Idle:
			if(gIdle == IDLE.None)
			{
				if(gunType == GunType.AK47)
				{
					if(bTop)
					{
						int randNum = UnityEngine.Random.Range(0,2);
						switch(randNum)
						{
						case 0:
							gIdle = IDLE.Idle_Stand1;
							break;
						case 1:
							gIdle = IDLE.Idle_Stand12;
							break;
						default:
							gIdle = IDLE.Idle_Stand1; 
							break;
						}
					}
					else
					{
						// Integer ranges exclude the maximum, hence the +1: the AK47 idle poses
						// are 5..8 and the shotgun ones 1..4.
						gIdle = (IDLE)UnityEngine.Random.Range((int)IDLE.Walk_Free_AK47,(int)IDLE.Walk_Free2+1);
					}
				}
				else
				{
					if(bTop)
					{
						switch(UnityEngine.Random.Range(0,3))
						{
						case 0:
							gIdle = IDLE.Idle_Stand1;
							break;
						case 1:
							gIdle = IDLE.Idle_Stand12;
							break;
						case 2:
							gIdle = IDLE.Idle_Stand2_ShotGun;
							break;
						default:
							gIdle = IDLE.Idle_Stand1; 
							break;
						}
					}
					else
					{
						// Ground shotgun gangsters roll from Walk_Free through RUN_ShotGun.
						gIdle = (IDLE)UnityEngine.Random.Range((int)IDLE.Walk_Free,(int)IDLE.RUN_ShotGun+1);
					}
				}
			}
			
			
			PlayIdle();
			break;
		case GangsterStateS.ReadyFight:
			if(gReadyFight == READYFIGHT.None)
			{
				if(gunType == GunType.AK47)
				{
					gReadyFight = (READYFIGHT)UnityEngine.Random.Range((int)READYFIGHT.Idle_Crouch_AK47,(int)READYFIGHT.Hide_Stand_Idle_AK47+1);
				}
				else
				{
					gReadyFight = (READYFIGHT)UnityEngine.Random.Range((int)READYFIGHT.Idle_Crouch_ShotGun,(int)READYFIGHT.Hide_Stand_Idle_ShotGun+1);
				}
			}
			
			PlayReadyFight();
			break;
		case GangsterStateS.Hide:
			if(gHide == HIDE.None)
			{
				if(gunType == GunType.AK47)
				{
					if(bTop)
					{
						// Rooftop gangsters skip hiding and wait in ReadyFight instead.
						gState = GangsterStateS.ReadyFight;
					}
					else
					{
						gHide = (HIDE)UnityEngine.Random.Range((int)HIDE.Hide_Stand_Walk_ShotGun,(int)HIDE.Hide_Stand_Walk_AK47+1);
					}
				}
				else
				{
					if(bTop)
					{
						gState = GangsterStateS.ReadyFight;
					}
					else
					{
						gHide = (HIDE)UnityEngine.Random.Range((int)HIDE.RUN_AK47,(int)HIDE.RUN_ShotGun+1);
					}
				}
			}
			
			PlayHide();
			break;
		case GangsterStateS.Fighting:
			if(gFighting == FIGHTING.None)
			{
				// Rooftop gangsters always use the ShootFront families. Ground gangsters take
				// ShootUp when bLookDownMap is set.
				if(bLookDownMap)
				{
					if(gunType == GunType.AK47)
					{
						if(bTop)
						{
							gFighting = (FIGHTING)UnityEngine.Random.Range((int)FIGHTING.Stand_ShootFront_AK47,(int)FIGHTING.Crouch_ShootFront_AK47+1);
						}
						else
						{
							// A moving variant is picked with probability moveFight. For example,
							// 0.25 makes about one fight roll in four walk or run.
							if(UnityEngine.Random.value < moveFight || !bShootPlayer)
							{
								gFighting = (FIGHTING)UnityEngine.Random.Range((int)FIGHTING.Walk_ShootUp_Ak47,(int)FIGHTING.RUN_AK472+1);								
							}
							else
							{
								gFighting = (FIGHTING)UnityEngine.Random.Range((int)FIGHTING.Stand_ShootUp_AK47,(int)FIGHTING.Crouch_ShootUp_Ak47+1);
							}
						}
					}
					else
					{
						if(bTop)
						{
							gFighting = (FIGHTING)UnityEngine.Random.Range((int)FIGHTING.Stand_ShootFront_ShotGun,(int)FIGHTING.Crouch_ShootFront_ShotGun+1);
						}
						else
						{
							if(UnityEngine.Random.value < moveFight || !bShootPlayer)
							{
								gFighting = (FIGHTING)UnityEngine.Random.Range((int)FIGHTING.Walk_ShootUp_ShotGun,(int)FIGHTING.RUN_ShotGun2+1);								
							}
							else
							{
								gFighting = (FIGHTING)UnityEngine.Random.Range((int)FIGHTING.Stand_StootUp_ShotGun,(int)FIGHTING.Crouch_ShootUp_ShotGun+1);
							}
						}
					}
				}
				else
				{
					if(gunType == GunType.AK47)
					{
						if(bTop)
						{
							gFighting = (FIGHTING)UnityEngine.Random.Range((int)FIGHTING.Stand_ShootFront_AK47,(int)FIGHTING.Crouch_ShootFront_AK47+1);
						}
						else
						{
							if(UnityEngine.Random.value < moveFight || !bShootPlayer)
							{
								gFighting = (FIGHTING)UnityEngine.Random.Range((int)FIGHTING.Walk_ShootFront_AK47,(int)FIGHTING.RUN_AK47+1);								
							}
							else
							{
								gFighting = (FIGHTING)UnityEngine.Random.Range((int)FIGHTING.Stand_ShootFront_AK47,(int)FIGHTING.Crouch_ShootFront_AK47+1);
							}
						}
					}
					else
					{
						if(bTop)
						{
							gFighting = (FIGHTING)UnityEngine.Random.Range((int)FIGHTING.Stand_ShootFront_ShotGun,(int)FIGHTING.Crouch_ShootFront_ShotGun+1);
						}
						else
						{
							if(UnityEngine.Random.value < moveFight || !bShootPlayer)
							{
								gFighting = (FIGHTING)UnityEngine.Random.Range((int)FIGHTING.Walk_ShootFront_ShotGun,(int)FIGHTING.RUN_ShotGun+1);		
							}
							else
							{
								gFighting = (FIGHTING)UnityEngine.Random.Range((int)FIGHTING.Stand_ShootFront_ShotGun,(int)FIGHTING.Crouch_ShootFront_ShotGun+1);
							}
						}
					}
				}
			}
			
			PlayFight();
			break;
		case GangsterStateS.Reload:
			// The reload pose follows the last fight variant so crouching or standing carries
			// over. RUN_* fight variants hit the default case, so gReload stays None and no reload
			// clip is played.
			switch(gFighting)
			{
			case FIGHTING.Run_ShootFront_AK47:
			case FIGHTING.Walk_ShootFront_AK47:
			case FIGHTING.Run_ShootUp_AK47:
			case FIGHTING.Walk_ShootUp_Ak47:
				gReload = RELOAD.Run_Reload_AK47;
				break;
			case FIGHTING.Run_ShootFront_ShotGun:
			case FIGHTING.Walk_ShootFront_ShotGun:
			case FIGHTING.Run_ShootUp_ShotGun:
			case FIGHTING.Walk_ShootUp_ShotGun:
				gReload = RELOAD.Run_Reload_ShotGun;
				break;
			case FIGHTING.Stand_ShootFront_AK47:
			case FIGHTING.Stand_ShootUp_AK47:
				gReload = RELOAD.Stand_Reload_AK47;
				break;
			case FIGHTING.Stand_ShootFront_ShotGun:
			case FIGHTING.Stand_StootUp_ShotGun:
				gReload = RELOAD.Stand_Reload_ShotGun;
				break;
			case FIGHTING.Crouch_ShootFront_AK47:
			case FIGHTING.Crouch_ShootUp_Ak47:
				gReload = RELOAD.Crouch_Reload_AK47;
				break;
			case FIGHTING.Crouch_ShootFront_ShotGun:
			case FIGHTING.Crouch_ShootUp_ShotGun:
				gReload = RELOAD.Crouch_Reload_ShotGun;
				break;
			default:
				break;
			}
			
			PlayReload();
			break;
		case GangsterStateS.Die:
			if(gDie == DIE.None)
			{
				// The death pose is chosen and played once, because gDie stays set after this and
				// later calls skip the branch.
				gDie = (DIE)UnityEngine.Random.Range((int)DIE.Die_Crouch_AK47,(int)DIE.Die_RightDown+1);
				PlayDie2();
			}
			break;
		case GangsterStateS.FindingPlayer:
			if(gFindingPlayer == FINDINGPLAYER.None)
			{
				if(gunType == GunType.AK47)
				{
					if(bTop)
					{
						// Rooftop gangsters do not search; they return to ReadyFight and give back
						// their fighting slot.
						gState = GangsterStateS.ReadyFight;
						hasFightingGCount -= 1;
					}
					else
					{
						gFindingPlayer = (FINDINGPLAYER)UnityEngine.Random.Range((int)FINDINGPLAYER.Hide_Stand_Walk_ShotGun,(int)FINDINGPLAYER.Hide_Stand_Walk_AK47+1);
					}
				}
				else
				{
					if(bTop)
					{
						gState = GangsterStateS.ReadyFight;
						hasFightingGCount -= 1;
					}
					else
					{
						gFindingPlayer = (FINDINGPLAYER)UnityEngine.Random.Range((int)FINDINGPLAYER.RUN_AK47,(int)FINDINGPLAYER.RUN_ShotGun+1);
					}
				}
					
			}
			
			PlayFindPlayer();
			break;
		default:
			break;
		}
	}
	
	/// <summary>
	/// Dos the nav mesh agent idle.
	/// </summary>
	private void DoNavMeshAgentIdle()
	{	
		// Walking variants head for moveTarget. Within 1 m horizontally they switch to a standing
		// pose, clear the target and start a 2–5.1 s timer. Standing variants halt the agent until
		// TIMELONG expires, then reset gIdle to None so DoPlay rolls a new pose.
		switch(gIdle)
		{
		case IDLE.Walk_Free:
		case IDLE.RUN_ShotGun:
		case IDLE.Walk_Free2:
			man.Resume();
			man.SetDestination(moveTarget.position);
			
			if(gIdle == IDLE.RUN_ShotGun)
			{
				man.speed = 3.5f;
			}
			else
			{
				man.speed = 1.8f;
			}
			
			if(Distance2Pos(this.transform.position,man.destination) < 1)
			{
				// A shotgun gangster arriving on foot picks any standing pose from Idle_Stand1 to
				// Idle_Stand2_ShotGun.
				gIdle = (IDLE)UnityEngine.Random.Range((int)IDLE.Idle_Stand1,(int)IDLE.Idle_Stand2_ShotGun+1);
				moveTarget = null;
				starTime = Time.time;
				TIMELONG = UnityEngine.Random.Range(2f,5.1f);
			}
			break;
		case IDLE.Walk_Free_AK47:
		case IDLE.RUN_AK47:
			man.Resume();
			man.SetDestination(moveTarget.position);
			
			if(gIdle == IDLE.RUN_AK47)
			{
				man.speed = 3.5f;
			}
			else
			{
				man.speed = 1.8f;
			}
				
			if(Distance2Pos(this.transform.position,man.destination) < 1)
			{
				gIdle = IDLE.Idle_Stand12;
				moveTarget = null;
				starTime = Time.time;
				TIMELONG = UnityEngine.Random.Range(2f,5.1f);
			}
			break;
		default:
			if(man.isOnNavMesh)
			{
				man.Stop();
			}
			
			// A fresh 5.5–10.5 s timer starts only if arrival has not already started the shorter
			// 2–5.1 s one.
			if(starTime == 0)
			{
				starTime = Time.time;
			
				TIMELONG = UnityEngine.Random.Range(5.5f,10.5f);
			}
		
			if(Time.time - starTime >= TIMELONG)
			{			
				gIdle = IDLE.None;
				starTime = 0;
			}
			break;
		}
	}
	
	/// <summary>
	/// Picks a hide point once and walks to it. Because of the &amp;&amp;, TowardPlayer2 only runs,
	/// and so turning only starts, once the gangster is within 1 m. It moves to ReadyFight when the
	/// turn has settled. This check uses full 3D distance, unlike Distance2Pos.
	/// </summary>
	private void DoHide()
	{
		if(!hideTarget)
		{
			hideTarget = hidePoints[UnityEngine.Random.Range(0,hidePoints.Length)].transform;
		}
		
		man.Resume();
		man.SetDestination(hideTarget.position);
		
		if(UnityEngine.Vector3.Distance(this.transform.position,man.destination) < 1
			&& !TowardPlayer2())
		{
			gState = GangsterStateS.ReadyFight;
		}
	}
	
	/// <summary>
	/// Shoots the gun 射击
	/// </summary>
	private void ShootGun()
	{
		// The first call only starts the clock. A shot fires on the first call where the elapsed
		// time reaches shootTimeInterval, for example after 0.8 s.
		if(beginShootTime == 0)
		{
			beginShootTime = Time.time;
		}
		
		if(Time.time - beginShootTime >= shootTimeInterval)
		{
			//当玩家在巷子中，敌人不会射击
			if(PlayUI.playUIScript.bHide)
			{
				return;
			}
			
			// If the line cast is blocked, FindPlayer switches gState to FindingPlayer, but the
			// shot below still fires on this call.
			FindPlayer();
			
			fireEffect.transform.position = shootPos.position;
			fireEffect.transform.rotation = shootPos.rotation;
			fireEffectParticleSystem.Play();
			
			if(!playerObj)
			{
				playerObj = GameObject.FindGameObjectWithTag("Player");
			}
			
			// A hit sends ApplyDamage to the player and draws the tracer at the aim point. A miss
			// draws the tracer at a point shifted up to 0.8 in x and y.
			if(UnityEngine.Random.value <= hitPlayRandom)
			{
				playerObj.SendMessage("ApplyDamage",attackforce,SendMessageOptions.DontRequireReceiver);
				
				//显示子弹到玩家的射击线
				UnityEngine.Object.Instantiate(GamePlayR.gameRes.lineEf,shootPos.transform.position,UnityEngine.Quaternion.LookRotation(-shootPos.transform.position + towardPlayer.position));
			}
			else
			{
				Vector3 targetPos = towardPlayer.position;			
				targetPos.y = targetPos.y + UnityEngine.Random.Range(-0.8f,0.8f);
				targetPos.x = targetPos.x + UnityEngine.Random.Range(-0.8f,0.8f);
				
				UnityEngine.Transform lineEff = UnityEngine.Object.Instantiate(GamePlayR.gameRes.lineEf,shootPos.transform.position,UnityEngine.Quaternion.LookRotation(-shootPos.transform.position + targetPos)) as UnityEngine.Transform;
			}
			
			// One bullet per shot, so a clip lasts 20 shots. The clock restarts from this shot.
			bulletsPerClip -= 1;
			beginShootTime = Time.time;
			
			if(gunType == GunType.AK47)
			{
				SendMessage("AK47ShootSound");
			}
			else
			{
				SendMessage("GunShootSound");
			}
		}
		
		//射击完成进入reload状态
		if(bulletsPerClip <= 0)
		{
			// Clearing the clock means the first call after reloading waits a full interval again.
			gState = GangsterStateS.Reload;
			beginShootTime = 0;
			
			if(gunType == GunType.AK47)
			{
				SendMessage("AK47ClipSound");
			}
			else
			{
				SendMessage("GunClipSound");
			}
		}
	}

	/// <summary>
	/// Reloads the complete.重装完成
	/// </summary>
	private void ReloadComplete()
	{
		// A dead gangster ignores a late reload completion and keeps its Die state.
		if(gState != GangsterStateS.Die)
		{
			bulletsPerClip = 20;		
			gState = GangsterStateS.Fighting;
		}
	}
	
	
	/// <summary>
	/// Dos the nav mesh agent fighting.
	/// </summary>
	private void DoNavMeshAgentReadyFight()
	{
		// ReadyFight only holds the agent still. Leaving it is DoAI's job, once a fighting slot is
		// free.
		if(man.isOnNavMesh)
		{
			man.Stop();
		}
	}
	
	/// <summary>
	/// Moving fight variants walk or run to moveTarget and then switch to the stationary variant of
	/// the same family. Stationary variants hold position for TIMELONG and then reset to None. In
	/// every case the gangster turns toward the player and shoots whenever TowardPlayer allows.
	/// </summary>
	private void DoNavMeshAgentFighting()
	{
		//敌人站定一段时间 射击.然后移动到下一个位置
		switch(gFighting)
		{
		case FIGHTING.Walk_ShootFront_AK47:
		case FIGHTING.Run_ShootFront_AK47:
		case FIGHTING.RUN_AK47:
			man.Resume();
			man.SetDestination(moveTarget.position);
			
			if(gFighting == FIGHTING.Walk_ShootFront_AK47)
			{
				man.speed = 1.8f;
			}
			else
			{
				man.speed = 3.5f;
			}
				
			if(Distance2Pos(this.transform.position,man.destination) < 1)
			{
				// On arrival the gangster switches to a stand or crouch front shot and holds it
				// for 5.1–10.1 s.
				gFighting = (FIGHTING)UnityEngine.Random.Range((int)FIGHTING.Stand_ShootFront_AK47,(int)FIGHTING.Crouch_ShootFront_AK47+1);
				
				moveTarget = null;
				starTime = Time.time;
				
				TIMELONG = UnityEngine.Random.Range(5.1f,10.1f);
			}
			
			// Re-rolled every frame, so ShootGun fires on the first frame where the elapsed time
			// exceeds that frame's roll.
			setGunProperty();
			break;
		case FIGHTING.Walk_ShootFront_ShotGun:
		case FIGHTING.Run_ShootFront_ShotGun:
		case FIGHTING.RUN_ShotGun:
			man.Resume();
			man.SetDestination(moveTarget.position);
			
			if(gFighting == FIGHTING.Walk_ShootFront_ShotGun)
			{
				man.speed = 1.8f;
			}
			else
			{
				man.speed = 3.5f;
			}
				
			if(Distance2Pos(this.transform.position,man.destination) < 1)
			{
				gFighting = (FIGHTING)UnityEngine.Random.Range((int)FIGHTING.Stand_ShootFront_ShotGun,(int)FIGHTING.Crouch_ShootFront_ShotGun+1);
				
				moveTarget = null;
				starTime = Time.time;
				
				TIMELONG = UnityEngine.Random.Range(5.1f,10.1f);
			}
			
			setGunProperty();
			break;
		case FIGHTING.Walk_ShootUp_Ak47:
		case FIGHTING.Run_ShootUp_AK47:
		case FIGHTING.RUN_AK472:
			man.Resume();
			man.SetDestination(moveTarget.position);
			
			if(gFighting == FIGHTING.Walk_ShootUp_Ak47)
			{
				man.speed = 1.8f;
			}
			else
			{
				man.speed = 3.5f;
			}
				
			if(Distance2Pos(this.transform.position,man.destination) < 1)
			{
				gFighting = (FIGHTING)UnityEngine.Random.Range((int)FIGHTING.Stand_ShootUp_AK47,(int)FIGHTING.Crouch_ShootUp_Ak47+1);
				
				moveTarget = null;
				starTime = Time.time;
				
				TIMELONG = UnityEngine.Random.Range(5.1f,10.1f);
			}
			
			setGunProperty();
			break;
		case FIGHTING.Walk_ShootUp_ShotGun:
		case FIGHTING.Run_ShootUp_ShotGun:
		case FIGHTING.RUN_ShotGun2:
			man.Resume();
			man.SetDestination(moveTarget.position);
			
			if(gFighting == FIGHTING.Walk_ShootUp_ShotGun)
			{
				man.speed = 1.8f;
			}
			else
			{
				man.speed = 3.5f;
			}
				
			if(Distance2Pos(this.transform.position,man.destination) < 1)
			{
				gFighting = (FIGHTING)UnityEngine.Random.Range((int)FIGHTING.Stand_StootUp_ShotGun,(int)FIGHTING.Crouch_ShootUp_ShotGun+1);
				
				moveTarget = null;
				starTime = Time.time;
				
				TIMELONG = UnityEngine.Random.Range(5.1f,10.1f);
			}
			
			setGunProperty();
			break;
		case FIGHTING.Stand_ShootFront_AK47:
		case FIGHTING.Crouch_ShootFront_AK47:
		case FIGHTING.Stand_ShootFront_ShotGun:
		case FIGHTING.Crouch_ShootFront_ShotGun:
		case FIGHTING.Stand_ShootUp_AK47:
		case FIGHTING.Crouch_ShootUp_Ak47:
		case FIGHTING.Stand_StootUp_ShotGun:
		case FIGHTING.Crouch_ShootUp_ShotGun:
			//敌人站定射击
			if(man.isOnNavMesh)
			{
				man.Stop();
			}
			
			if(starTime == 0)
			{
				starTime = Time.time;
			
				TIMELONG = UnityEngine.Random.Range(5.5f,10.5f);
			}
		
			// Once the hold expires, gFighting resets to None, so DoPlay may roll a moving variant
			// next.
			if(Time.time - starTime >= TIMELONG)
			{			
				gFighting = FIGHTING.None;
				starTime = 0;
			}
			
			setGunProperty();
			break;
		default:
			break;
		}
		
		// TowardPlayer turns a step each frame. It returns false once facing is settled, or on its
		// 0.8 s allowance while still turning.
		if(!TowardPlayer())
		{
			ShootGun();
		}
	}
	
	/// <summary>
	/// Runs a 3–5 s timer that drops moveTarget on expiry so a new search point is chosen. While
	/// walking, FindPlayer is cast every frame. The first clear line of sight puts the gangster
	/// back into Fighting with a stationary front-shot pose.
	/// </summary>
	private void DoNavMeshAgentFindingPlayer()
	{
		if(!playerObj)
		{
			playerObj = GameObject.FindGameObjectWithTag("Player");
		}
		
		if(starTime == 0)
		{
			starTime = Time.time;
		
			TIMELONG = UnityEngine.Random.Range(3f,5f);
		}
	
		if(Time.time - starTime >= TIMELONG)
		{			
			moveTarget = null;
			
			starTime = 0;
		}
		
		switch(gFindingPlayer)
		{
		case FINDINGPLAYER.Hide_Stand_Walk_AK47:
		case FINDINGPLAYER.RUN_AK47:
			if(moveTarget)
			{
				man.Resume();
				man.SetDestination(moveTarget.position);
			}
					
			if(gFindingPlayer == FINDINGPLAYER.Hide_Stand_Walk_AK47)
			{
				man.speed = 1.8f;
			}
			else
			{
				man.speed = 3.5f;
			}
			
			// True when the cast reaches the Player or hits nothing. On false, FindPlayer has
			// already kept gState at FindingPlayer.
			if(FindPlayer())
			{
				gState = GangsterStateS.Fighting;
				gFighting = (FIGHTING)UnityEngine.Random.Range((int)FIGHTING.Stand_ShootFront_AK47,(int)FIGHTING.Crouch_ShootFront_AK47+1);
				
				moveTarget = null;
				starTime = Time.time;
				
				TIMELONG = UnityEngine.Random.Range(5.1f,10.1f);
			}
			
			// Reaching the point clears it, so DoNavMeshAgent picks another one on the next frame.
			if(Distance2Pos(this.transform.position,man.destination) < 1)
			{
				moveTarget = null;
			}
			
			setGunProperty();
			break;
		case FINDINGPLAYER.Hide_Stand_Walk_ShotGun:
		case FINDINGPLAYER.RUN_ShotGun:
			if(moveTarget)
			{
				man.Resume();
				man.SetDestination(moveTarget.position);
			}
					
			if(gFindingPlayer == FINDINGPLAYER.Hide_Stand_Walk_ShotGun)
			{
				man.speed = 1.8f;
			}
			else
			{
				man.speed = 3.5f;
			}
			
			if(FindPlayer())
			{
				gState = GangsterStateS.Fighting;
				gFighting = (FIGHTING)UnityEngine.Random.Range((int)FIGHTING.Stand_ShootFront_ShotGun,(int)FIGHTING.Crouch_ShootFront_ShotGun+1);
				
				moveTarget = null;
				starTime = Time.time;
				
				TIMELONG = UnityEngine.Random.Range(5.1f,10.1f);
			}
			
			if(Distance2Pos(this.transform.position,man.destination) < 1)
			{
				moveTarget = null;
			}
			
			setGunProperty();
			break;
		default:
			break;
		}
	}
	
	/// <summary>
	/// Chooses a new roaming target with even odds between free points and hide points, then runs
	/// the movement handler for the current state. States without a handler, such as Reload and
	/// Die, skip movement.
	/// </summary>
	private void DoNavMeshAgent()
	{
		if(!moveTarget)
		{
			//从移动点里面随机获取一个
			Transform mTarget;
			if(UnityEngine.Random.value > 0.5f)
			{
				mTarget = gangsterPoints[UnityEngine.Random.Range(0,gangsterPoints.Length)];
			}
			else
			{
				mTarget = hidePoints[UnityEngine.Random.Range(0,hidePoints.Length)];
			}
			
			// Point transforms destroyed since loading compare as null and are skipped; the next
			// frame tries again.
			if(mTarget)
			{
				moveTarget = mTarget.transform;
			}
		}
		
		switch(gState)
		{
		case GangsterStateS.Idle:
			DoNavMeshAgentIdle();
			break;
		case GangsterStateS.Fighting:
			DoNavMeshAgentFighting();
			break;
		case GangsterStateS.ReadyFight:
			DoNavMeshAgentReadyFight();
			break;
		case GangsterStateS.Hide:
			DoHide();
			break;
		case GangsterStateS.FindingPlayer:
			DoNavMeshAgentFindingPlayer();
			break;
		default:
			break;
		}
	}
	
	/// <summary>
	/// During a crossfire, an init or ReadyFight gangster takes a fighting slot while fewer than
	/// fightingGCount are taken. With fightingGCount at 1, DoAI lets in one at a time. Once the
	/// slots are full, gangsters still in init are sent to Hide. Idle gangsters are not promoted
	/// here.
	/// </summary>
	private void DoAI()
	{
		if(crossFireState == CrossFireState.CrossFire)
		{
			if(hasFightingGCount < fightingGCount)
			{
				if(gState == GangsterStateS.init || gState == GangsterStateS.ReadyFight)
				{
					gState = GangsterStateS.Fighting;
					hasFightingGCount += 1;
				}
			}
			else
			{
				if(gState == GangsterStateS.init)
				{
					gState = GangsterStateS.Hide;
				}
			}
		}
	}
	
	
	/// <summary>
	/// The first hit on any gangster starts the crossfire for all of them. A non-fighting gangster
	/// then has a 50% chance to jump straight into Fighting, which does not check fightingGCount.
	/// </summary>
	public void ApplyDamage(bool bHitHead)
	{
		if(gState != GangsterStateS.Die)
		{
			if(crossFireState == CrossFireState.Init)
			{
				crossFireState = CrossFireState.CrossFire;
			}
			
			if(gState != GangsterStateS.Fighting && UnityEngine.Random.value > 0.5f)
			{
				// Reload and FindingPlayer already hold a fighting slot; any other state takes one.
				if(gState != GangsterStateS.Reload && gState != GangsterStateS.FindingPlayer)
				{
					hasFightingGCount += 1;
				}
				gState = GangsterStateS.Fighting;
			}
			
			hitedCount++;
			
			Killed(bHitHead);
		}
	}
	
	/// <summary>
	/// Roles the DIe. 敌人死亡
	/// </summary>
	protected void RoleDIe()
	{
		// Coins come from the hit count, not from the rewardCoins field set in Start. They are
		// added to the level total and the player's coins, and shown on screen.
		int rewardCoins = 0;
		
		rewardCoins = NumericalZombieModeManager.rewardCoins(hitedCount);

		GameManagerR.rewardCoins += rewardCoins;
		
		PlayerRManager.player.coins += rewardCoins;
		QDT.qdt.ShowCoins(rewardCoins);
	}
	
	/// <summary>
	/// Killed the specified bHitHead.
	/// </summary>
	/// <param name="bHitHead">If set to <c>true</c> b hit head.</param>
	public void Killed(bool bHitHead)
	{
		// Damage is attackPower × defense, doubled for a headshot. For example, attackPower 30
		// with defense 0.5 deals 15, so 100 health takes 7 body shots, or 4 headshots at 30 each.
		if(bHitHead)
		{		
			gBlood -= 2 * GameR.weaponManager.GetCurSelectWeapon().attackPower * defense;
		}
		else
		{
			gBlood -= GameR.weaponManager.GetCurSelectWeapon().attackPower * defense;
		}
		
		if(gBlood > 0)
		{
			// The health bar takes a 0–1 fraction, so 40 health shows as 0.4.
			QDT.qdt.showEnemyBlood(0.01f * gBlood);
			
			//播放敌人被射击中的声音
			GameSoundResPlayR.gameSoundResPlayR.PlayHit();
		}
		else
		{
			gBlood = 0;
			
			if(bHitHead)
			{
				QDT.qdt.ShowHeadShot();
				
				GangsterManagerS.headshots += 1;
				
				GameSoundResPlayR.gameSoundResPlayR.PlayNiceSound();
			}
			
			//播放钱取出音
			GameSoundResPlayR.gameSoundResPlayR.PlayMoneyTake();
			
			RoleDIe();
		
			GangsterManagerS.gCountKilled_DefaultMode += 1;
			
			QDT.qdt.showEnemyBlood(0);
			
			// After the retag, the search for "Gangsters" below no longer finds this gangster.
			gameObject.tag = "GangstersDeath";
			
			if(man.isOnNavMesh)
			{
				man.Stop();
			}
			
			//销毁
			if(man)
			{
				UnityEngine.Object.Destroy(man);
				man = null;
			}
			
			// The slot counters are freed here, before gState becomes Die, because the check needs
			// the old state. A searching gangster still holds its fighting slot.
			if(gState == GangsterStateS.Fighting || gState == GangsterStateS.Reload || gState == GangsterStateS.FindingPlayer)
			{
				hasFightingGCount -= 1;
			}
			else if(gState == GangsterStateS.ReadyFight)
			{
				hasReadyFightGCount -= 1;
			}
			
			// Setting Die makes ApplyDamage ignore further hits and makes DoPlay pick a death pose
			// once.
			gState = GangsterStateS.Die;
			
			//播放敌人死亡的声音
			GameSoundResPlayR.gameSoundResPlayR.PlayGDie();
			
			//判断该曲杀死了多少个敌人,判断游戏是否结束
			GameObject[] gangsters = GameObject.FindGameObjectsWithTag("Gangsters");
			// When no gangster tagged "Gangsters" remains, the level is won if the kill count has
			// reached the level quota. Otherwise the next wave is spawned.
			if(gangsters.Length == 0)
			{
				if(GangsterManagerS.gCountKilled_DefaultMode >= GangsterManagerS.gCountOneLevel_DefaultMode)
				{
					GameR.gameManager.SetbGameOver(true);
					GameR.gameManager.SetbWin(true);
					
					OverUI.overUIScript.ShowGameOver(0);
				}
				else
				{
					GangsterManagerS.gangsterManagerScript.makeGangstersWaveDefaultMode();
				}
			}
		}
	}
	
	/// <summary>
	/// Resets the gangster静态对象可能会跨游戏资源 注意
	/// </summary>
	public static void ResetGangster()
	{
		// These counters are static and outlive any single gangster, so they must be cleared
		// before a new game or they start from old values.
		hasFightingGCount = 0;
		hasReadyFightGCount = 0;
	}
	
	/// <summary>
	/// Maps each idle variant to a clip. DontRequireReceiver means no error is logged if no
	/// component handles playAnimByName. The run variants also set the agent's speed.
	/// </summary>
	private void PlayIdle()
	{
		switch(gIdle)
		{
		case IDLE.Walk_Free:
			SendMessage("playAnimByName","Rifle_WalkFwdLoop",SendMessageOptions.DontRequireReceiver);
			break;
		case IDLE.Walk_Free2:
			SendMessage("playAnimByName","Rifle_WalkBwdLoop",SendMessageOptions.DontRequireReceiver);
			break;
		case IDLE.Idle_Stand1:
		case IDLE.Idle_Stand12:
			SendMessage("playAnimByName","Rifle_Idle",SendMessageOptions.DontRequireReceiver);
			break;
		case IDLE.Idle_Stand2_ShotGun:
			SendMessage("playAnimByName","Rifle_CrouchLoop",SendMessageOptions.DontRequireReceiver);
			break;
		case IDLE.Walk_Free_AK47:
			SendMessage("playAnimByName","Rifle_WalkBwdLoop",SendMessageOptions.DontRequireReceiver);
			break;
		case IDLE.RUN_AK47:
			man.speed = 3.5f;
			SendMessage("playAnimByName","Rifle_RunFwdLoop",SendMessageOptions.DontRequireReceiver);
			break;
		case IDLE.RUN_ShotGun:
			man.speed = 3.5f;
			SendMessage("playAnimByName","Rifle_RunBwdLoop",SendMessageOptions.DontRequireReceiver);
			break;
		}
	}
	
	/// <summary>
	/// Several variants share the same clip, so the variant mostly matters for the reload and fight
	/// choices.
	/// </summary>
	private void PlayReadyFight()
	{
		switch(gReadyFight)
		{
		case READYFIGHT.Idle_Crouch_AK47:
			SendMessage("playAnimByName","Rifle_Idle",SendMessageOptions.DontRequireReceiver);
			break;
		case READYFIGHT.Idle_Stand_AK47:
			SendMessage("playAnimByName","Rifle_CrouchLoop",SendMessageOptions.DontRequireReceiver);
			break;
		case READYFIGHT.Hide_Stand_Idle_AK47:
			SendMessage("playAnimByName","Rifle_CrouchLoop",SendMessageOptions.DontRequireReceiver);
			break;
		case READYFIGHT.Idle_Crouch_ShotGun:
			SendMessage("playAnimByName","Rifle_Idle",SendMessageOptions.DontRequireReceiver);
			break;
		case READYFIGHT.Idle_Stand_ShotGun:
			SendMessage("playAnimByName","Rifle_CrouchLoop",SendMessageOptions.DontRequireReceiver);
			break;
		case READYFIGHT.Hide_Stand_Idle_ShotGun:
			SendMessage("playAnimByName","Rifle_CrouchLoop",SendMessageOptions.DontRequireReceiver);
			break;
		}
	}
	
	/// <summary>
	/// Sets the agent's speed per variant, so how fast the gangster hides follows its animation.
	/// </summary>
	private void PlayHide()
	{
		switch(gHide)
		{
		case HIDE.Hide_Stand_Walk_ShotGun:
			man.speed = 1.8f;
			SendMessage("playAnimByName","Rifle_WalkFwdLoop",SendMessageOptions.DontRequireReceiver);
			break;
		case HIDE.Hide_Stand_Walk_AK47:
			man.speed = 1.8f;
			SendMessage("playAnimByName","Rifle_WalkBwdLoop",SendMessageOptions.DontRequireReceiver);
			break;
		case HIDE.RUN_AK47:
			man.speed = 3.5f;
			SendMessage("playAnimByName","Rifle_RunBwdLoop",SendMessageOptions.DontRequireReceiver);
			break;
		case HIDE.RUN_ShotGun:
			man.speed = 3.5f;
			SendMessage("playAnimByName","Rifle_RunFwdLoop",SendMessageOptions.DontRequireReceiver);
			break;
		}
	}
	
	private void PlayFindPlayer()
	{
		switch(gFindingPlayer)
		{
		case FINDINGPLAYER.Hide_Stand_Walk_ShotGun:
			man.speed = 1.8f;
			SendMessage("playAnimByName","Rifle_WalkFwdLoop",SendMessageOptions.DontRequireReceiver);
			break;
		case FINDINGPLAYER.Hide_Stand_Walk_AK47:
			man.speed = 1.8f;
			SendMessage("playAnimByName","Rifle_WalkBwdLoop",SendMessageOptions.DontRequireReceiver);
			break;
		case FINDINGPLAYER.RUN_AK47:
			man.speed = 3.5f;
			SendMessage("playAnimByName","Rifle_RunBwdLoop",SendMessageOptions.DontRequireReceiver);
			break;
		case FINDINGPLAYER.RUN_ShotGun:
			man.speed = 3.5f;
			SendMessage("playAnimByName","Rifle_RunFwdLoop",SendMessageOptions.DontRequireReceiver);
			break;
		}
	}
	
	/// <summary>
	/// All stationary variants share two clips: a short burst for Stand and a long burst for
	/// Crouch.
	/// </summary>
	private void PlayFight()
	{
		switch(gFighting)
		{
		case FIGHTING.Walk_ShootFront_AK47:
			SendMessage("playAnimByName","Rifle_StrafeLeftLoop",SendMessageOptions.DontRequireReceiver);
			break;
		case FIGHTING.Run_ShootFront_AK47:
			SendMessage("playAnimByName","Rifle_StrafeRightLoop",SendMessageOptions.DontRequireReceiver);
			break;
		case FIGHTING.Stand_ShootFront_AK47:
				SendMessage("playAnimByName","Rifle_ShootBurst",SendMessageOptions.DontRequireReceiver);
			break;
		case FIGHTING.Crouch_ShootFront_AK47:
				SendMessage("playAnimByName","Rifle_ShootBurstLong",SendMessageOptions.DontRequireReceiver);
			break;
		case FIGHTING.Walk_ShootFront_ShotGun:
			SendMessage("playAnimByName","Rifle_StrafeLeftLoop",SendMessageOptions.DontRequireReceiver);
			break;
		case FIGHTING.Run_ShootFront_ShotGun:
			SendMessage("playAnimByName","Rifle_StrafeRunLeftLoop",SendMessageOptions.DontRequireReceiver);
			break;
		case FIGHTING.Stand_ShootFront_ShotGun:
				SendMessage("playAnimByName","Rifle_ShootBurst",SendMessageOptions.DontRequireReceiver);
			break;
		case FIGHTING.Crouch_ShootFront_ShotGun:
				SendMessage("playAnimByName","Rifle_ShootBurstLong",SendMessageOptions.DontRequireReceiver);
			break;
		case FIGHTING.Walk_ShootUp_Ak47:
			SendMessage("playAnimByName","Rifle_StrafeLeftLoop",SendMessageOptions.DontRequireReceiver);
			break;
		case FIGHTING.Run_ShootUp_AK47:
			SendMessage("playAnimByName","Rifle_StrafeRunRightLoop",SendMessageOptions.DontRequireReceiver);
			break;
		case FIGHTING.Stand_ShootUp_AK47:
				SendMessage("playAnimByName","Rifle_ShootBurst",SendMessageOptions.DontRequireReceiver);
			break;
		case FIGHTING.Crouch_ShootUp_Ak47:
				SendMessage("playAnimByName","Rifle_ShootBurstLong",SendMessageOptions.DontRequireReceiver);
			break;
		case FIGHTING.Walk_ShootUp_ShotGun:
			SendMessage("playAnimByName","Rifle_StrafeRightLoop",SendMessageOptions.DontRequireReceiver);
			break;
		case FIGHTING.Run_ShootUp_ShotGun:
			SendMessage("playAnimByName","Rifle_StrafeRunRightLoop",SendMessageOptions.DontRequireReceiver);
			break;
		case FIGHTING.Stand_StootUp_ShotGun:
				SendMessage("playAnimByName","Rifle_ShootBurst",SendMessageOptions.DontRequireReceiver);
			break;
		case FIGHTING.Crouch_ShootUp_ShotGun:
				SendMessage("playAnimByName","Rifle_ShootBurstLong",SendMessageOptions.DontRequireReceiver);
			break;
		case FIGHTING.RUN_AK47:
			SendMessage("playAnimByName","Rifle_RunBwdLoop",SendMessageOptions.DontRequireReceiver);
			break;
		case FIGHTING.RUN_AK472:
			SendMessage("playAnimByName","Rifle_RunFwdLoop",SendMessageOptions.DontRequireReceiver);
			break;
		case FIGHTING.RUN_ShotGun:
		case FIGHTING.RUN_ShotGun2:
			SendMessage("playAnimByName","Rifle_RunFwdLoop",SendMessageOptions.DontRequireReceiver);
			break;
		}
	}
	
	/// <summary>
	/// Clears gReload after each call, so DoPlay's Reload branch recomputes it from gFighting on
	/// every call.
	/// </summary>
	private void PlayReload()
	{
		switch(gReload)
		{
		case RELOAD.Run_Reload_AK47:
			SendMessage("playAnimByName","Rifle_Reload_2",SendMessageOptions.DontRequireReceiver);
			break;
		case RELOAD.Stand_Reload_AK47:
			SendMessage("playAnimByName","Rifle_Reload_2",SendMessageOptions.DontRequireReceiver);
			break;
		case RELOAD.Crouch_Reload_AK47:
			SendMessage("playAnimByName","Rifle_Reload_2",SendMessageOptions.DontRequireReceiver);
			break;
		case RELOAD.Run_Reload_ShotGun:
			SendMessage("playAnimByName","Rifle_Reload_2",SendMessageOptions.DontRequireReceiver);
			break;
		case RELOAD.Stand_Reload_ShotGun:
			SendMessage("playAnimByName","Rifle_Reload_2",SendMessageOptions.DontRequireReceiver);
			break;
		case RELOAD.Crouch_Reload_ShotGun:
			SendMessage("playAnimByName","Rifle_Reload_2",SendMessageOptions.DontRequireReceiver);
			break;
		}
		
		gReload = RELOAD.None;
	}
	
	private void PlayDie2()
	{
		switch(gDie)
		{
		case DIE.Die_Crouch_AK47:
			SendMessage("playAnimByName","Rifle_Death_3",SendMessageOptions.DontRequireReceiver);
			break;
		case DIE.Die_Crouch_ShotGun:
			SendMessage("playAnimByName","Rifle_Death_L",SendMessageOptions.DontRequireReceiver);
			break;
		case DIE.Die_FrontDown:
			SendMessage("playAnimByName","Rifle_Death_R",SendMessageOptions.DontRequireReceiver);
			break;
		case DIE.Die_BackDown:
			SendMessage("playAnimByName","Rifle_Death_3",SendMessageOptions.DontRequireReceiver);
			break;
		case DIE.Die_LeftDown:
			SendMessage("playAnimByName","Rifle_Death_L",SendMessageOptions.DontRequireReceiver);
			break;
		case DIE.Die_RightDown:
			SendMessage("playAnimByName","Rifle_Death_R",SendMessageOptions.DontRequireReceiver);
			break;
		}
		
		// Sent without DontRequireReceiver, so Unity logs an error if nothing on this object
		// handles PlayerdDie.
		SendMessage("PlayerdDie");
	}

	/// <summary>
	/// Rotates a fraction of the way toward the aim point each call; t = deltaTime × 5 is about
	/// 0.083 at 60 fps. Returns true while the yaw changed by more than 0.1° this call, meaning the
	/// gangster is still turning. Because euler angles wrap, a step across 0/360 also counts as
	/// turning.
	/// </summary>
	private bool TowardPlayer2()
	{
		if(!towardPlayer)
		{
			// Looked up once by tag and cached in the static field for all gangsters.
			towardPlayer = GameObject.FindGameObjectWithTag("TowardTo").transform;
		}
		
		Quaternion targetRot = Quaternion.LookRotation(towardPlayer.position - transform.position,Vector3.up);//敌人朝向玩家的四元数
		Vector3 vecTransform = transform.rotation.eulerAngles;//敌人欧拉角
		
		transform.rotation = Quaternion.Slerp(transform.rotation,targetRot,Time.deltaTime * 5);
		
		vecTransform -= transform.rotation.eulerAngles;
		if(Mathf.Abs(vecTransform.y) > 0.1f)
		{
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// Turns toward the aim point the same way as TowardPlayer2. It returns false when the turn has
	/// settled, and also once every 0.8 s while still turning, so DoNavMeshAgentFighting can shoot
	/// during long turns.
	/// </summary>
	private bool TowardPlayer()
	{
		if(!towardPlayer)
		{
			towardPlayer = GameObject.FindGameObjectWithTag("TowardTo").transform;
		}
		
		Quaternion targetRot = Quaternion.LookRotation(towardPlayer.position - transform.position,Vector3.up);//敌人朝向玩家的四元数
		Vector3 vecTransform = transform.rotation.eulerAngles;//敌人欧拉角
		
		transform.rotation = Quaternion.Slerp(transform.rotation,targetRot,Time.deltaTime * 5);
		
		vecTransform -= transform.rotation.eulerAngles;
		if(Mathf.Abs(vecTransform.y) > 0.1f)
		{
			if(Time.time - intervalShootingTime > 0.8f)
			{
				intervalShootingTime = Time.time;
				
				return false;
			}
			
			return true;
		}
		
		return false;
	}
	
	private float Distance2Pos(Vector3 pos1,Vector3 pos2)
	{
		// Flattens both points to y = 0 so only the horizontal distance counts. The Vector3
		// arguments are copies, so the caller's values are unchanged.
		pos1.y = pos2.y = 0;
		return Vector3.Distance(pos1,pos2);
	}
	
	/// <summary>
	/// Finds the player.测试敌人的射线是否能打到玩家
	/// </summary>
	/// <returns><c>true</c>, if player was found, <c>false</c> otherwise.</returns>
	private bool FindPlayer()
	{
		if(!towardPlayer)
		{
			towardPlayer = GameObject.FindGameObjectWithTag("TowardTo").transform;
		}
		
		Vector3 targetPos = towardPlayer.position;
		RaycastHit hit;
		// Casts from the shotgun muzzle to the aim point. Any non-Player collider in between sets
		// FindingPlayer as a side effect and returns false. A Player hit, or no hit at all,
		// returns true.
		if(Physics.Linecast(shotGunShootPos.position,targetPos,out hit))
		{
			if(hit.collider.gameObject.tag != "Player")
			{
				gState = GangsterStateS.FindingPlayer;
				
				Debug.Log("noplayer" + hit.collider.gameObject.tag);
				
				return false;
			}
			
			Debug.Log("findplayer");
			return true;
		}
		
		Debug.Log("findplayer tttt");
		return true;
	}
}

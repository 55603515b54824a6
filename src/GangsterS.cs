/*
 * Runs one enemy as a per-frame state machine. Update calls DoPlay, which picks a random sub-state
 * whenever the current one is None and plays its animation. It then calls DoNavMeshAgent, which
 * moves the NavMeshAgent and advances timers, and DoAI, which moves enemies into combat once the
 * shared crossFireState turns to CrossFire. Static fields are shared by every enemy: the point
 * arrays, the aim point, the player object and the fighting counters. ApplyDamage, Killed and
 * DoPlay's FindingPlayer branch must keep those counters balanced, and ResetGangster zeroes them.
 * A kill pays coins and, once no object tagged Gangsters is left, ends the level or requests
 * another wave.
 */
using System;
using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// 匪徒行为;
/// 匪徒的巡逻、射击、死亡、等行为都集中在此;
/// 匪徒只会射击到玩家;
/// </summary>
public class GangsterS : MonoBehaviour
{

    /// <summary>
    /// Shared by every enemy. The first hit taken by any enemy in ApplyDamage switches it from
    /// Normal to CrossFire. From then on, DoAI on every enemy starts promoting Idle and ReadyFight
    /// enemies into combat.
    /// </summary>
    public static CrossFireState crossFireState;
    CharacterController cc;
    /// <summary>
    /// Particle object that ShootGun moves to the muzzle before each shot. Start reads its
    /// ParticleSystem, so the object must carry one.
    /// </summary>
    public GameObject fireEffect;
    /// <summary>
    /// Muzzle point for the AK47 build. Start copies it into shootPos when that gun is rolled.
    /// </summary>
    public Transform ak47ShootPos;
    /// <summary>
    /// Muzzle point for the shotgun build. FindPlayer also uses it as the line-of-sight origin,
    /// whichever gun was rolled.
    /// </summary>
    public Transform shotGunShootPos;
    /// <summary>
    /// 开火特效
    /// </summary>
    private ParticleSystem fireEffectParticleSystem;
    /// <summary>
    /// Muzzle chosen in Start from the rolled gun. ShootGun places the fire effect here and starts
    /// each tracer from it.
    /// </summary>
    private Transform shootPos;
    /// <summary>
    /// 匪徒的状态;
    /// </summary>
    public GangsterStateS gState;
    /// <summary>
    /// 站在安全区;
    /// </summary>
    public IDLE gIdle;

    /// <summary>
    /// Pose used while in ReadyFight. DoPlay rolls it only while it is None.
    /// </summary>
    public READYFIGHT gReadyFight;

    /// <summary>
    /// Sub-state while Fighting. A moving variant turns into a standing or crouching variant of the
    /// same family on arrival. A standing variant returns to None after TIMELONG, so DoPlay
    /// re-rolls it. The Reload branch of DoPlay also reads it to choose the matching reload pose.
    /// </summary>
    public FIGHTING gFighting;

    /// <summary>
    /// Chosen once in DoPlay. While it is non-None the Die branch does nothing, so the death
    /// animation and the PlayerdDie message go out only once.
    /// </summary>
    DIE gDie;

    /// <summary>
    /// Movement style used while walking or running to cover in the Hide state.
    /// </summary>
    public HIDE gHide;

    /// <summary>
    /// Reload pose. DoPlay recomputes it from gFighting every Reload frame, and PlayReload clears
    /// it again right after use.
    /// </summary>
    RELOAD gReload;

    /// <summary>
    /// Movement style while searching for a line of sight. Nothing in this class sets it back to
    /// None, so a non-top enemy reuses its first roll on every later search.
    /// </summary>
    public FINDINGPLAYER gFindingPlayer;

    /// <summary>
    /// Only the rolled gun stays active; Start deactivates the other model.
    /// </summary>
    public GameObject ak47Obj;
    /// <summary>
    /// Deactivated in Start when the AK47 is rolled.
    /// </summary>
    public GameObject shotGunObj;

    /// <summary>
    /// Body mesh whose material texture BfTexture picks at random.
    /// </summary>
    public GameObject bfObj;
    

    /// <summary>
    /// 巡逻;
    /// </summary>
    private NavMeshAgent man;

    /// <summary>
    /// 移动目标;
    /// </summary>
    private Transform moveTarget;
    /// <summary>
    /// 掩体目标;
    /// </summary>
    private Transform hideTarget;
    /// <summary>
    /// 匪徒的站点;
    /// </summary>
    public static Transform[] gangsterPoints;
    /// <summary>
    /// 掩体点;
    /// </summary>
    public static Transform[] hidePoints;


    /// <summary>
    /// Start sets this to 5 / defense, truncated: defense 1.0 gives 5, 1.1 gives 4, and 0.2 gives
    /// 25. The payout in RoleDIe is computed separately, from hitedCount.
    /// </summary>
    private int rewardCoins;

    /// <summary>
    /// Player object, found once by the "Player" tag in ShootGun or DoNavMeshAgentFindingPlayer. It
    /// then stays cached for all enemies because it is static.
    /// </summary>
    private static GameObject playerObj;

    /// <summary>
    /// 开始方块计时时间;
    /// </summary>
    private float starTime = 0;
    /// <summary>
    /// 开始射击;
    /// </summary>
    private float beginShootTime = 0;


    /// <summary>
    /// Number of enemies now holding a fighting slot. It goes up in DoAI and ApplyDamage and down
    /// in Killed or when a bTop enemy gives up searching; Reload and FindingPlayer still count as
    /// holding a slot.
    /// </summary>
    private static int hasFightingGCount = 0;

    /// <summary>
    /// Shared count of enemies in ReadyFight. Killed lowers it when an enemy dies in that state,
    /// and ResetGangster zeroes it.
    /// </summary>
    private static int hasReadyFightGCount = 0;

    /// <summary>
    /// 战斗状态最大匪徒数量
    /// </summary>
    public static int fightingGCount = 1;

    /// <summary>
    /// 到达准备战斗状态的最大匪徒数量
    /// </summary>
    static int readyFightGCount = 2;

    //装备类型
    GunType gunType = GunType.ShotGun;

    //血量
    float gBlood = 100;
    /// <summary>
    /// Multiplies the damage taken in Killed and divides the coin value in Start. Start rolls it
    /// from the level; levels 1 and 2 fix it at 1.
    /// </summary>
    float defense = 1;
    /// <summary>
    /// Damage sent to the player's ApplyDamage on every shot that hits.
    /// </summary>
    float attackforce = 5;
    /// <summary>
    /// Chance, from 0 to 1, that a shot hits. ShootGun compares it against Random.value.
    /// </summary>
    float hitPlayRandom = 0.5f;

    /// <summary>
    /// 移动战斗几率;
    /// </summary>
    static float moveFight = 0.3f;

    /// <summary>
    /// 两次移动战斗几率;
    /// </summary>
    static float moveToMoveFight = 0.15f;

    /// <summary>
    /// Length in seconds of the current timed phase, counted from starTime. The idle, fighting and
    /// finding states all reuse this one field and overwrite it.
    /// </summary>
    float TIMELONG = 10.5f;

    /// <summary>
    /// Seconds between shots. setGunProperty re-rolls it on every Fighting and FindingPlayer frame,
    /// so ShootGun compares against a fresh value each frame.
    /// </summary>
    float shootTimeInterval = 10f;

    /// <summary>
    /// Time at which TowardPlayer last let a shot through while the enemy was still turning.
    /// </summary>
    float intervalShootingTime;

    /// <summary>
    /// Aim point, found once by the "TowardTo" tag and shared by all enemies. Turning, tracers and
    /// the line-of-sight test all aim at it.
    /// </summary>
    static Transform towardPlayer;//向玩家[看的位置]

    /// <summary>
    /// Used to throttle DoPlay to once per 0.2 s while the game is not Playing.
    /// </summary>
    float DoPlayTime;

    float DoNavTime;

    /// <summary>
    /// Rounds left in the clip, decremented per shot. At zero or below, ShootGun switches the enemy
    /// to Reload. ReloadComplete refills it to 20 or 12 by gun type.
    /// </summary>
    float bulletsPerClip = 20;

    /// <summary>
    /// When false, DoPlay always picks a moving fight variant for non-top enemies.
    /// </summary>
    bool bShootPlayer = true;

    /// <summary>
    /// Hits taken so far. RoleDIe passes it to the reward formula on death.
    /// </summary>
    int hitedCount;

    /// <summary>
    /// Static and shared. When true, non-top enemies pick the ShootUp fight animations; otherwise
    /// they use ShootFront.
    /// </summary>
    [HideInInspector]
    public static bool bLookDownMap;

    /// <summary>
    /// Flash for the AK47 build; Start copies it into meshFlash when that gun is rolled.
    /// </summary>
    public vp_MuzzleFlash akMeshFlash;
    public vp_MuzzleFlash deagleFlash;
    /// <summary>
    /// Flash matching the rolled gun, set in Start.
    /// </summary>
    vp_MuzzleFlash meshFlash;

    /// <summary>
    /// When set, the enemy never moves on purpose. It idles in standing poses and turns Hide or
    /// FindingPlayer straight into ReadyFight. It fights only with the standing or crouching
    /// front-shooting variants, which stop the agent.
    /// </summary>
    [HideInInspector]
    public bool bTop;

    /// <summary>
    /// Re-rolls the shot interval: 0.5–1.1 s for the AK47 and 0.8–1.5 s otherwise. The movement
    /// code calls it every frame, so the wait before the next shot varies from frame to frame.
    /// </summary>
    void setGunProperty()
    {
        if (gunType == GunType.AK47)
        {
            shootTimeInterval = UnityEngine.Random.Range(0.5f, 1.1f);
        }
        else
        {
            shootTimeInterval = UnityEngine.Random.Range(0.8f, 1.5f);
        }
    }

    /// <summary>
    /// Start sets everything the per-frame code relies on: the gun and muzzle, the shared point
    /// arrays, the agent, the texture, and the level-scaled stats. Update indexes the point arrays
    /// and uses the agent, so both must be ready here first.
    /// </summary>
    void Start()
    {
        cc = GetComponent<CharacterController>();
        fireEffectParticleSystem = fireEffect.GetComponent<ParticleSystem>();

        // The int overload of Random.Range leaves out its upper bound, so the cast yields only the
        // first two GunType values. Anything other than AK47 takes the shotgun branch.
        gunType = (GunType)UnityEngine.Random.Range(0, 2);
        if (gunType == GunType.AK47)
        {
            shotGunObj.SetActiveRecursively(false);
            // The clip size depends on the gun, here and in ReloadComplete.
            bulletsPerClip = 20;
            // The muzzle and flash are bound to the gun here and never change afterward.
            shootPos = ak47ShootPos;
            meshFlash = akMeshFlash;
        }
        else
        {
            ak47Obj.SetActiveRecursively(false);
            // The shotgun clip holds 12 rounds; ReloadComplete uses the same per-gun sizes.
            bulletsPerClip = 12;
            shootPos = shotGunShootPos;
            meshFlash = deagleFlash;
        }

        // The arrays are static, so only the first Start runs this scene search and later enemies
        // reuse its result. Example of the child name: level 3 with playerPosCount 2 gives (3-1)%2
        // = 0, so "Pos0" is used.
        if (gangsterPoints == null)
        {
            // GetComponentsInChildren<Transform> includes the FreePoint transform itself, so its
            // own position is also a possible move target.
            gangsterPoints = GameObject.FindGameObjectWithTag("GenerateGangstersPoints").transform.Find("Map" + GameR.mapManager.curMapIndex).Find("Pos" + (GangsterManagerS.curSelectLevel - 1) % GameR.mapManager.GetMapByIndex(GameR.mapManager.GetCurMapIndex() - 1).playerPosCount).Find("FreePoint").GetComponentsInChildren<Transform>();
        }

        if (hidePoints == null)
        {
            // Same path as above, but under "HidePoint"; DoHide and DoNavMeshAgent choose cover
            // targets from it.
            hidePoints = GameObject.FindGameObjectWithTag("GenerateGangstersPoints").transform.Find("Map" + GameR.mapManager.curMapIndex).Find("Pos" + (GangsterManagerS.curSelectLevel - 1) % GameR.mapManager.GetMapByIndex(GameR.mapManager.GetCurMapIndex() - 1).playerPosCount).Find("HidePoint").GetComponentsInChildren<Transform>();
        }

        man = GetComponent<NavMeshAgent>();

        BfTexture();

        // Every stat below grows with the selected level and is then rolled within a range, so
        // enemies on the same level differ.
        int curLvl = GangsterManagerS.curSelectLevel;
        // su is the lowest possible defense. Level 10 gives 1 - 0.5 = 0.5, so defense falls in
        // 0.5–1.1; from level 16 the floor holds it at 0.2.
        float su = 1.0f - curLvl * 0.05f;

        if (su < 0.2f) su = 0.2f;

        defense = UnityEngine.Random.Range(su, 1.1f);
        // Early levels use a fixed defense of 1, so weapon damage applies in full.
        if (curLvl <= 2)
        {
            defense = 1f;
        }

        // moveFight is static, so each Start overwrites it for every enemy. Level 5 gives 0.2,
        // rolled to 0.1–0.2. The 0.5 cap is reached at level 20.
        moveFight = curLvl * 0.02f + 0.1f;
        if (moveFight > 0.5f)
        {
            moveFight = 0.5f;
        }
        moveFight = UnityEngine.Random.Range(0.1f, moveFight);

        // Level 5 gives 0.35, rolled to 0.1–0.35; the cap of 0.8 is reached at level 14. Like
        // moveFight it is static and shared.
        moveToMoveFight = curLvl * 0.05f + 0.1f;
        if (moveToMoveFight >= 0.8f)
        {
            moveToMoveFight = 0.8f;
        }
        moveToMoveFight = UnityEngine.Random.Range(0.1f, moveToMoveFight);

        // On levels 1 and 2 the base damage is lower.
        float minAtakS = 5f;
        if (curLvl <= 2)
        {
            minAtakS = 2.5f;
        }
        // Level 10 gives 2 + 5 = 7, so damage is rolled in 5–7. Level 2 gives 0.4 + 2.5 = 2.9,
        // rolled in 2.5–2.9. The 45 cap is reached at level 200.
        attackforce = curLvl * 0.2f + minAtakS;
        if (attackforce > 45f)
        {
            attackforce = 45;
        }
        attackforce = UnityEngine.Random.Range(minAtakS, attackforce);

        // Level 10 gives 0.45 + 0.15 = 0.6, so the hit chance is rolled in 0.45–0.6; it caps at
        // 0.8 from about level 24.
        hitPlayRandom = 0.45f + curLvl * 0.015f;
        if (hitPlayRandom > 0.8f)
        {
            hitPlayRandom = 0.8f;
        }
        hitPlayRandom = UnityEngine.Random.Range(0.45f, hitPlayRandom);

        rewardCoins = (int)(5 / defense);
    }

    void BfTexture()
    {
        // The int overload returns 0 to 3, so the default case is never taken. Reading
        // Renderer.material gives this enemy its own material copy, so the texture change does not
        // affect other enemies.
        switch (UnityEngine.Random.Range(0, 4))
        {
            case 0:
                bfObj.GetComponent<Renderer>().material.mainTexture = UnityEngine.Resources.Load("JuJi_BangFei") as Texture;
                break;
            case 1:
                bfObj.GetComponent<Renderer>().material.mainTexture = Resources.Load("JuJi_BangFei_02") as Texture;
                break;
            case 2:
                bfObj.GetComponent<Renderer>().material.mainTexture = Resources.Load("JuJi_BangFei_03") as Texture;
                break;
            case 3:
                bfObj.GetComponent<Renderer>().material.mainTexture = Resources.Load("2_2") as Texture;
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Frame driver. Outside Playing, only the animation keeps refreshing, throttled, with no
    /// movement or AI. During Playing, DoPlay, DoNavMeshAgent and DoAI run in that order every
    /// frame.
    /// </summary>
    void Update()
    {
        if (GameR.gameState != GameState.Playing)
        {
            // Example: with DoPlayTime at 4.0 s, DoPlay runs again only once Time.time passes 4.2
            // s.
            if (UnityEngine.Time.time - DoPlayTime > 0.2f)
            {
                DoPlay();

                DoPlayTime = UnityEngine.Time.time;
            }
            return;
        }

        if (gState == GangsterStateS.Idle && crossFireState == CrossFireState.Normal)
        {
            gState = GangsterStateS.Idle;
        }

        // Order matters. DoPlay first fills any None sub-state, DoNavMeshAgent then acts on it,
        // and DoAI may change gState last, which DoPlay picks up next frame. Stamping DoPlayTime
        // here keeps the throttle above from firing at once after play stops.
        DoPlay();
        DoPlayTime = UnityEngine.Time.time;
        
        DoNavMeshAgent();
        DoAI();
    }

    /// <summary>
    /// For each gState, DoPlay rolls a sub-state only when it is None and then plays its animation.
    /// Random.Range with int casts between enum members relies on the enum listing those members
    /// next to each other. The +1 makes the upper member reachable.
    /// </summary>
    void DoPlay()
    {
        switch (gState)
        {
            case GangsterStateS.Idle:
                if (gIdle == IDLE.None)
                {
                    if (gunType == GunType.AK47)
                    {
                        if (bTop)
                        {
                            // Top AK47 enemies pick one of two standing idles; the int range 0–1
                            // leaves the default case unused.
                            switch (UnityEngine.Random.Range(0, 2))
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
                            // Non-top AK47 enemies may roll a walking or running idle, which
                            // DoNavMeshAgentIdle then moves toward moveTarget.
                            gIdle = (IDLE)UnityEngine.Random.Range((int)IDLE.Walk_Free_AK47, (int)IDLE.Walk_Free2 + 1);
                        }
                    }
                    else
                    {
                        if (bTop)
                        {
                            // Top shotgun enemies pick among three standing idles.
                            switch (UnityEngine.Random.Range(0, 3))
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
                            // Non-top shotgun enemies roll an idle between Walk_Free and
                            // RUN_ShotGun inclusive.
                            gIdle = (IDLE)UnityEngine.Random.Range((int)IDLE.Walk_Free, (int)IDLE.RUN_ShotGun + 1);
                        }
                    }
                }

                PlayIdle();

                break;
            case GangsterStateS.ReadyFight:
                if (gReadyFight == READYFIGHT.None)
                {
                    if (gunType == GunType.AK47)
                    {
                        // The stance is rolled once per entry into ReadyFight, from the members of
                        // the enum that belong to the gun.
                        gReadyFight = (READYFIGHT)UnityEngine.Random.Range((int)READYFIGHT.Idle_Crouch_AK47, (int)READYFIGHT.Hide_Stand_Idle_AK47 + 1);
                    }
                    else
                    {
                        gReadyFight = (READYFIGHT)UnityEngine.Random.Range((int)READYFIGHT.Idle_Crouch_ShotGun, (int)READYFIGHT.Hide_Stand_Idle_ShotGun + 1);
                    }
                }

                PlayReadyFight();

                break;
            case GangsterStateS.Hide:

                // Top enemies skip cover. They switch straight to ReadyFight, leaving gHide None,
                // so PlayHide plays nothing on that frame.
                if (gHide == HIDE.None)
                {
                    if (gunType == GunType.AK47)
                    {
                        if (bTop)
                        {
                            gState = GangsterStateS.ReadyFight;
                        }
                        else
                        {
                            gHide = (HIDE)UnityEngine.Random.Range((int)HIDE.Hide_Stand_Walk_ShotGun, (int)HIDE.Hide_Stand_Walk_AK47 + 1);
                        }
                    }
                    else
                    {
                        if (bTop)
                        {
                            gState = GangsterStateS.ReadyFight;
                        }
                        else
                        {
                            gHide = (HIDE)UnityEngine.Random.Range((int)HIDE.RUN_AK47, (int)HIDE.RUN_ShotGun + 1);
                        }
                    }
                }

                PlayHide();

                break;
            case GangsterStateS.Fighting:

                if (gFighting == FIGHTING.None)
                {
                    // bLookDownMap chooses the ShootUp animation families over ShootFront for
                    // non-top enemies; top enemies use ShootFront in both cases.
                    if (bLookDownMap)
                    {
                        if (gunType == GunType.AK47)
                        {
                            if (bTop)
                            {
                                gFighting = (FIGHTING)UnityEngine.Random.Range((int)FIGHTING.Stand_ShootFront_AK47, (int)FIGHTING.Crouch_ShootFront_AK47 + 1);
                            }
                            else if (UnityEngine.Random.value < moveFight || !bShootPlayer)
                            {
                                gFighting = (FIGHTING)UnityEngine.Random.Range((int)FIGHTING.Walk_ShootUp_Ak47, (int)FIGHTING.RUN_AK472 + 1);
                            }
                            else
                            {
                                gFighting = (FIGHTING)UnityEngine.Random.Range((int)FIGHTING.Stand_ShootUp_AK47, (int)FIGHTING.Crouch_ShootUp_Ak47 + 1);
                            }
                        }
                        else
                        {
                            if (bTop)
                            {
                                gFighting = (FIGHTING)UnityEngine.Random.Range((int)FIGHTING.Stand_ShootFront_ShotGun, (int)FIGHTING.Crouch_ShootFront_ShotGun + 1);
                            }
                            else if (UnityEngine.Random.value < moveFight || !bShootPlayer)
                            {
                                gFighting = (FIGHTING)UnityEngine.Random.Range((int)FIGHTING.Walk_ShootUp_ShotGun, (int)FIGHTING.RUN_ShotGun2 + 1);
                            }
                            else
                            {
                                gFighting = (FIGHTING)UnityEngine.Random.Range((int)FIGHTING.Stand_StootUp_ShotGun, (int)FIGHTING.Crouch_ShootUp_ShotGun + 1);
                            }
                        }

                    }
                    else
                    {
                        if (gunType == GunType.AK47)
                        {
                            if (bTop)
                            {
                                gFighting = (FIGHTING)UnityEngine.Random.Range((int)FIGHTING.Stand_ShootFront_AK47, (int)FIGHTING.Crouch_ShootFront_AK47 + 1);
                            }
                            else if (UnityEngine.Random.value < moveFight || !bShootPlayer)
                            {
                                gFighting = (FIGHTING)UnityEngine.Random.Range((int)FIGHTING.Walk_ShootFront_AK47, (int)FIGHTING.RUN_AK47 + 1);
                            }
                            else
                            {
                                gFighting = (FIGHTING)UnityEngine.Random.Range((int)FIGHTING.Stand_ShootFront_AK47, (int)FIGHTING.Crouch_ShootFront_AK47 + 1);
                            }
                        }
                        else
                        {
                            if (bTop)
                            {
                                gFighting = (FIGHTING)UnityEngine.Random.Range((int)FIGHTING.Stand_ShootFront_ShotGun, (int)FIGHTING.Crouch_ShootFront_ShotGun + 1);
                            }
                            else if (UnityEngine.Random.value < moveFight || !bShootPlayer)
                            {
                                gFighting = (FIGHTING)UnityEngine.Random.Range((int)FIGHTING.Walk_ShootFront_ShotGun, (int)FIGHTING.RUN_ShotGun + 1);
                            }
                            else
                            {
                                gFighting = (FIGHTING)UnityEngine.Random.Range((int)FIGHTING.Stand_ShootFront_ShotGun, (int)FIGHTING.Crouch_ShootFront_ShotGun + 1);
                            }
                        }
                    }
                }


                PlayFight();

                break;
            case GangsterStateS.Reload:

                // The reload pose follows the fight pose: moving variants reload on the run,
                // standing ones standing, crouching ones crouching. The RUN_* fight variants match
                // no case, so gReload stays None and PlayReload plays nothing.
                switch (gFighting)
                {
                    case FIGHTING.Walk_ShootFront_AK47:
                    case FIGHTING.Run_ShootFront_AK47:
                    case FIGHTING.Walk_ShootUp_Ak47:
                    case FIGHTING.Run_ShootUp_AK47:
                        gReload = RELOAD.Run_Reload_AK47;
                        break;
                    case FIGHTING.Walk_ShootFront_ShotGun:
                    case FIGHTING.Run_ShootFront_ShotGun:
                    case FIGHTING.Walk_ShootUp_ShotGun:
                    case FIGHTING.Run_ShootUp_ShotGun:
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

                // DIE.None acts as a once-only latch. The die pose is rolled from the whole range
                // between the two named members, whatever the gun.
                if (gDie == DIE.None)
                {
                    gDie = (DIE)UnityEngine.Random.Range((int)DIE.Die_Crouch_AK47, (int)DIE.Die_RightDown + 1);
                    PlayDie2();
                }

                break;
            case GangsterStateS.FindingPlayer:

                if (gFindingPlayer == FINDINGPLAYER.None)
                {
                    if (gunType == GunType.AK47)
                    {
                        // A top enemy does not search. It gives up its fighting slot and waits in
                        // ReadyFight, the only place besides Killed where hasFightingGCount goes
                        // down.
                        if (bTop)
                        {
                            gState = GangsterStateS.ReadyFight;
                            hasFightingGCount--;
                        }
                        else
                        {
                            // The search style is rolled only on the first entry, because
                            // gFindingPlayer is never cleared afterward.
                            gFindingPlayer = (FINDINGPLAYER)UnityEngine.Random.Range((int)FINDINGPLAYER.Hide_Stand_Walk_ShotGun, (int)FINDINGPLAYER.Hide_Stand_Walk_AK47 + 1);
                        }
                    }
                    else
                    {
                        if (bTop)
                        {
                            gState = GangsterStateS.ReadyFight;
                            hasFightingGCount--;
                        }
                        else
                        {
                            gFindingPlayer = (FINDINGPLAYER)UnityEngine.Random.Range((int)FINDINGPLAYER.RUN_AK47, (int)FINDINGPLAYER.RUN_ShotGun + 1);
                        }
                    }
                }

                PlayFindPlayer();

                break;
        }
    }

    /// <summary>
    /// Moving idle variants walk or run to moveTarget. Within 1 m horizontally they switch to a
    /// standing variant and start a 2–5.1 s timer. Standing variants stop the agent, and when the
    /// timer ends they set gIdle to None so DoPlay rolls a new idle, possibly a moving one.
    /// </summary>
    void DoNavMeshAgentIdle()
    {
        switch (gIdle)
        {
            case IDLE.Walk_Free:
            case IDLE.RUN_ShotGun:
            case IDLE.Walk_Free2:
                //移动状态只用自动寻路，状态改变让后边行为来做；
                man.Resume();
                // moveTarget is filled by DoNavMeshAgent just before this method runs.
                man.SetDestination(moveTarget.position);
                if (gIdle == IDLE.RUN_ShotGun)
                {
                    man.speed = 3.5f;
                }
                else
                {
                    man.speed = 1.8f;
                }
                // Distance2Pos ignores height, so a point on a slightly different floor level
                // still counts as reached.
                if (Distance2Pos(transform.position, man.destination) < 1f)
                {
                    gIdle = (IDLE)UnityEngine.Random.Range((int)IDLE.Idle_Stand1, (int)IDLE.Idle_Stand2_ShotGun + 1);
                    // Clearing the target makes DoNavMeshAgent pick a fresh random point next
                    // frame, ready for the next moving idle.
                    moveTarget = null;

                    //目到达目标点后开启计时，指定时间长度后变成随机移动，然后回到到站的状态；
                    starTime = UnityEngine.Time.time;
                    // This non-zero starTime skips the 5.5–10.5 s roll in the default branch, so
                    // the stand after arriving lasts 2–5.1 s.
                    TIMELONG = UnityEngine.Random.Range(2.0f, 5.1f);
                }
                break;
            case IDLE.Walk_Free_AK47:
            case IDLE.RUN_AK47:
                //移动状态只用自动寻路，状态改变让后边行为来做；
                man.Resume();
                // Same walk-then-stand cycle as above; AK47 enemies always stop in Idle_Stand12.
                man.SetDestination(moveTarget.position);

                if (gIdle == IDLE.RUN_AK47)
                {
                    man.speed = 3.5f;
                }
                else
                {
                    man.speed = 1.8f;
                }

                if (Distance2Pos(transform.position, man.destination) < 1f)
                {
                    gIdle = IDLE.Idle_Stand12;
                    moveTarget = null;

                    //目到达目标点后开启计时，指定时间长度后变成随机移动，然后回到到站的状态；
                    starTime = UnityEngine.Time.time;
                    TIMELONG = UnityEngine.Random.Range(2.0f, 5.1f);

                }
                break;
            default:
                // Stop is only valid on an agent placed on a NavMesh, hence the check.
                if (man.isOnNavMesh)
                {
                    man.Stop();
                }

                // A starTime of 0 means no timer is running; the first standing frame starts one
                // lasting 5.5–10.5 s.
                if (starTime == 0)
                {
                    starTime = UnityEngine.Time.time;
                    TIMELONG = UnityEngine.Random.Range(5.5f, 10.5f);
                }
                if (UnityEngine.Time.time - starTime >= TIMELONG)
                {
                    // Resetting both fields hands the choice back to DoPlay and clears the timer
                    // for the next phase.
                    gIdle = IDLE.None;
                    starTime = 0;
                }
                break;
        }
    }

    /// <summary>
    /// Picks a cover point once and walks there. On arrival it turns toward the aim point, and once
    /// the turn has settled it enters ReadyFight, where DoAI can later promote it. hideTarget is
    /// never cleared, so later Hide phases go back to the same cover point.
    /// </summary>
    void DoHide()
    {

        if (!hideTarget)
        {
            hideTarget = hidePoints[UnityEngine.Random.Range(0, hidePoints.Length)].transform;
        }

        man.Resume();
        man.SetDestination(hideTarget.position);

        // Unlike the other arrival checks, this one uses full 3D distance, so a height difference
        // counts toward the 1 m.
        if (Vector3.Distance(this.transform.position, man.destination) < 1f)
        {
            if (!TowardPlayer2())
            {
                //转动完成；
                gState = GangsterStateS.ReadyFight;
            }
        }
    }

    /// <summary>
    /// Called each fighting frame once TowardPlayer allows it. A timer started on the first call
    /// fires a shot each time shootTimeInterval has passed. Example: starting at t=10 with a 0.8 s
    /// interval, the first shot goes at t≥10.8 and the timer restarts from then. The clip check
    /// after the timer block runs on every call, not only after a shot.
    /// </summary>
    void ShootGun()
    {
        if (beginShootTime == 0)
        {
            beginShootTime = UnityEngine.Time.time;
        }

        if (UnityEngine.Time.time - beginShootTime >= shootTimeInterval)
        {
            // While the UI flag is set, no shot is fired and the timer is not reset, so the shot
            // goes out on the first frame the flag clears.
            if (PlayUI.playUIScript.bHide) return;

            // The line-of-sight test may switch gState to FindingPlayer, but the shot below still
            // fires on this call.
            FindPlayer();

            fireEffect.transform.position = shootPos.position;
            fireEffect.transform.rotation = shootPos.rotation;
            fireEffectParticleSystem.Play();
            if (!playerObj)
            {
                playerObj = GameObject.FindGameObjectWithTag("Player");
            }

            // A hit sends attackforce to the player and draws a tracer straight at the aim point.
            // A miss draws a tracer only, aimed up to 0.8 units off in x and y.
            if (UnityEngine.Random.value <= hitPlayRandom)
            {
                playerObj.SendMessage("ApplyDamage", attackforce, SendMessageOptions.DontRequireReceiver);
                // LookRotation of (target - muzzle) points the tracer from the muzzle toward the
                // target.
                Transform bulletLine = UnityEngine.Object.Instantiate(GamePlayR.gameRes.lineEf, shootPos.transform.position, Quaternion.LookRotation(-shootPos.transform.position + towardPlayer.position)) as Transform;
            }
            else
            {
                Vector3 pos = towardPlayer.position;
                pos.y += UnityEngine.Random.Range(-0.8f, 0.8f);
                pos.x += UnityEngine.Random.Range(-0.8f, 0.8f);

                Transform bulletLine = UnityEngine.Object.Instantiate(GamePlayR.gameRes.lineEf, shootPos.transform.position, Quaternion.LookRotation(-shootPos.transform.position + pos)) as Transform;
            }


            // Example: an AK47 clip of 20 at about 0.8 s per shot lasts roughly 16 s before
            // Reload.
            bulletsPerClip--;

            beginShootTime = UnityEngine.Time.time;

            if (gunType == GunType.AK47)
            {
                // These SendMessage calls omit DontRequireReceiver, so Unity reports an error if
                // no component on this object handles them.
                SendMessage("AK47ShootSound");
            }
            else
            {
                SendMessage("GunShootSound");
            }
        }

        if (bulletsPerClip <= 0)
        {
            // The state moves from Fighting to Reload without releasing the fighting slot. Killed
            // and ApplyDamage treat Reload as still holding it.
            gState = GangsterStateS.Reload;
            beginShootTime = 0;

            if (gunType == GunType.AK47)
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
    /// When called, refills the clip to the gun's size and resumes fighting with the same
    /// gFighting. It does not touch the slot count, since Reload kept the slot. A dead enemy is
    /// left in Die.
    /// </summary>
    void ReloadComplete()
    {
        if (gState != GangsterStateS.Die)
        {
            bulletsPerClip = gunType == GunType.AK47 ? 20 : 12;
            gState = GangsterStateS.Fighting;
        }

    }

    /// <summary>
    /// ReadyFight only holds the enemy in place; DoAI decides when it leaves.
    /// </summary>
    void DoNavMeshAgentReadyFight()
    {

        if (man.isOnNavMesh)
        {
            man.Stop();
        }
    }

    /// <summary>
    /// Moves or holds the enemy by gFighting, re-rolls the shot interval, then turns toward the aim
    /// point and shoots when TowardPlayer allows. Moving variants go to a standing or crouching
    /// variant of the same family on arrival and start a 5.1–10.1 s timer. Standing variants set
    /// gFighting to None when the timer ends, so DoPlay picks a new fight pose. When gFighting is
    /// None, no case matches and only the turn and shot run.
    /// </summary>
    void DoNavMeshAgentFighting()
    {
        switch (gFighting)
        {
            case FIGHTING.Walk_ShootFront_AK47:
            case FIGHTING.Run_ShootFront_AK47:
            case FIGHTING.RUN_AK47:
                //移动状态只用自动寻路，状态改变让后边行为来做；
                man.Resume();
                // Fight movement reuses the shared moveTarget that DoNavMeshAgent keeps filled.
                man.SetDestination(moveTarget.position);
                if (gFighting == FIGHTING.Walk_ShootFront_AK47)
                {
                    man.speed = 1.8f;
                }
                else
                {
                    man.speed = 3.5f;
                }
                if (Distance2Pos(transform.position, man.destination) < 1f)
                {
                    // Arrival leaves the enemy shooting in place for 5.1–10.1 s before a new pose
                    // is rolled.
                    gFighting = (FIGHTING)UnityEngine.Random.Range((int)FIGHTING.Stand_ShootFront_AK47, (int)FIGHTING.Crouch_ShootFront_AK47 + 1);
                    moveTarget = null;

                    starTime = UnityEngine.Time.time;
                    TIMELONG = UnityEngine.Random.Range(5.1f, 10.1f);
                }
                setGunProperty();

                break;
            case FIGHTING.Walk_ShootFront_ShotGun:
            case FIGHTING.Run_ShootFront_ShotGun:
            case FIGHTING.RUN_ShotGun:
                //移动状态只用自动寻路，状态改变让后边行为来做；
                man.Resume();
                man.SetDestination(moveTarget.position);
                if (gFighting == FIGHTING.Walk_ShootFront_ShotGun)
                {
                    man.speed = 1.8f;
                }
                else
                {
                    man.speed = 3.5f;
                }

                if (Distance2Pos(transform.position, man.destination) < 1f)
                {
                    gFighting = (FIGHTING)UnityEngine.Random.Range((int)FIGHTING.Stand_ShootFront_ShotGun, (int)FIGHTING.Crouch_ShootFront_ShotGun + 1);
                    moveTarget = null;

                    starTime = UnityEngine.Time.time;
                    TIMELONG = UnityEngine.Random.Range(5.1f, 10.1f);
                }
                setGunProperty();

                break;
            case FIGHTING.Walk_ShootUp_Ak47:
            case FIGHTING.Run_ShootUp_AK47:
            case FIGHTING.RUN_AK472:
                //移动状态只用自动寻路，状态改变让后边行为来做；
                man.Resume();
                man.SetDestination(moveTarget.position);
                if (gFighting == FIGHTING.Walk_ShootUp_Ak47)
                {
                    man.speed = 1.8f;
                }
                else
                {
                    man.speed = 3.5f;
                }

                if (Distance2Pos(transform.position, man.destination) < 1f)
                {
                    gFighting = (FIGHTING)UnityEngine.Random.Range((int)FIGHTING.Stand_ShootUp_AK47, (int)FIGHTING.Crouch_ShootUp_Ak47 + 1);
                    moveTarget = null;

                    starTime = UnityEngine.Time.time;
                    TIMELONG = UnityEngine.Random.Range(5.1f, 10.1f);
                }
                setGunProperty();

                break;
            case FIGHTING.Walk_ShootUp_ShotGun:
            case FIGHTING.Run_ShootUp_ShotGun:
            case FIGHTING.RUN_ShotGun2:
                //移动状态只用自动寻路，状态改变让后边行为来做；
                man.Resume();
                man.SetDestination(moveTarget.position);
                if (gFighting == FIGHTING.Walk_ShootUp_ShotGun)
                {
                    man.speed = 1.8f;
                }
                else
                {
                    man.speed = 3.5f;
                }

                if (Distance2Pos(transform.position, man.destination) < 1f)
                {
                    gFighting = (FIGHTING)UnityEngine.Random.Range((int)FIGHTING.Stand_StootUp_ShotGun, (int)FIGHTING.Crouch_ShootUp_ShotGun + 1);
                    moveTarget = null;

                    starTime = UnityEngine.Time.time;
                    TIMELONG = UnityEngine.Random.Range(5.1f, 10.1f);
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
                if (man.isOnNavMesh)
                {
                    man.Stop();
                }

                // This timer is often already running, for example from an arrival or a search,
                // and then the earlier TIMELONG is used.
                if (starTime == 0)
                {
                    starTime = UnityEngine.Time.time;
                    TIMELONG = UnityEngine.Random.Range(5.5f, 10.5f);
                }
                if (UnityEngine.Time.time - starTime >= TIMELONG)
                {
                    gFighting = FIGHTING.None;
                    starTime = 0;
                }
                setGunProperty();
                break;
        }

        // TowardPlayer returns false when facing the target, and also once every 0.8 s during a
        // long turn, so shots can fire mid-turn.
        if (!TowardPlayer())
        {
            //转动到位之后才开始射击;
            ShootGun();
        }
    }

    /// <summary>
    /// Runs while line of sight is blocked. The enemy walks between random points, changing point
    /// every 3–5 s or on arrival. It tests line of sight each frame; when the player is visible it
    /// returns to Fighting in a standing or crouching front pose with a new 5.1–10.1 s timer. The
    /// fighting slot is kept the whole time.
    /// </summary>
    void DoNavMeshAgentFindingPlayer()
    {
        if (!playerObj)
        {
            playerObj = GameObject.FindGameObjectWithTag("Player");
        }

        if (starTime == 0)
        {
            starTime = UnityEngine.Time.time;
            TIMELONG = UnityEngine.Random.Range(3f, 5f);
        }
        // Dropping the target here makes DoNavMeshAgent choose a new random point on the next
        // frame.
        if (UnityEngine.Time.time - starTime >= TIMELONG)
        {
            moveTarget = null;
            starTime = 0;
        }

        switch (gFindingPlayer)
        {
            case FINDINGPLAYER.Hide_Stand_Walk_AK47:
            case FINDINGPLAYER.RUN_AK47:
                // Once the target is cleared, no new destination is set until DoNavMeshAgent picks
                // another point.
                if (moveTarget)
                {
                    man.Resume();
                    man.SetDestination(moveTarget.position);
                }
                if (gFindingPlayer == FINDINGPLAYER.Hide_Stand_Walk_AK47)
                {
                    man.speed = 1.8f;
                }
                else
                {
                    man.speed = 3.5f;
                }
                // When FindPlayer fails it sets gState to FindingPlayer again, which keeps the
                // search going.
                if (FindPlayer())
                {
                    gState = GangsterStateS.Fighting;
                    gFighting = (FIGHTING)UnityEngine.Random.Range((int)FIGHTING.Stand_ShootFront_AK47, (int)FIGHTING.Crouch_ShootFront_AK47 + 1);
                    moveTarget = null;

                    starTime = UnityEngine.Time.time;
                    TIMELONG = UnityEngine.Random.Range(5.1f, 10.1f);
                }
                if (Distance2Pos(transform.position, man.destination) < 1f)
                {
                    moveTarget = null;
                }
                setGunProperty();
                break;
            case FINDINGPLAYER.Hide_Stand_Walk_ShotGun:
            case FINDINGPLAYER.RUN_ShotGun:
                if (moveTarget)
                {
                    man.Resume();
                    man.SetDestination(moveTarget.position);
                }
                if (gFindingPlayer == FINDINGPLAYER.Hide_Stand_Walk_ShotGun)
                {
                    man.speed = 1.8f;
                }
                else
                {
                    man.speed = 3.5f;
                }

                if (FindPlayer())
                {
                    gState = GangsterStateS.Fighting;
                    gFighting = (FIGHTING)UnityEngine.Random.Range((int)FIGHTING.Stand_ShootFront_ShotGun, (int)FIGHTING.Crouch_ShootFront_ShotGun + 1);
                    moveTarget = null;

                    starTime = UnityEngine.Time.time;
                    TIMELONG = UnityEngine.Random.Range(5.1f, 10.1f);
                }
                if (Distance2Pos(transform.position, man.destination) < 1f)
                {
                    moveTarget = null;
                }
                setGunProperty();
                break;

        }
    }


    /// <summary>
    /// Makes sure a move target exists, picking equally between free points and cover points, then
    /// runs the movement step for the current state. Random.Range(0, Length) gives a valid index,
    /// so each array needs at least one element. Reload and Die reach no branch. During Reload the
    /// agent keeps its last destination and speed. In Die the agent, which Killed destroys, is
    /// never touched.
    /// </summary>
    void DoNavMeshAgent()
    {

        if (!moveTarget)
        {
            Transform target;
            if (UnityEngine.Random.value > 0.5f)
            {
                target = gangsterPoints[UnityEngine.Random.Range(0, gangsterPoints.Length)];
            }
            else
            {
                target = hidePoints[UnityEngine.Random.Range(0, hidePoints.Length)];
            }
            if (target)
            {
                moveTarget = target.transform;
            }
        }

        switch (gState)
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
    /// Acts only during a crossfire. An Idle or ReadyFight enemy takes a free fighting slot and
    /// starts fighting. An Idle enemy that finds no free slot heads for cover instead. Example with
    /// fightingGCount 1 and three idle enemies: the first to run DoAI takes the slot. The others
    /// hide, wait in ReadyFight, and take the slot once it is released.
    /// </summary>
    void DoAI()
    {

        if (crossFireState == CrossFireState.CrossFire)
        {
            if (hasFightingGCount < fightingGCount)
            {
                if (gState == GangsterStateS.Idle || gState == GangsterStateS.ReadyFight)
                {
                    gState = GangsterStateS.Fighting;
                    hasFightingGCount++;
                    // Returning here keeps a just-promoted enemy from also reaching the hide check
                    // below.
                    return;
                }
            }

            if (gState == GangsterStateS.Idle)
            {
                gState = GangsterStateS.Hide;
            }
        }
    }


    /// <summary>
    /// Ignores dead enemies. The first hit on any enemy starts the shared crossfire. A hit enemy
    /// not yet fighting has a 50% chance to start fighting at once, even when the cap is full.
    /// Every hit is counted and then applied through Killed.
    /// </summary>
    public void ApplyDamage(bool bHitHead)
    {


        if (gState != GangsterStateS.Die)
        {
            if (crossFireState == CrossFireState.Normal)
            {
                crossFireState = CrossFireState.CrossFire;
            }
            if (gState != GangsterStateS.Fighting)
            {
                if (UnityEngine.Random.value > 0.5f)
                {
                    // Reload and FindingPlayer already hold a fighting slot; any other state takes
                    // one.
                    if (gState != GangsterStateS.Reload && gState != GangsterStateS.FindingPlayer)
                    {
                        hasFightingGCount++;
                    }
                    gState = GangsterStateS.Fighting;
                }
            }

            hitedCount++;

            Killed(bHitHead);
        }
    }

    /// <summary>
    /// Pays for a kill: the amount comes from hitedCount through NumericalZombieModeManager. It is
    /// added to both GameManagerR's running reward and the player's coins, then shown on screen.
    /// </summary>
    protected void RoleDIe()
    {
        int coins = 0;

        coins = NumericalZombieModeManager.rewardCoins(hitedCount);

        GameManagerR.rewardCoins += coins;

        PlayerRManager.player.coins += coins;

        QDT.qdt.ShowCoins(coins);

    }


    /// <summary>
    /// Applies weapon damage and handles death. Damage is the current weapon's attackPower times
    /// defense, doubled for a headshot. Example: attackPower 50 and defense 0.8 deal 40 to the body
    /// and leave 60, shown as 0.6; a headshot deals 80.
    /// </summary>
    public void Killed(bool bHitHead)
    {
        if (bHitHead)
        {
            gBlood -= 2 * GameR.weaponManager.GetCurSelectWeapon().attackPower * defense;
        }
        else
        {
            gBlood -= GameR.weaponManager.GetCurSelectWeapon().attackPower * defense;
        }

        // A surviving enemy only updates the blood bar and plays the hit sound.
        if (gBlood > 0)
        {
            QDT.qdt.showEnemyBlood(0.01f * gBlood);
            GameSoundResPlayR.gameSoundResPlayR.PlayHit();
            return;
        }

        gBlood = 0;

        if (bHitHead)
        {
            QDT.qdt.ShowHeadShot();
            GangsterManagerS.headshots += 1;
            GameSoundResPlayR.gameSoundResPlayR.PlayNiceSound();
        }
        GameSoundResPlayR.gameSoundResPlayR.PlayMoneyTake();

        RoleDIe();

        GangsterManagerS.gCountKilled_DefaultMode++;

        QDT.qdt.showEnemyBlood(0);

        // Retagging must come before the Gangsters search below, so this enemy is no longer
        // counted as alive.
        this.gameObject.tag = "GangstersDeath";

        if (man.isOnNavMesh)
        {
            man.Stop();
        }
        if (man)
        {
            // The agent component is destroyed and the field cleared; only states that never touch
            // the agent can run after this.
            UnityEngine.Object.Destroy(man);
            man = null;
        }

        // This gives back the fighting slot taken in DoAI or by a hit. Reload and FindingPlayer
        // count as still holding the slot, since ShootGun moves Fighting to Reload and FindPlayer
        // moves it to FindingPlayer without releasing it. It must run before gState becomes Die,
        // because the test reads the state from before death.
        if (gState == GangsterStateS.Fighting || gState == GangsterStateS.Reload || gState == GangsterStateS.FindingPlayer)
        {
            hasFightingGCount--;
        }
        else if (gState == GangsterStateS.ReadyFight)
        {
            // A ReadyFight enemy releases its ReadyFight count instead.
            hasReadyFightGCount--;
        }

        gState = GangsterStateS.Die;

        GameSoundResPlayR.gameSoundResPlayR.PlayGDie();

        //节省帧数计算，外部调用重新找出敌人的个数；
        GameObject[] gs = GameObject.FindGameObjectsWithTag("Gangsters");
        // No enemy left alive: if the level's kill quota is met the game ends as a win, otherwise
        // the manager spawns the next wave.
        if (gs.Length == 0)
        {
            //所有敌人都死亡，胜利;
            if (GangsterManagerS.gCountKilled_DefaultMode >= GangsterManagerS.gCountOneLevel_DefaultMode)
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

    /// <summary>
    /// Call between levels. Only the two counters are reset; crossFireState and the static point
    /// arrays keep their values.
    /// </summary>
    public static void ResetGangster()
    {
        hasFightingGCount = 0;
        hasReadyFightGCount = 0;
    }







    /// <summary>
    /// Maps the idle sub-state to an animation name every frame. DontRequireReceiver means nothing
    /// fails if no component handles playAnimByName. The running variants also set the agent speed
    /// to 3.5.
    /// </summary>
    void PlayIdle()
    {
        switch (gIdle)
        {
            case IDLE.Walk_Free:
            case IDLE.Walk_Free2:
                SendMessage("playAnimByName", "walk_free", SendMessageOptions.DontRequireReceiver);
                break;
            case IDLE.Idle_Stand1:
            case IDLE.Idle_Stand12:
                SendMessage("playAnimByName", "idle_stand_free1", SendMessageOptions.DontRequireReceiver);
                break;
            case IDLE.Idle_Stand2_ShotGun:
                SendMessage("playAnimByName", "idle_stand_free2", SendMessageOptions.DontRequireReceiver);
                break;

            case IDLE.Walk_Free_AK47:
                SendMessage("playAnimByName", "walk_free_AK47", SendMessageOptions.DontRequireReceiver);
                break;
            case IDLE.RUN_AK47:
                man.speed = 3.5f;
                SendMessage("playAnimByName", "run_AK47", SendMessageOptions.DontRequireReceiver);
                break;
            case IDLE.RUN_ShotGun:
                man.speed = 3.5f;
                SendMessage("playAnimByName", "run_ShotGun", SendMessageOptions.DontRequireReceiver);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Maps the ReadyFight stance to its animation; None plays nothing.
    /// </summary>
    void PlayReadyFight()
    {
        switch (gReadyFight)
        {
            case READYFIGHT.Idle_Crouch_AK47:
                SendMessage("playAnimByName", "idle_crouch_AK47", SendMessageOptions.DontRequireReceiver);
                break;
            case READYFIGHT.Idle_Stand_AK47:
                SendMessage("playAnimByName", "idle_stand_AK47", SendMessageOptions.DontRequireReceiver);
                break;
            case READYFIGHT.Hide_Stand_Idle_AK47:
                SendMessage("playAnimByName", "hide_stand_idle_AK47", SendMessageOptions.DontRequireReceiver);
                break;
            case READYFIGHT.Idle_Crouch_ShotGun:
                SendMessage("playAnimByName", "idle_crouch_ShotGun", SendMessageOptions.DontRequireReceiver);
                break;
            case READYFIGHT.Idle_Stand_ShotGun:
                SendMessage("playAnimByName", "idle_stand_ShotGun", SendMessageOptions.DontRequireReceiver);
                break;
            case READYFIGHT.Hide_Stand_Idle_ShotGun:
                SendMessage("playAnimByName", "hide_stand_idle_ShotGun", SendMessageOptions.DontRequireReceiver);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Sets the agent speed to match the cover movement style (1.8 walking, 3.5 running) and plays
    /// the matching clip.
    /// </summary>
    void PlayHide()
    {
        switch (gHide)
        {
            case HIDE.Hide_Stand_Walk_ShotGun:
                man.speed = 1.8f;
                SendMessage("playAnimByName", "hide_stand_walk_ShotGun", SendMessageOptions.DontRequireReceiver);
                break;
            case HIDE.Hide_Stand_Walk_AK47:
                man.speed = 1.8f;
                SendMessage("playAnimByName", "hide_stand_walk_AK47", SendMessageOptions.DontRequireReceiver);
                break;
            case HIDE.RUN_AK47:
                man.speed = 3.5f;
                SendMessage("playAnimByName", "run_AK47", SendMessageOptions.DontRequireReceiver);
                break;
            case HIDE.RUN_ShotGun:
                man.speed = 3.5f;
                SendMessage("playAnimByName", "run_ShotGun", SendMessageOptions.DontRequireReceiver);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Same speed and clip mapping as PlayHide, for the search styles.
    /// </summary>
    void PlayFindPlayer()
    {
        switch (gFindingPlayer)
        {
            case FINDINGPLAYER.Hide_Stand_Walk_ShotGun:
                man.speed = 1.8f;
                SendMessage("playAnimByName", "hide_stand_walk_ShotGun", SendMessageOptions.DontRequireReceiver);
                break;
            case FINDINGPLAYER.Hide_Stand_Walk_AK47:
                man.speed = 1.8f;
                SendMessage("playAnimByName", "hide_stand_walk_AK47", SendMessageOptions.DontRequireReceiver);
                break;
            case FINDINGPLAYER.RUN_AK47:
                man.speed = 3.5f;
                SendMessage("playAnimByName", "run_AK47", SendMessageOptions.DontRequireReceiver);
                break;
            case FINDINGPLAYER.RUN_ShotGun:
                man.speed = 3.5f;
                SendMessage("playAnimByName", "run_ShotGun", SendMessageOptions.DontRequireReceiver);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Maps each fight variant to its clip; each pair of RUN variants shares one run clip.
    /// </summary>
    void PlayFight()
    {
        switch (gFighting)
        {
            case FIGHTING.Walk_ShootFront_AK47:
                SendMessage("playAnimByName", "walk_shootfront_AK47", SendMessageOptions.DontRequireReceiver);
                break;
            case FIGHTING.Run_ShootFront_AK47:
                SendMessage("playAnimByName", "run_shootfront_AK47", SendMessageOptions.DontRequireReceiver);
                break;
            case FIGHTING.Stand_ShootFront_AK47:
                SendMessage("playAnimByName", "stand_shootfront_AK47", SendMessageOptions.DontRequireReceiver);
                break;
            case FIGHTING.Crouch_ShootFront_AK47:
                SendMessage("playAnimByName", "crouch_shootfront_AK47", SendMessageOptions.DontRequireReceiver);
                break;
            case FIGHTING.Walk_ShootFront_ShotGun:
                SendMessage("playAnimByName", "walk_shootfront_ShotGun", SendMessageOptions.DontRequireReceiver);
                break;
            case FIGHTING.Run_ShootFront_ShotGun:
                SendMessage("playAnimByName", "run_shootfront_ShotGun", SendMessageOptions.DontRequireReceiver);
                break;
            case FIGHTING.Stand_ShootFront_ShotGun:
                SendMessage("playAnimByName", "stand_shootfront_ShotGun", SendMessageOptions.DontRequireReceiver);
                break;
            case FIGHTING.Crouch_ShootFront_ShotGun:
                SendMessage("playAnimByName", "crouch_shootfront_ShotGun", SendMessageOptions.DontRequireReceiver);
                break;
            case FIGHTING.Walk_ShootUp_Ak47:
                SendMessage("playAnimByName", "walk_shootup_Ak47", SendMessageOptions.DontRequireReceiver);
                break;
            case FIGHTING.Run_ShootUp_AK47:
                SendMessage("playAnimByName", "run_shootup_AK47", SendMessageOptions.DontRequireReceiver);
                break;
            case FIGHTING.Stand_ShootUp_AK47:
                SendMessage("playAnimByName", "stand_shootup_AK47", SendMessageOptions.DontRequireReceiver);
                break;
            case FIGHTING.Crouch_ShootUp_Ak47:
                SendMessage("playAnimByName", "crouch_shootup_Ak47", SendMessageOptions.DontRequireReceiver);
                break;
            case FIGHTING.Walk_ShootUp_ShotGun:
                SendMessage("playAnimByName", "walk_shootup_ShotGun", SendMessageOptions.DontRequireReceiver);
                break;
            case FIGHTING.Run_ShootUp_ShotGun:
                SendMessage("playAnimByName", "run_shootup_ShotGun", SendMessageOptions.DontRequireReceiver);
                break;
            case FIGHTING.Stand_StootUp_ShotGun:
                SendMessage("playAnimByName", "stand_stootup_ShotGun", SendMessageOptions.DontRequireReceiver);
                break;
            case FIGHTING.Crouch_ShootUp_ShotGun:
                SendMessage("playAnimByName", "crouch_shootup_ShotGun", SendMessageOptions.DontRequireReceiver);
                break;

            case FIGHTING.RUN_AK47:
            case FIGHTING.RUN_AK472:
                SendMessage("playAnimByName", "run_AK47", SendMessageOptions.DontRequireReceiver);
                break;
            case FIGHTING.RUN_ShotGun:
            case FIGHTING.RUN_ShotGun2:
                SendMessage("playAnimByName", "run_ShotGun", SendMessageOptions.DontRequireReceiver);
                break;
            default:
                break;
        }
    }

    void PlayReload()
    {
        switch (gReload)
        {
            case RELOAD.Run_Reload_AK47:
                SendMessage("playAnimByName", "run_reload_AK47", SendMessageOptions.DontRequireReceiver);

                break;
            case RELOAD.Stand_Reload_AK47:
                SendMessage("playAnimByName", "stand_reload_AK47", SendMessageOptions.DontRequireReceiver);
                break;

            case RELOAD.Crouch_Reload_AK47:
                SendMessage("playAnimByName", "crouch_reload_AK47", SendMessageOptions.DontRequireReceiver);
                break;

            case RELOAD.Run_Reload_ShotGun:
                SendMessage("playAnimByName", "run_reload_ShotGun", SendMessageOptions.DontRequireReceiver);
                break;
            case RELOAD.Stand_Reload_ShotGun:
                SendMessage("playAnimByName", "stand_reload_ShotGun", SendMessageOptions.DontRequireReceiver);
                break;

            case RELOAD.Crouch_Reload_ShotGun:
                SendMessage("playAnimByName", "crouch_reload_ShotGun", SendMessageOptions.DontRequireReceiver);
                break;
        }

        // Clearing here means DoPlay must rebuild gReload from gFighting on every Reload frame.
        gReload = RELOAD.None;
    }

    /// <summary>
    /// Plays the chosen death clip, then sends PlayerdDie without DontRequireReceiver, so a handler
    /// is expected on this object.
    /// </summary>
    void PlayDie2()
    {
        switch (gDie)
        {
            case DIE.Die_Crouch_AK47:
                SendMessage("playAnimByName", "die_crouch_AK47", SendMessageOptions.DontRequireReceiver);
                break;
            case DIE.Die_Crouch_ShotGun:
                SendMessage("playAnimByName", "die_crouch_ShotGun", SendMessageOptions.DontRequireReceiver);
                break;
            case DIE.Die_FrontDown:
                SendMessage("playAnimByName", "die_frontdown", SendMessageOptions.DontRequireReceiver);
                break;
            case DIE.Die_BackDown:
                SendMessage("playAnimByName", "die_backdown", SendMessageOptions.DontRequireReceiver);
                break;
            case DIE.Die_LeftDown:
                SendMessage("playAnimByName", "die_leftdown", SendMessageOptions.DontRequireReceiver);
                break;
            case DIE.Die_RightDown:
                SendMessage("playAnimByName", "die_rightdown", SendMessageOptions.DontRequireReceiver);
                break;
            default:
                break;
        }

        SendMessage("PlayerdDie");
    }

    /// <summary>
    /// Turns the enemy a step toward the aim point and reports whether it is still turning. Each
    /// frame it covers deltaTime*5 of the remaining rotation: at 60 fps about 8%, so 90° left means
    /// a 7.5° step. It reports done once a step is 0.1° or less, about 1.2° from the target.
    /// Rotation uses the full 3D direction, but only the yaw change is tested.
    /// </summary>
    bool TowardPlayer2()
    {
        if (!towardPlayer)
        {
            towardPlayer = GameObject.FindGameObjectWithTag("TowardTo").transform;
        }
        Quaternion qua = Quaternion.LookRotation(towardPlayer.position - transform.position, Vector3.up);
        Vector3 lastV = transform.rotation.eulerAngles;
        transform.rotation = Quaternion.Slerp(transform.rotation, qua, Time.deltaTime * 5);//转向目标点;

        // Subtracting Euler angles wraps at 0/360, so a step across north shows as about 360° and
        // counts as still turning.
        lastV -= transform.rotation.eulerAngles;

        if (Mathf.Abs(lastV.y) > 0.1f)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Same turn step as TowardPlayer2, but while still turning it also returns false once every
    /// 0.8 s. Example: during a turn starting at t=3.0, a shot is allowed at the first frame after
    /// 3.8 s, if that is 0.8 s after the last allowance.
    /// </summary>
    bool TowardPlayer()
    {
        if (!towardPlayer)
        {
            towardPlayer = GameObject.FindGameObjectWithTag("TowardTo").transform;
        }
        Quaternion qua = Quaternion.LookRotation(towardPlayer.position - transform.position, Vector3.up);
        Vector3 lastV = transform.rotation.eulerAngles;
        transform.rotation = Quaternion.Slerp(transform.rotation, qua, Time.deltaTime * 5);//转向目标点;

        lastV -= transform.rotation.eulerAngles;

        if (Mathf.Abs(lastV.y) > 0.1f)
        {
            //需要移动;
            if (UnityEngine.Time.time - intervalShootingTime > 0.8f)
            {
                intervalShootingTime = UnityEngine.Time.time;
                return false;
            }
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Horizontal distance between two points. Vector3 is a struct, so zeroing y here leaves the
    /// caller's values unchanged.
    /// </summary>
    float Distance2Pos(Vector3 pos1, Vector3 pos2)
    {
        pos1.y = pos2.y = 0;
        return Vector3.Distance(pos1, pos2);
    }

    /// <summary>
    /// Line-of-sight test from the shotgun muzzle to the aim point. If the first collider hit is
    /// not tagged Player, the enemy is put into FindingPlayer and the test returns false. Hitting
    /// the player or hitting nothing counts as seeing the player. ShootGun calls it before every
    /// shot, and the search state calls it every frame.
    /// </summary>
    bool FindPlayer()
    {
        if (!towardPlayer)
        {
            towardPlayer = GameObject.FindGameObjectWithTag("TowardTo").transform;
        }

        Vector3 towardTo = towardPlayer.position;

        RaycastHit hitInfo;
        if (Physics.Linecast(shotGunShootPos.position, towardTo, out hitInfo))
        {
            if (hitInfo.collider.gameObject.tag != "Player")
            {
                gState = GangsterStateS.FindingPlayer;
                Debug.Log("noplayer" + hitInfo.collider.gameObject.tag);
                return false;
            }
            else
            {
                Debug.Log("findplayer");
                return true;
            }
        }
        else
        {
            Debug.Log("findplayer tttt");
            return true;
        }

    }
}

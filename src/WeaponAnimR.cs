/*
 * Drives the weapon model's legacy Animation clips and reports back when the weapon is ready.
 * bShoot false means an animation is under way; Update waits until no clip is playing, then sets
 * bShoot and sends setShoot(true) up the hierarchy. The G_POWER grenade instead chains pullpin,
 * throw and deploy through timed Invoke calls.
 */
using UnityEngine;


public class WeaponAnimR : MonoBehaviour {

    private bool bShoot = true;
	
	void Awake() {
        // Stopped in Awake so no clip plays before the first draw, reload or shoot call.
        this.GetComponent<Animation>().Stop();
    }
	void Start () {
	
	}
	
	void Update () {
        if (bShoot == false)
        {
            if (GetComponent<Animation>().isPlaying == false)
            {
                bShoot = true;
                // Sent without DontRequireReceiver, so some component on this object or a parent
                // must define setShoot.
                gameObject.SendMessageUpwards("setShoot",true);
            }
        }
	
	}
    public void idle() {
    	GetComponent<Animation>().CrossFade("idle");
    }

    public void reload() {
        // The grenade has no reload clip; clearing bShoot lets Update report ready on the next idle
        // frame.
        if (PlayerRManager.player.curSelectedGun == (int)GUNS.G_POWER)
        {
            bShoot = false;
            return;
        }
        // Gun 6 keeps bShoot true through the reload, so nothing is reported until m3draw clears
        // it at 1.5 s; shell sounds are sent at 0.1 s and 0.6 s.
        if (PlayerRManager.player.curSelectedGun == 6)
        {
            bShoot = true;
            Invoke("m3Insert", 0.1f);
            Invoke("m3Insert", 0.6f);
            this.GetComponent<Animation>().Play("reload");
            Invoke("m3draw", 1.5f);
        }
        else
        {
            bShoot = false;
            this.GetComponent<Animation>().Play("reload");
        }
    }
  
    public void draw() {
        if (PlayerRManager.player.curSelectedGun == (int)GUNS.G_POWER)
        {
            DeployBomb();
            return;
        }
        WeaponR cWp = GameR.weaponManager.GetCurSelectWeapon();
        // The shooting interval is 22% of the shoot1 clip length, so a 1 s clip gives 0.22 s
        // between shots.
        cWp.SetShootingInterval(this.GetComponent<Animation>()["shoot1"].clip.length*0.22f);
        bShoot = false;
        this.GetComponent<Animation>().Play("draw");
    }
    public void shoot1() {
        if (PlayerRManager.player.curSelectedGun == (int)GUNS.G_POWER)
        {
            PullinBomb();
            return;
        }
        bShoot = false;
        this.GetComponent<Animation>().Stop();
        this.GetComponent<Animation>()["shoot1"].speed = 1.0f;
        this.GetComponent<Animation>().Play("shoot1");
    }
      public void shoot1Loop() {
        
    }
    public void shootFast() {
        // PingPong keeps shootfast playing indefinitely, so a repeated call returns early instead
        // of restarting it.
        if (GetComponent<Animation>().IsPlaying("shootfast") == true)
        {
            return;
        }
        this.GetComponent<Animation>()["shootfast"].wrapMode = WrapMode.PingPong;
        this.GetComponent<Animation>()["shootfast"].speed = 2.5f;
        this.GetComponent<Animation>().Play("shootfast");
    }
    public void shootEmpty() {
        
    }
    /// <summary>
    /// Throw starts 0.6 s after pullpin and deploy 0.5 s after that, so bShoot clears 1.1 s after
    /// shoot1.
    /// </summary>
    private void PullinBomb() {
        this.GetComponent<Animation>()["pullpin"].speed = 1.0f;
        this.GetComponent<Animation>().Play("pullpin");
        Invoke("throwBomb", 0.6f);
    }
    void throwBomb() {
        this.GetComponent<Animation>()["throw"].speed = 1.0f;
        this.GetComponent<Animation>().Play("throw");
        Invoke("DeployBomb", 0.5f);
    }
    void DeployBomb() {
        bShoot = false;
        this.GetComponent<Animation>().Play("deploy");
    }
    private float preShootTime = 0;
    public void BoltpullSound() {
       
    }
    public void m3draw()
    {
        gameObject.SendMessageUpwards("BoltpullSound", SendMessageOptions.DontRequireReceiver);
        bShoot = false;
       
    }
    public void m3Insert() {
        gameObject.SendMessageUpwards("InsertshellSound");
    }
}

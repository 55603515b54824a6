/*
 * Loads weapon definitions from the Weapons XML resource into a list ordered as in the file, then
 * restores each weapon's saved state from PlayerPrefs, under keys made of a fixed prefix plus the
 * sprite name. WeaponManagerR classifies weapon indices through static tables and reads or writes
 * the player's selected, main and sub gun on PlayerRManager.player. WeaponR holds one weapon's
 * stats; its setters that take binit write a saved value only when none exists yet, while binit
 * false always overwrites and flushes.
 */
using UnityEngine;
using System.Collections;
using System.Xml;
using System.Globalization;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

public class WeaponManagerR
{
    private bool bInit = false;

    public static int[] wpAll = new int[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19 };
    /// <summary>
    /// Read by isJuji, isSniper, isJujiCurSelectGun and EquipSniperWp, and used to set each
    /// WeaponR's bSniper while parsing.
    /// </summary>
    public static int[] wpSniperIndex = new int[] { 1, 3, 6 };
    public static int[] wpHandgunIndex = new int[] { 9,10 };
    public static int[] wpShotgunIndex = new int[] { 17, 18 };
    /// <summary>
    /// These indices can exceed the weapon count; EquipKnifeWp looks them up through GetWeapon,
    /// which gives null for them.
    /// </summary>
    public static int[] wpKnifeIndex = new int[] { 55, 45 };

    public static int[] wpRifleIndex = new int[] { 0,1,6,7,8,13,14,15 }; //assault rifle
    public static int[] wpHeavyMachineGunIndex = new int[] { 2, 3,4, 5,16 };

    /// <summary>
    /// CheckBMainGun tests against this table, so EquipeGun puts these indices in the main slot and
    /// every other index in the sub slot.
    /// </summary>
    public static int[] mainGunIndex = new int[] { 1, 3, 6 };
    public static int[] subGunIndex = new int[] { 0, 2, 4, 5,7 };

    /// <summary>
    /// Holds WeaponR objects; a weapon's index is its position in the XML, not its id attribute.
    /// </summary>
    private ArrayList weapons = new ArrayList();

    public WeaponManagerR()
    {
        // initWeapon must run after parsing, since its PlayerPrefs keys are built from the
        // spriteName read from the XML.
        ParseWeaponsXml();
        for (int i = 0; i < weapons.Count; ++i)
        {
            ((WeaponR)weapons[i]).initWeapon();
            Debug.Log("" + ((WeaponR)weapons[i]).shootingInterval);
        }
        Debug.Log("Weapon Count:" + weapons.Count);
        // Weapons 4, 1 and 7 are set active and saved on every construction, overriding any saved
        // value; with fewer than eight parsed weapons GetWeapon returns null here and the call
        // throws.
        GetWeapon(4).setActive(true,false);
        GetWeapon(1).setActive(true, false);
        GetWeapon(7).setActive(true, false);

        InitWpRMB();
       
    }


    public void InitWpRMB()
    {
    }

    public string getPayItemName(GUNS gun)
    {
        return null;
        
    }
    public WeaponR GetWeapon(int wpIndex)
    {
        // Out-of-range indices give null instead of throwing; with 20 weapons, GetWeapon(55) is
        // null.
        if (wpIndex < 0 || wpIndex >= weapons.Count)
        {
            return null;
        }
        return (WeaponR)weapons[wpIndex];
    }
    public WeaponR GetCurSelectWeapon()
    {
        // No range check: an out-of-range selection makes the ArrayList indexer throw.
        return (WeaponR)weapons[PlayerRManager.player.curSelectedGun];
    }
    public void SetGunActive(GUNS gun)
    {
        ((WeaponR)weapons[(int)gun]).setActive(true,false);
    }
    public int getCurSelectedGun()
    {
        return PlayerRManager.player.curSelectedGun;
    }
    public int getCurSelectedMainGun()
    {
        return PlayerRManager.player.curSelectedMainGun;
    }
    public int getCurSelectedSubGun()
    {
        return PlayerRManager.player.curSelectedSubGun;
    }
    public bool isJuji(int gunIndex)
    {
        bool bJuji = false;
        // Scans the whole table and returns true if any entry matches; isSniper gives the same
        // answer for the same index.
        for (int i = 0; i < wpSniperIndex.Length; i++)
        {
            if (gunIndex == wpSniperIndex[i])
            {
                bJuji = true;
            }
        }
        return bJuji;
    }
    public bool isKnife(int gunIndex)
    {
        bool bKnife = false;
        for (int i = 0; i < wpKnifeIndex.Length; i++)
        {
            if (gunIndex == wpKnifeIndex[i])
            {
                bKnife = true;
            }
        }
        return bKnife;
    }
    public bool isJujiCurSelectGun()
    {
        bool bJuji = false;
        for (int i = 0; i < wpSniperIndex.Length; i++)
        {
            if (PlayerRManager.player.curSelectedGun == wpSniperIndex[i])
            {
                bJuji = true;
            }
        }
        return bJuji;
    } 
    public void EquipSniperWp()
    {
        // A sub gun that is already a sniper is kept; otherwise the first active sniper in table
        // order 1, 3, 6 becomes the sub gun, and with none active nothing changes. curSelectedGun
        // is left as it is.
        if (isJuji(PlayerRManager.player.curSelectedSubGun))
        {
            return;
        }
        for (int i = 0; i < wpSniperIndex.Length; i++)
        {
            WeaponR us = (WeaponR)weapons[wpSniperIndex[i]];
            if (us.active) {
                PlayerRManager.player.setCurSelectedSubGun(wpSniperIndex[i]);
                break;
            }
        }
    }
    public void EquipKnifeWp()
    {
        if (isKnife(PlayerRManager.player.curSelectedSubGun))
        {
            return;
        }
        for (int i = 0; i < wpKnifeIndex.Length; i++)
        {
            // GetWeapon is used so indices beyond the list yield null and are skipped instead of
            // throwing.
            WeaponR us = GetWeapon(wpKnifeIndex[i]);
            if (us != null && us.active)
            {
                PlayerRManager.player.setCurSelectedSubGun(wpKnifeIndex[i]);
                break;
            }
        }
    }

    public bool CheckCurGunEquiped(int gunIndex)
    {
        if (GameR.weaponManager.getCurSelectedMainGun() == gunIndex || GameR.weaponManager.getCurSelectedSubGun() == gunIndex)
            return true;
        else
            return false;
    }
    public void EquipeGun(int indexGun)
    {
        // Example: index 3 is in mainGunIndex, so it goes to the main slot, while index 2 goes to
        // the sub slot; either way it becomes the current gun.
        if (CheckBMainGun(indexGun))
        {
            PlayerRManager.player.setCurSelectedMainGun(indexGun);
        }else{
            PlayerRManager.player.setCurSelectedSubGun(indexGun);
        }
        PlayerRManager.player.setCurSelectedGun(indexGun);
    }
    public void EquipeCurSelectedGun()
    {
        // If the current gun sits in neither slot, the main gun becomes current; otherwise the
        // selection stays.
        if (PlayerRManager.player.curSelectedGun != PlayerRManager.player.curSelectedSubGun && PlayerRManager.player.curSelectedGun!=PlayerRManager.player.curSelectedMainGun)
        {
            PlayerRManager.player.setCurSelectedGun(PlayerRManager.player.curSelectedMainGun);
        }
    }
    public bool isMainGunCurSelectGun()
    {
        bool bMainGun = false;
        foreach (int index in mainGunIndex)
        {
            if (PlayerRManager.player.curSelectedGun == index)
            {
                bMainGun = true;
            }
        }
        return bMainGun;
    }
    public bool isSniper(int wpIndex)
    {
        bool bSniper = false;
        for (int i = 0; i < wpSniperIndex.Length; i++)
        {
            if (wpIndex == wpSniperIndex[i])
            {
                bSniper = true;
            }
        }
        return bSniper;
    }
    public bool CheckBMainGun(int gunindex) {
        bool bMainGun = false;
        foreach (int index in mainGunIndex)
        {
            if(index == gunindex){
                bMainGun = true;
            }
        }
        return bMainGun;
    }
    public void SwitchWeapon(int index)
    {

    }
    private void ParseWeaponsXml()
    {
        // Each child of the weapons root is one weapon; child tags not listed below are ignored,
        // and a missing tag leaves that field at its default.
        TextAsset xmltext = (TextAsset)Resources.Load("Weapons", typeof(TextAsset));
        XmlDocument xd = new XmlDocument();
        xd.LoadXml(xmltext.text);
        XmlNode root = xd.SelectSingleNode("weapons");
        XmlNodeList nlist = root.ChildNodes;
        foreach (XmlNode node in nlist)
        {
            WeaponR wpsd = new WeaponR();  // 创建一个加载类
            // LoadXml drops whitespace-only nodes by default, but an XML comment under the root
            // would make this cast throw.
            XmlElement xe1 = (XmlElement)node;
            XmlNodeList nlist1 = xe1.ChildNodes;
            foreach (XmlNode node1 in nlist1)
            {
                // spriteName must come before clips and active within a weapon, because those
                // setters build their PlayerPrefs key from it; before it is set, the key is just
                // the bare prefix.
                if ("name".Equals(node1.Name))
                {
                    wpsd.setName(node1.InnerText);
                } else if ("spriteName".Equals(node1.Name))
                {
                    wpsd.setSpriteName(node1.InnerText);
                }  else if ("initAttackPower".Equals(node1.Name))
                {
                    // Numbers are read with the invariant culture (a dot for decimals); malformed
                    // text throws, stopping the whole load.
                    wpsd.setInitAttackPower(float.Parse(node1.InnerText, CultureInfo.InvariantCulture));
                }
                else if ("bulletsPerClip".Equals(node1.Name))
                {
                    wpsd.setBulletsPerClip(int.Parse(node1.InnerText));
                }
                else if ("clipPrice".Equals(node1.Name))
                {
                    wpsd.setClipPrice(int.Parse(node1.InnerText));
                }
                else if ("price".Equals(node1.Name))
                {
                    wpsd.setPrice(int.Parse(node1.InnerText));
                }
                else if ("clips".Equals(node1.Name))
                {
                    // With binit true the XML clip count is used only when no count is saved yet;
                    // otherwise nothing changes here, and initWeapon later loads the saved count.
                    wpsd.setClips(int.Parse(node1.InnerText), true);
                }
                else if ("active".Equals(node1.Name))
                {
                    // Whatever the text, the first-time saved value is false; the text is only
                    // logged.
                    wpsd.setActive(false,true);
                    Debug.Log(node1.InnerText);
                }
                else if ("FRATES".Equals(node1.Name))
                {
                    wpsd.setFRATES(float.Parse(node1.InnerText, CultureInfo.InvariantCulture));
                }
                else if ("RELOAD".Equals(node1.Name))
                {
                    wpsd.setRELOAD(float.Parse(node1.InnerText, CultureInfo.InvariantCulture));
                }
                else if ("payPrice".Equals(node1.Name)){
                    wpsd.payPrice = float.Parse(node1.InnerText, CultureInfo.InvariantCulture);
                }
            }

            // The id attribute is 1-based: id 4 gives index 3, which isSniper reports as a sniper.
            // The weapon is appended regardless, so ids must follow file order for bSniper to
            // match its list position.
            int curGunIndex = int.Parse(xe1.GetAttribute("id")) - 1;
            wpsd.bSniper = isSniper(curGunIndex);
            weapons.Add(wpsd);
        }
    }

    public void SetWeaponsPref(GameObject[] wpo)
    {
        // Pairs prefabs with weapons by position; an array longer than the weapon list makes
        // GetWeapon return null and the call throw.
        for (int i = 0; i < wpo.Length; ++i) {
            WeaponR wr = GetWeapon(i);
            wr.setPref(wpo[i]);
        }
    }
}

/// <summary>
/// Stats and saved progress for one weapon; the W.* constants are key prefixes, each joined with
/// spriteName.
/// </summary>
public class WeaponR {


    public float FRATES;
    public float RELOAD;
    public int LV;//  0-10
 
    public string name;
    public string spriteName;
    public bool bSniper = false;
   
    public float initAttackPower;
    public int bulletsPerClip;
    public int clipPrice; //价格 当需要搭配子弹时生效
    public int priceTmp;
    /// <summary>
    /// The property is stored shifted by 6789 in priceTmp: setting 500 stores -6289 and reading
    /// gives 500 back, so code that reads priceTmp directly sees the shifted value.
    /// </summary>
    public int price
    {
        get
        {
            return priceTmp + 6789;
        }
        set
        {
            priceTmp = value - 6789;
        }
    }
    public float payPrice = 0; // 0 means coins, others mean rmb;
    public int watchAds;
    public int watchedAds = 0;
    /// <summary>
    /// Writes through to PlayerPrefs on every set; assigning the watchedAds field directly changes
    /// memory only.
    /// </summary>
    public int WatchedAds
    {
        get
        { return watchedAds; }
        set
        {
            watchedAds = value;
            PlayerPrefs.SetInt(WeaponWatchedAds+spriteName, value);
            PlayerPrefs.Flush();
        }
    }
    public const string  WeaponWatchedAds = "W.WatchedAds";
    public int tryGunWatchedAds = 0; 
    public int rmb; //价格  付费按键
    /// <summary>
    /// Set by WeaponAnimR.draw from the shoot1 clip length.
    /// </summary>
    public float shootingInterval;

    public int bullets; // 子弹数量
    public const string WeaponBullet = "W.bullet";


    private float attackPower2;
    public float attackPower
    {
        get
        {
            // Each level adds a fifth of the base power: base 20 at LV 3 gives 20 + 0.6 × 20 = 32,
            // and LV 5 doubles it.
            return attackPower2 + (((float)this.LV) / 5) * attackPower2;
        }
        set
        {
            attackPower2 = value;
        }
    }
    public const string WeaponAttackPower = "W.attackPower";

    public bool active;
    public const string WeaponActive = "W.active";

    public int clips;
    public const string WeaponClips = "W.clips";

    public const string WeaponLV = "W.LV";
    
    public GameObject pref;

    public string getName()
    {
        return name;
    }

    public void setName(string name)
    {
        this.name = name;
    }

    public string getSpriteName()
    {
        return spriteName;
    }

    public void setSpriteName(string spriteName)
    {
        this.spriteName = spriteName;
    }

    public int getBullets()
    {
        return bullets;
    }

    public void setBullets(int bullets,bool binit)
    {
        // With binit true the value is written only when no key exists, and an existing save
        // leaves the field unchanged; initWeapon is what loads it.
        if (binit)
        {
            if (!PlayerPrefs.HasKey(WeaponBullet + spriteName))
            {
                this.bullets = bullets;
                PlayerPrefs.SetInt(WeaponBullet + spriteName, bullets);
                PlayerPrefs.Flush(); 
            }
        }
        else
        {
            this.bullets = bullets;
            PlayerPrefs.SetInt(WeaponBullet + spriteName, bullets);
            PlayerPrefs.Flush(); 
        }
    }

    public int getBulletsPerClip()
    {
        return bulletsPerClip;
    }

    public void setBulletsPerClip(int bulletsPerClip)
    {
        this.bulletsPerClip = bulletsPerClip;
    }

    public float getInitAttackPower()
    {
        return initAttackPower;
    }
    
    public void setInitAttackPower(float initAttackPower)
    {
        this.initAttackPower = initAttackPower;
    }

    public int getClipPrice()
    {
        return clipPrice;
    }

    public void setClipPrice(int clipPrice)
    {
        this.clipPrice = clipPrice;
    }

    public int getPrice()
    {
        return price;
    }

    public void setPrice(int price)
    {
        this.price = price;
    }

    public bool isActive()
    {
        return active;
    }

    public void setActive( bool active,bool binit)
    {
        // Same first-time rule as setBullets; the manager constructor's calls with binit false
        // always overwrite.
        if (binit)
        {
            if (!PlayerPrefs.HasKey(WeaponActive + spriteName))
            {
                this.active = active;
                PlayerPrefs.SetBool(WeaponActive + spriteName, active);
                PlayerPrefs.Flush();
            }
        }
        else
        {
            Debug.Log(WeaponActive + spriteName + active);
            this.active = active;
            PlayerPrefs.SetBool(WeaponActive + spriteName, active);
            PlayerPrefs.Flush();
        }
    }

    public int getClips()
    {
        return clips;
    }

    public void setClips(int clips, bool binit)
    {
        if (binit)
        {
            if (!PlayerPrefs.HasKey(WeaponClips + spriteName))
            {
                this.clips = clips;
                PlayerPrefs.SetInt(WeaponClips + spriteName, clips);
                PlayerPrefs.Flush();
            }
        }
        else
        {
            this.clips = clips;
            PlayerPrefs.SetInt(WeaponClips + spriteName, clips);
            PlayerPrefs.Flush();
        }
    }
    public float getFRATES()
    {
        return FRATES;
    }

    public void setFRATES(float fRATES)
    {
        FRATES = fRATES;
    }

    public float getRELOAD()
    {
        return RELOAD;
    }

    public void setRELOAD(float rELOAD)
    {
        RELOAD = rELOAD;
    }
    public int getLV()
    {
        return LV;
    }
    public void setLV(int lV, bool binit)
    {
        if (binit)
        {
            if (!PlayerPrefs.HasKey(WeaponLV + spriteName))
            {
                LV = lV;
                PlayerPrefs.SetInt(WeaponLV + spriteName, lV);
                PlayerPrefs.Flush();
            }
        }
        else
        { LV = lV;
        PlayerPrefs.SetInt(WeaponLV + spriteName, lV);
        PlayerPrefs.Flush();
        }
    }
    public GameObject getPref()
    {
        return pref;
    }
    public void setPref(GameObject go)
    {
        pref = go;
    }

    public void SetShootingInterval(float si)
    {
        shootingInterval = si;
    }

    public void SetRmb(int rb)
    {
        rmb = rb;
    }

    public int UpgradeToLvNeedCoins()
    {
        // Cost is 20% of price, truncated toward zero: 1250 gives 250, 999 gives 199.
        return (int)(price * 0.2f);
    }
    public void initWeapon()
    {
        // Missing keys read as 0 or false, so a weapon never saved starts with no bullets, no
        // clips, level 0 and inactive.
        bullets = PlayerPrefs.GetInt(WeaponBullet+this.spriteName, 0);
        attackPower2 = PlayerPrefs.GetFloat(WeaponAttackPower + this.spriteName, 0);
        // A saved attack power of zero or less falls back to the XML initAttackPower.
        if (attackPower2 <= 0)
        {
            attackPower2 = initAttackPower;
        }
        active = PlayerPrefs.GetBool(WeaponActive + this.spriteName,false);
        clips = PlayerPrefs.GetInt(WeaponClips + this.spriteName, 0);
        LV = PlayerPrefs.GetInt(WeaponLV + this.spriteName, 0);
        watchedAds = PlayerPrefs.GetInt(WeaponWatchedAds + this.spriteName, 0);
    }
}

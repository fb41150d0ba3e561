/*
 * Holds one hero ability's per-level stat tables and tracks its level, cooldown and activation.
 * upLevel raises the level. When shuud is set, it swaps the previous level's stat bonuses for the
 * new level's through commands on attacking and HealthArmor. Click either applies the effect at
 * once (shuudClickUse) or passes the skill index to skills and heroControl for targeting. Timed
 * bonuses from shuudUseAdd are reversed by shuudUseDes after shuudUseTime seconds, and
 * avialableAddItems describes the next level for the UI.
 */
using UnityEngine;
using UnityEngine.Networking;

public class skill : NetworkBehaviour {
	/// <summary>
	/// Stat arrays are indexed by level. Most lookups treat an empty array as 0, and a one-entry
	/// coolDown is used at every level.
	/// </summary>
	public float[] coolDown;
	public float[] stunTime;
	public float[] slow;
	public float[] ms;
	public float[] msSpeed;
	public float[] attackSpeed;
	public int[] damage;
	public int[] criticalDamage;
	public int[] lifeSteal;
	public float[] missingChance;
	public int[] armor;
	public float[] regeHealht;
	public float[] regeMana;
	public float[] decHealth;
	/// <summary>
	/// Delay before shuudUseDes removes instant-use bonuses. Click also copies it to skills, where
	/// it counts down at 45 per second.
	/// </summary>
	public float shuudUseTime;
	public int[] useMana;

	public Sprite icon;
	public bool useable;
	public bool shuudClickUse;
    public bool teamMate;
    public bool Animationtai;
    public bool shuud;
    public int dawtCount;
    public ParticleSystem particle;
    public bool colorChange;

    public GameObject skillBullet;
    public TiledImage tiledImage;
    public int index;

    /// <summary>
    /// Cleared by useSkill and set again by cooldow once the cooldown delay has passed.
    /// </summary>
    public bool coolDownBool = true;
    /// <summary>
    /// -1 means not learned. After upLevel calls, level ranges from 0 to levelLimit-1.
    /// </summary>
    int level = -1;
    public int levelLimit = 4;

    /// <summary>
    /// These fields remember exactly what shuudUseAdd applied, so shuudUseDes can subtract the same
    /// amounts.
    /// </summary>
    private float armorPlus;
    private float damagePlus;
    private float criticalPlus;
    private float slowPlus;

    public AudioClip clip;

    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	}
	public bool upLevel()
	{
		// With levelLimit 4, level goes -1, 0, 1, 2, 3, and the fifth call returns false.
		if(level<levelLimit-1)
		{
            if (shuud)
            {
                // The previous level's bonuses are sent negated before the new ones are added, so
                // levels do not pile up. With damage {10,20}, going from level 0 to 1 sends -10
                // and then +20, a net of 20.
                if (level >= 0)
                {
                    int plm = -1;
                    GetComponent<attacking>().CmdCritical(plm * (criticalDamage.Length > 0 ? criticalDamage[level] : 0));
                    GetComponent<attacking>().CmdregeChance(plm * (lifeSteal.Length > 0 ? lifeSteal[level] : 0));
                    GetComponent<attacking>().CmdDamage(plm * (damage.Length > 0 ? damage[level] : 0));
                    GetComponent<HealthArmor>().CmdArmor(plm * (armor.Length > 0 ? armor[level] : 0));
                    
                }
                level++;

                GetComponent<attacking>().CmdCritical((criticalDamage.Length > 0 ? criticalDamage[level] : 0));
                GetComponent<attacking>().CmdregeChance((lifeSteal.Length > 0 ? lifeSteal[level] : 0));
                GetComponent<attacking>().CmdDamage((damage.Length > 0 ? damage[level] : 0));
                GetComponent<HealthArmor>().CmdArmor((armor.Length > 0 ? armor[level] : 0));
            }
            else
            {
                level++;
            }
            return true;
        }
		return false;
	}
	public int getDamamge()
	{
		// Needs level 0 or higher and a non-empty damage array.
		return damage[level];
	}
    public float getSlow()
    {
        return slow.Length>0?slow[level]:0;
    }
	public void Click()
	{
        if (coolDownBool)
        {
            if (shuudClickUse)
            {
                // With Animationtai, skills plays the skill animation and counts down
                // shuudUseTime. Otherwise the effects apply now, and a bullet is fired at this
                // object if skillBullet is set.
                if (Animationtai)
                {
                    GetComponent<skills>().Cmdindex(index);
                    GetComponent<skills>().shuudUseTime = shuudUseTime;
                    GetComponent<skills>().shuudUse = true;
                }else
                {
                    if (skillBullet != null)
                    {
                        CmdAttack(gameObject);
                    }
                    shuudUseNtAni();
                }
                useSkill();
                GetComponent<heroSkillSound>().playAu(index);
                Debug.Log("shuudUse");
            }
            else
            {
                // For a targeted skill, this starts the overlay, records the index on skills and
                // leaves target picking to heroControl. The cooldown starts later, when
                // skills.attack calls useSkill.
                tiledImage._start();
                GetComponent<skills>().Cmdindex(index);
                GetComponent<heroControl>().clickSkill();
            }
        }
	}
    [Command]
    public void CmdAttack(GameObject target)
    {
        // The bullet spawns at the fire point with its owner and target set, and
        // NetworkServer.Spawn then creates it on the clients.
        var bullet = (GameObject)Instantiate(skillBullet, GetComponent<skills>().fireStartTrans.position, GetComponent<skills>().fireStartTrans.rotation);
        heroSkillBullet hsb = bullet.GetComponent<heroSkillBullet>();
        hsb.owner1 = gameObject;
        hsb.target = target;
        NetworkServer.Spawn(bullet);
    }

    public void useSkill()
	{

		// Cooldown state and overlay are kept only on the local player's copy.
		if(isLocalPlayer)
        {
            GetComponent<heroControl>().skillCliked = false;
            coolDownBool = false;
			// coolDown {8} gives 8 seconds at every level, while {10,9,8,7} gives 8 at level 2.
			tiledImage.inp(coolDown.Length==1?coolDown[0]:coolDown[level]);
			Invoke ("cooldow", coolDown.Length==1?coolDown[0]:coolDown[level]);
        }
	}
	public void cancelSkill()
	{
		if(isLocalPlayer)
		{
			GetComponent<heroControl>().skillCliked = false;
			if(tiledImage)
				tiledImage.cancel();
		}
	}
	void cooldow()
	{
		coolDownBool = true;
	}
    /// <summary>
    /// Applies the instant effects on the server, then on every client through RpcshuudUseAnim.
    /// </summary>
    [Command]
    void CmdshuudUseAnimgvi()
    {
        shuudUseNtAni();
        RpcshuudUseAnim();
    }
    [ClientRpc]
    void RpcshuudUseAnim()
    {
        shuudUseNtAni();
    }
    void shuudUseNtAni()
    {
        if (particle != null)
        {
            particle.Play();
        }
        if (colorChange)
        {
            GetComponent<heroControl>().colorchangeStart(shuudUseTime);
        }
        shuudUseAdd();
    }
    void shuudUseAdd()
    {
        // Values are stored, then sent as ints. Slow goes to changeMs in hundredths, so a slow of
        // 20 adds 0.2 move speed.
        armorPlus = (armor.Length>0?armor[level]:0);
        GetComponent<HealthArmor>().CmdArmor((int)armorPlus);

        damagePlus = damage.Length>0?damage[level]:0;
        GetComponent<attacking>().CmdDamage((int)damagePlus);

        criticalPlus = criticalDamage.Length>0?criticalDamage[level]:0;
        GetComponent<attacking>().CmdCritical((int)criticalPlus);

        slowPlus = slow.Length>0?slow[level]:0;
        GetComponent<moveSpeedMovement>().changeMs((int)slowPlus);

        // After shuudUseTime seconds, shuudUseDes sends the negated amounts.
        Invoke("shuudUseDes",shuudUseTime);
    }
    void shuudUseDes()
    {
        int plm = -1;
        GetComponent<HealthArmor>().CmdArmor((int)(plm * armorPlus));
        GetComponent<attacking>().CmdDamage((int)(plm * damagePlus));
        GetComponent<attacking>().CmdCritical((int)(plm * criticalPlus));
        GetComponent<moveSpeedMovement>().changeMs((int)(plm * slowPlus));
    }
    public int getLevel()
	{
		return level;
	}
    public string avialableAddItems()
    {
        var str = string.Empty;

        // Describes level+1 only while another level can still be learned, and returns an empty
        // string at the top level. Each stat line appears only if its array is non-empty.
        if(level<levelLimit-1 )
        {
            if (useable)
            {
                str += "Click to use\n";
            }
            if (coolDown.Length>0)
            {
                str += "Cooldown : " + (coolDown.Length==1?coolDown[0]:coolDown[level+1]) + "\n";
            }
            if (damage.Length>0)
            {
                str += "Damage : " + damage[level + 1] + "\n";
            }
            if (armor.Length>0)
            {
                str += "Armor : " + armor[level + 1] + "\n";
            }
            if (criticalDamage.Length>0)
            {
                str += "Critical : " + criticalDamage[level + 1] + "\n";
            }
            if (lifeSteal.Length>0)
            {
                str += "Life Steal : " + lifeSteal[level + 1] + "\n";
            }
            if (stunTime.Length>0)
            {
                str += "Stun time : " + stunTime[level + 1] + "\n";
            }
        }
        return str;
    }
}

/*
 * Drives a projectile or area skill for heroes, and runs it on the server. Each frame, Update
 * picks a mode from the flags. With daga set it homes on the target and, within rangeOirtoh,
 * either hits that target or sweeps all heroes. With allType set and dawtBool clear it sweeps at
 * once. Otherwise it homes on the target and hits it within range. With dawtBool set and a
 * positive dawtCount, Start schedules dawt every half second to sweep again and count down. Hit
 * paths end in DestroyThis, which spawns the optional particle and then removes the object from
 * the network.
 */
using UnityEngine;
using UnityEngine.Networking;

public class heroSkillBullet : NetworkBehaviour
{

    [SyncVar]
    public GameObject owner1;
    [SyncVar]
    public GameObject target;

    public GameObject particle;

    /// <summary>
    /// Hit distance for the plain homing mode. It is also the radius around owner1 used by the area
    /// sweep when sven is off.
    /// </summary>
    public int range;
    /// <summary>
    /// Hit distance for daga mode only, where the check is a strict less-than instead of
    /// less-or-equal.
    /// </summary>
    public int rangeOirtoh;
    public float stunTime;

	public float slow;
	public float decHealth;
	public float decHeTime;

    public int damage;
    public bool allType;
    public bool teamMate;

    public float speed = 1;

    /// <summary>
    /// Synced count of remaining repeated sweeps. Each dawt call lowers it by one, and the object
    /// is destroyed once it reaches zero.
    /// </summary>
    [SyncVar]
    public int dawtCount;
    public bool dawtBool;

    public bool daga;
    public bool sven;

    void Start()
    {
        // Both values are read only here, so a dawtCount set after Start does not begin the
        // repeating sweep.
        if (dawtBool && dawtCount > 0)
        {
            dawtalt();
        }
    }

    [ServerCallback]
    void Update()
    {
        // Keeps movement and damage on the server; clients see the synced position and results.
        if (!NetworkServer.active)
            return;
        float step = speed * Time.deltaTime;
        if (daga)
        {
            if (target != null)
            {
                Vector3 pos = target.transform.position;
                transform.position = Vector3.MoveTowards(transform.position, pos, step);
                if (Vector3.Distance(pos, transform.position) < rangeOirtoh)
                {
                    if (!allType)
                    {
                        takeDamage();
                    }
                    else
                    {
                        allAttack();
                    }
                    print("sddddd");
                    // With dawtBool set, allAttack leaves the object alive. Clearing both flags
                    // then means later frames take no branch, so the repeating dawt sweep becomes
                    // the only effect.
                    daga = false;
                    allType = false;
                }
            }
            else
            {
                DestroyThis();
            }
        }
        else if (allType && !dawtBool)
        {
            // Reached only while dawtBool is off, so allAttack also destroys the object in this
            // same call.
            allAttack();

        }
        else if (!dawtBool)
        {
            if (target != null)
            {
                Vector3 pos = target.transform.position;
                transform.position = Vector3.MoveTowards(transform.position, pos, step);
                // The check runs after this frame's move. With range 2, the hit lands once the
                // projectile is within 2 units of the target's current position.
                if (Vector3.Distance(pos, transform.position) <= range)
                {
                    takeDamage();
                }
            }
            else {
                DestroyThis();
            }

        }

    }

    [ServerCallback]
    void takeDamage()
    {
        if (!NetworkServer.active)
            return;
        if (target != null)
        {

            // Takes HealthArmor and heroControl from the target and applies damage, then stun,
            // then the optional slow, before the projectile is destroyed.
            target.GetComponent<HealthArmor>().DeductHealth(damage, owner1, false);
            target.GetComponent<heroControl>().stunStart(stunTime);
            if(slow > 0){
				target.GetComponent<moveSpeedMovement>().slowStart(slow);
			}
        }
        // Reached even when target is null, so every call ends with destruction.
        DestroyThis();
    }

    /// <summary>
    /// Applies damage and stun to one hero, with no slow and no destruction, so allAttack can call
    /// it for many heroes in one pass.
    /// </summary>
    [ServerCallback]
    void takeSkillDamage(GameObject tar)
    {
        if (!NetworkServer.active)
            return;
        if (tar != null)
        {
            tar.GetComponent<HealthArmor>().DeductHealth(damage, owner1, false);
            tar.GetComponent<heroControl>().stunStart(stunTime);
            
        }
    }

    public void dawtalt()
    {
        // Runs dawt at once and then every 0.5 seconds until the object is destroyed.
        InvokeRepeating("dawt", 0f, 0.5F);
    }

    [ServerCallback]
    void dawt()
    {
        if (!NetworkServer.active)
            return;
        allAttack();
        // With dawtCount 3, sweeps happen at 0, 0.5 and 1 second, and the third call reaches zero
        // and destroys the object.
        dawtCount = dawtCount - 1;
        if (dawtCount <= 0)
        {
            DestroyThis();
        }
    }

    void DestroyThis()
    {
        if (particle != null)
        {
            // The particle is spawned at the projectile's last position before the projectile
            // itself is removed.
            CmdcrePar();
        }
        NetworkServer.Destroy(gameObject);
    }

    [Server]
    void CmdcrePar()
    {
        GameObject par = Instantiate(particle, transform.position, Quaternion.identity) as GameObject;
        NetworkServer.Spawn(par);
    }

    [ServerCallback]
    void allAttack()
    {
        if (!NetworkServer.active)
            return;

        // Searches the scene for every object tagged "hero" on each call.
        GameObject[] heroes = GameObject.FindGameObjectsWithTag("hero");

        foreach (GameObject hero in heroes)
        {
            // With teamMate on, owner1 passes this check and counts as an ally; otherwise owner1
            // is skipped. Objects without heroControl are ignored.
            if ((teamMate || hero != owner1) && hero.GetComponent<heroControl>())
            {
                // With sven set the sweep ignores distance and picks heroes by team alone: allies
                // when teamMate is on, enemies otherwise.
                if (sven)
                {
                    if (teamMate)
                    {
                        if (hero.GetComponent<heroControl>().Team == owner1.GetComponent<heroControl>().Team)
                        {
                            takeSkillDamage(hero);
                        }
                    }
                    else
                    {
                        if (hero.GetComponent<heroControl>().Team != owner1.GetComponent<heroControl>().Team)
                        {
                            takeSkillDamage(hero);
                        }
                    }
                }
                else
                {
                    // Distance is measured from owner1, not from the projectile, so the area is
                    // centred on the caster.
                    if (Vector3.Distance(hero.transform.position, owner1.transform.position) < range)
                    {
                        if (teamMate)
                        {
                            if (hero.GetComponent<heroControl>().Team == owner1.GetComponent<heroControl>().Team)
                            {
                                takeSkillDamage(hero);
                            }
                        }
                        else
                        {
                            if (hero.GetComponent<heroControl>().Team != owner1.GetComponent<heroControl>().Team)
                            {
                                takeSkillDamage(hero);
                            }
                        }
                    }
                }
            }
        }
        // Repeating sweeps keep the object alive here; dawt destroys it when the count runs out.
        if (!dawtBool)
        {
            DestroyThis();
        }
    }
}

/*
 * Controls a bot hero on the server once OnEnemy has run. It moves between a team-specific war
 * point and well, picks enemy heroes, creeps and towers from those entering a trigger sphere, and
 * sends its target to attacking. Each frame Update checks stun and health, switching goHome with a
 * gap between the retreat and return thresholds, and while fighting it keeps or reselects targets
 * much like a creep does. Every goTo call points the attack at this object and empties
 * enteredHeros, so OnTriggerStay is what refills the list. The trigger handlers do nothing unless
 * enemy and goHome are set and the hero isn't stunned.
 */
using UnityEngine;
using UnityEngine.Networking;
using System.Collections.Generic;

/// <summary>
/// Bot hero AI. It does nothing until gogo sets enemy, 5 s after OnEnemy. goHome true means it is
/// fighting or heading to the war point; false means it is retreating to the well.
/// </summary>
public class dotaEnemy : NetworkBehaviour
{
    GameObject well;
    GameObject war;
    public attacking attack;
    public bool enemy;
    public moveSpeedMovement ms;
    public Transform ochihTargets;
    public int cancelRange = 15;
    [SyncVar]
    public GameObject target;
    public List<GameObject> enteredHeros = new List<GameObject>();

    bool goHome = true;
    /// <summary>
    /// Copied from heroControl in Start and compared with the Team of every other object.
    /// </summary>
    int Team;

    /// <summary>
    /// True while the current target is a creep or tower; an enemy hero entering the sphere then
    /// takes over.
    /// </summary>
    public bool hero;
    /// <summary>
    /// Remembers last frame's stun so that recovery is handled once.
    /// </summary>
    bool stunned;

    private void Start()
    {
        Team = GetComponent<heroControl>().Team;

        // Team 1 uses the objects named with R and any other team uses the D names; both are
        // looked up once by name.
        if (GetComponent<heroControl>().Team == 1)
        {
            well = GameObject.Find("WellR");
            war = GameObject.Find("WarR");
        }
        else
        {
            well = GameObject.Find("WellD");
            war = GameObject.Find("WarD");
        }
    }

    public void OnEnemy()
    {

        // The radius of 10 sets how far away the bot notices others, and the NavMeshAgent stops 6
        // units short.
        SphereCollider sp = gameObject.AddComponent<SphereCollider>();
        sp.isTrigger = true;
        sp.radius = 10;
        GetComponent<NavMeshAgent>().stoppingDistance = 6;

        // gogo switches the AI on after 5 seconds, and addSomething repeats every 60 seconds
        // starting at 60.
        Invoke("gogo", 5);
        InvokeRepeating("addSomething", 60, 60);
    }

    [ServerCallback]
    void addSomething()
    {
        if (!NetworkServer.active)
            return;

        // On each tick, passes 100, 1, 10 and 10 to these command methods.
        GetComponent<HealthArmor>().CmdMaxHealth(100);
        GetComponent<HealthArmor>().CmdArmor(1);
        GetComponent<attacking>().CmdDamage(10);
        GetComponent<attacking>().CmdAttSp(10);
    }

    [ServerCallback]
	void Update ()
	{
        if (!NetworkServer.active)
            return;

        if (!enemy)
        {
            return;
        }
        else
        {
            // While stunned, the move target is the bot's own transform, and goTo also empties the
            // list, so nothing is tracked during the stun.
            if (GetComponent<heroControl>().stunned)
            {
                goTo(gameObject.transform);
                stunned = true;
                enteredHeros.Clear();
                Debug.Log("stunneddd");
                return;
            }
            // On the first frame after the stun ends, it goes back to fighting mode; the health
            // check below can send it to the well again in the same frame.
            if (stunned && !GetComponent<heroControl>().stunned)
            {
                goHome = true;
                stunned = false;
                
            }
            if (GetComponent<heroControl>().canCont == true)
            {


                // Retreats below a third of Maxhealth and returns at Maxhealth minus 50 or more.
                // Example: with Maxhealth 600 it leaves under 200 and comes back from 550.
                // Flipping goHome makes each branch fire once per switch.
                if (GetComponent<HealthArmor>().health < GetComponent<HealthArmor>().Maxhealth / 3 && goHome)
                {
                    goTo(well.transform);
                    goHome = false;
                }
                if (GetComponent<HealthArmor>().health >= GetComponent<HealthArmor>().Maxhealth - 50 && !goHome)
                {
                    goTo(war.transform);
                    goHome = true;
                }


                // Targets are managed only in fighting mode; the target field isn't touched while
                // retreating.
                if (goHome)
                {
                    // The same test as creepsControl.targetable: non-heroes always pass, and
                    // heroes pass only with juggerHealth or canCont.
                    if (target != null && target != gameObject && (target.GetComponent<heroControl>() == null || target.GetComponent<HealthArmor>().juggerHealth || target.GetComponent<heroControl>().canCont == true))
                    {
                        if (Vector3.Distance(transform.position, target.transform.position) > attack.attackRange)
                        {
                            selectHero();
                        }
                        if (Vector3.Distance(transform.position, target.transform.position) >= cancelRange)
                        {
                            target = null;
                            goTo(war.transform);
                        }
                    }
                    else
                    {
                        // goTo empties enteredHeros first, so this selectHero finds nothing; new
                        // targets then come from the trigger handlers.
                        target = null;
                        goTo(war.transform);
                        selectHero();

                    }
                }
            }

        }
	}

    void goTo(Transform targe)
    {
        ms.setMoveTarget(targe);
        // Every move also points attacking at this object and empties the tracked list, while the
        // SyncVar target is left unchanged.
        AttackTO(gameObject);
        enteredHeros.Clear();
    }

    public void nextFlag(Transform flag)
    {
        ochihTargets = flag;
        goTo(ochihTargets);
    }

    void AttackTO(GameObject obj)
    {
        attack.setAttackTarget(obj);
    }

    void gogo()
    {
        // Enables Update and the trigger handlers, then heads for the war point.
        enemy = true;
        goTo(war.transform);
    }

    [ServerCallback]
    void OnTriggerEnter(Collider other)
    {
        if (!NetworkServer.active)
            return;

        if (!enemy)
        {
            return;
        }
        else
        {
            if(!goHome)
            {
                return;
            }
            if (GetComponent<heroControl>().stunned)
            {
                return;
            }
            if (other.tag == "hero" && other.gameObject != gameObject)
            {
                if (other.gameObject.GetComponent<heroControl>())
                {
                    if (other.gameObject.GetComponent<heroControl>().Team != Team)
                    {
                        enteredHeros.Add(other.gameObject);
                        // An enemy hero fills an empty target or replaces a creep or tower target,
                        // and clears hero.
                        if (target == null || hero)
                        {
                            hero = false;
                            target = other.gameObject;
                            AttackTO(target);
                        }
                    }
                }
                else if (other.gameObject.GetComponent<creepsControl>())
                {
                    if (other.gameObject.GetComponent<creepsControl>().Team != Team)
                    {
                        enteredHeros.Add(other.gameObject);

                        // Creeps and towers fill only an empty target, and they set hero so that a
                        // later enemy hero takes over.
                        if (target == null)
                        {
                            hero = true;
                            target = other.gameObject;
                            AttackTO(target);
                        }
                    }
                }
                else if (other.gameObject.GetComponent<TowerAttack>())
                {
                    if (other.gameObject.GetComponent<TowerAttack>().Team != Team)
                    {
                        enteredHeros.Add(other.gameObject);
                        if (target == null)
                        {
                            hero = true;
                            target = other.gameObject;
                            AttackTO(target);
                        }
                    }
                }
            }

        }
    }

    [ServerCallback]
    void OnTriggerStay(Collider other)
    {
        if (!NetworkServer.active)
            return;

        if (!enemy)
        {
            return;
        }
        else
        {
            if (!goHome)
            {
                return;
            }
            if (GetComponent<heroControl>().stunned)
            {
                return;
            }
            // OnTriggerStay fires every physics step for each collider inside the sphere, so the
            // Contains check prevents duplicates while this handler refills the list after goTo
            // empties it.
            if (!enteredHeros.Contains(other.gameObject) && other.tag == "hero" && other.gameObject != gameObject)
            {
                if (other.gameObject.GetComponent<heroControl>())
                {
                    if (other.gameObject.GetComponent<heroControl>().Team != Team)
                    {
                        enteredHeros.Add(other.gameObject);
                        if (target == null || hero)
                        {
                            hero = false;
                            target = other.gameObject;
                            AttackTO(target);
                        }
                    }
                }
                else if (other.gameObject.GetComponent<creepsControl>())
                {
                    if (other.gameObject.GetComponent<creepsControl>().Team != Team)
                    {
                        enteredHeros.Add(other.gameObject);

                        if (target == null)
                        {
                            hero = true;
                            target = other.gameObject;
                            AttackTO(target);
                        }
                    }
                }
                else if (other.gameObject.GetComponent<TowerAttack>())
                {
                    if (other.gameObject.GetComponent<TowerAttack>().Team != Team)
                    {
                        enteredHeros.Add(other.gameObject);

                        if (target == null)
                        {
                            hero = true;
                            target = other.gameObject;
                            AttackTO(target);
                        }
                    }
                }
            }
        }
    }

    [ServerCallback]
    void OnTriggerExit(Collider other)
    {
        if (!NetworkServer.active)
            return;

        if (!enemy)
        {
            return;
        }
        else
        {
            if (!goHome)
            {
                return;
            }
            if (GetComponent<heroControl>().stunned)
            {
                return;
            }
            if (other.tag == "hero" && other.gameObject != gameObject)
            {
                if (other.gameObject.GetComponent<heroControl>())
                {
                    // As in creepsControl, an enemy hero that leaves is removed only while more
                    // than three entries are listed.
                    if (other.gameObject.GetComponent<heroControl>().Team != Team && enteredHeros.Count > 3)
                    {
                        enteredHeros.Remove(other.gameObject);
                    }
                }
                else if (other.gameObject.GetComponent<creepsControl>())
                {
                    if (other.gameObject.GetComponent<creepsControl>().Team != Team)
                    {
                        enteredHeros.Remove(other.gameObject);

                    }
                }
                else if (other.gameObject.GetComponent<TowerAttack>())
                {
                    if (other.gameObject.GetComponent<TowerAttack>().Team != Team)
                    {
                        enteredHeros.Remove(other.gameObject);

                    }
                }
                // When the current target leaves the sphere, it reselects from what remains
                // listed.
                if (other.gameObject == target)
                {
                    selectHero();
                }
            }

        }
    }

    [ServerCallback]
    public void selectHero()
    {
        if (!NetworkServer.active)
            return;

        // Candidates 100 or more units away are never chosen by distance. There is no juggerHealth
        // or canCont filter here, so any non-null entry can be picked.
        float dit = 100;
        GameObject obj = null;
        foreach (GameObject her in enteredHeros)
        {
            if (her != null)
            {
                // While hero is true, each entry replaces the pick. Example: with the list [creep
                // at 4, enemy hero at 9], the creep is taken, then the hero replaces it and hero
                // becomes false, so later entries must be closer than 9.
                if (hero)
                {
                    dit = Vector3.Distance(transform.position, her.transform.position);
                    obj = her;
                    if (her.GetComponent<creepsControl>() || her.GetComponent<TowerAttack>())
                    {
                        hero = true;
                    }
                    else
                    {
                        hero = false;
                    }
                }
                else
                {
                    if (Vector3.Distance(transform.position, her.transform.position) < dit)
                    {
                        if (hero == false || obj == null)
                        {
                            dit = Vector3.Distance(transform.position, her.transform.position);
                            obj = her;
                            if (her.GetComponent<creepsControl>() || her.GetComponent<TowerAttack>())
                            {
                                hero = true;
                            }
                            else
                            {
                                hero = false;
                            }
                        }

                    }
                }
            }
        }
        // With an empty or all-null list, the current target and attack stay as they are.
        if (obj != null)
        {
            target = obj;
            AttackTO(target);
        }


    }


}

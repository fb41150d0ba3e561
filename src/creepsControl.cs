/*
 * Runs a lane creep on the server. It walks toward a waypoint through moveSpeedMovement, and when
 * enemy objects tagged "hero" enter its trigger it records them in enteredHeros and gives one to
 * the attacking component as its target. The trigger enter and exit handlers keep that list up to
 * date, and selectHero picks the next target from it. Update drops the target and resumes walking
 * once the target is gone, can't be targeted, or is at least cancelRange away. The Tower flag is
 * shared by these methods and means the current target is a tower.
 */
using UnityEngine;
using UnityEngine.Networking;
using System.Collections.Generic;

public class creepsControl : NetworkBehaviour
{

    public attacking attack;
    public moveSpeedMovement ms;
    public int Team;
    [SyncVar]
    public GameObject target;
    public Transform ochihTargets;
    public int cancelRange = 15;
    public List<GameObject> enteredHeros = new List<GameObject>();
    /// <summary>
    /// While this is true, a hero or creep entering the trigger replaces the tower target, but a
    /// tower entering only fills an empty target.
    /// </summary>
    public bool Tower;
    public GameObject miniMap;

	// Use this for initialization
	void Start ()
	{
        // Start has no server guard, so every peer sets the walk target and spawns its own minimap
        // marker as a child named "mini".
        goTo(ochihTargets);
        GameObject newObj = (GameObject)Instantiate(miniMap, transform.position, Quaternion.identity);
        newObj.name = "mini";
        newObj.transform.parent = gameObject.transform;
	}
	
	// Update is called once per frame
    [ServerCallback]
	void Update ()
	{
        if (!NetworkServer.active)
            return;

	    if (target != null && target != gameObject && targetable(target))
        {
            // selectHero may change the target, so the range check after it measures the new
            // target. Example: with attackRange 2 and the target 5 away, it reselects; at 15 or
            // more (default cancelRange) the target is dropped and the creep walks back to its
            // flag.
            if(Vector3.Distance(transform.position, target.transform.position) > attack.attackRange)
            {
                selectHero();
            }
            if (Vector3.Distance(transform.position, target.transform.position) >= cancelRange )
            {
                target = null;
                goTo(ochihTargets);
            }
        }
        else
        {
            // Reached when there is no target, the target is this creep itself, or the target is a
            // hero without juggerHealth or canCont.
            target = null;
            goTo(ochihTargets);
            selectHero();
        }
       
	}

    bool targetable(GameObject obj)
    {
        // Any non-hero object qualifies. Because of the short-circuit order, HealthArmor is read
        // only when heroControl exists.
        return obj.GetComponent<heroControl>() == null || obj.GetComponent<HealthArmor>().juggerHealth || obj.GetComponent<heroControl>().canCont;
    }

    void goTo(Transform targe)
    {
        ms.setMoveTarget(targe);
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

    

    [ServerCallback]
    void OnTriggerEnter(Collider other)
    {
        if (!NetworkServer.active)
            return;

        // The "hero" tag covers heroes, creeps and towers, which are told apart by the component
        // they carry; objects on the same Team are skipped.
        if (other.tag == "hero" && other.gameObject != gameObject)
        {
            if (other.gameObject.GetComponent<heroControl>())
            {
                if (other.gameObject.GetComponent<heroControl>().Team != Team)
                {
                    enteredHeros.Add(other.gameObject);
                    if (target == null || Tower)
                    {
                        Tower = false;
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
                    
                    if (target == null || Tower)
                    {
                        Tower = false;
                        target = other.gameObject;
                        AttackTO(target);
                    }
                }
            }
            else if(other.gameObject.GetComponent<TowerAttack>())
            {
                if (other.gameObject.GetComponent<TowerAttack>().Team != Team)
                {
                    enteredHeros.Add(other.gameObject);
                    if (target == null)
                    {
                        Tower = true ;
                        target = other.gameObject;
                        AttackTO(target);
                    }
                }
            }
        }
    }

    void OnTriggerStay (Collider other)
    {
       
    }

    [ServerCallback]
    void OnTriggerExit(Collider other)
    {
        if (!NetworkServer.active)
            return;

        if (other.tag == "hero" && other.gameObject != gameObject)
        {
            if (other.gameObject.GetComponent<heroControl>())
            {
                // An enemy hero that leaves is removed only while the list holds more than three
                // entries.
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
            // Picks again from whatever is still listed, which may include the object that just
            // left.
            if (other.gameObject == target)
            {
                selectHero();
               
            }
        }
    }

    [ServerCallback]
    public void selectHero()
    {
        if (!NetworkServer.active)
            return;

        // The distance branch never chooses a candidate that is 100 units or more away.
        float dit = 100;
        GameObject obj = null;
        foreach (GameObject her in enteredHeros)
        {
            if (her != null && targetable(her))
            {
                // While Tower is true, each targetable entry replaces the pick without comparing
                // distance and sets Tower from its own type. Example: with Tower true and the list
                // [tower at 5, creep at 8], the tower is taken first, then the creep replaces it
                // and Tower becomes false.
                if (Tower) 
                {
                    dit = Vector3.Distance(transform.position, her.transform.position);
                    obj = her;
                    if (her.GetComponent<TowerAttack>())
                    {
                        Tower = true;
                    }
                    else
                    {
                        Tower = false;
                    }
                }
                else
                {
                    if (Vector3.Distance(transform.position, her.transform.position) < dit)
                    {
                        if (Tower == false || obj == null)
                        {
                            dit = Vector3.Distance(transform.position, her.transform.position);
                            obj = her;
                            if (her.GetComponent<TowerAttack>())
                            {
                                Tower = true;
                            }
                            else
                            {
                                Tower = false;
                            }
                        }
                        
                    }
                }
            }
        }
        // With no candidate, the current target and attack stay as they are.
        if (obj != null)
        {
            target = obj;
            AttackTO(target);
        }
        

    }

}

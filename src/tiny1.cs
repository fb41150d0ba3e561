/*
 * Server-side area effect of a skill: on spawn it schedules its own destruction after two seconds
 * and, every half second, damages the enemy heroes inside its trigger. Entering heroes are stunned
 * once and recorded in gaList, and leaving heroes are removed, so the repeated damage only reaches
 * heroes still inside.
 */
using System.Collections.Generic;
using UnityEngine.Networking;
using UnityEngine;

public class tiny1 : NetworkBehaviour {

    public heroSkillBullet hsb;
    List<GameObject> gaList = new List<GameObject>();

    // Use this for initialization
    [ServerCallback]
    void Start ()
    {
        Invoke("Dest" , 2f);
        // The first tick runs at once, so up to five ticks fire before Dest removes the object at
        // two seconds.
        InvokeRepeating("dawtAttack", 0f, 0.5f);
    }
	
	// Update is called once per frame
	void Update ()
    {
    }

    [ServerCallback]
    void OnTriggerEnter(Collider other)
    {
        // The owner and heroes on the owner's team, compared through heroControl Team, are
        // ignored.
        if (other.gameObject.tag == "hero" && other.gameObject != hsb.owner1 && other.gameObject.GetComponent<heroControl>().Team != hsb.owner1.GetComponent<heroControl>().Team )
        {
            // The list check stops a hero from being stunned or added twice.
            if (!gaList.Contains(other.gameObject))
            {
                gaList.Add(other.gameObject);
                other.gameObject.GetComponent<heroControl>().stunStart(hsb.stunTime);
            }
        }
    }
    [ServerCallback]
    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "hero" && other.gameObject != hsb.owner1 && other.gameObject.GetComponent<heroControl>().Team != hsb.owner1.GetComponent<heroControl>().Team)
        {
            if (gaList.Contains(other.gameObject))
            {
                gaList.Remove(other.gameObject);
            }
        }
    }
    [ServerCallback]
    void dawtAttack()
    {
        foreach (GameObject g in gaList)
        {
            if (g.GetComponent<heroControl>().canCont)
            {
                // Each tick deals a fifth of the skill damage, e.g. damage 50 gives 10 per tick,
                // and skips heroes whose canCont is false.
                g.GetComponent<HealthArmor>().DeductHealth(hsb.damage/5, hsb.owner1, false);
            }
        }
    }
    [Server]
    public void Dest()
    {
        NetworkServer.Destroy(gameObject);
    }
}

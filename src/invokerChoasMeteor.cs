/*
 * Collects enemy heroes inside a trigger area and damages them in pulses. OnTriggerEnter and
 * OnTriggerExit add and remove heroes that are not owner1 and not on owner1's team. dawtAttack
 * runs every 0.5 seconds from spawn and damages each listed hero whose heroControl has canCont
 * set. The object removes itself from the network after 3 seconds.
 */
using UnityEngine;
using UnityEngine.Networking;
using System.Collections.Generic;

public class invokerChoasMeteor : NetworkBehaviour
{

    public Rigidbody rigid;
    public heroSkillBullet hsb;

    List<GameObject> gaList = new List<GameObject>();
    public float speed = 20;
    // Use this for initialization
    void Start()
    {
        Invoke("Dest", 3);
        // The first pulse fires at once, before any trigger has had a chance to fill the list.
        InvokeRepeating("dawtAttack", 0, 0.5F);
    }

    // Update is called once per frame
    void Update()
    {

    }

    [ServerCallback]
    void OnTriggerEnter(Collider other)
    {
        if (!NetworkServer.active)
            return;
        if (other.gameObject.tag == "hero" && other.gameObject.GetComponent<heroControl>())
        {
            if (other.gameObject != hsb.owner1 && other.gameObject.GetComponent<heroControl>().Team != hsb.owner1.GetComponent<heroControl>().Team)
            {
                // The Contains check keeps each hero listed once even if several of its colliders
                // enter.
                if (!gaList.Contains(other.gameObject))
                {
                    gaList.Add(other.gameObject);
                }
            }


        }
    }

    [ServerCallback]
    void OnTriggerExit(Collider other)
    {
        if (!NetworkServer.active)
            return;
        if (other.gameObject.tag == "hero" && other.gameObject.GetComponent<heroControl>())
        {
            if (other.gameObject != hsb.owner1 && other.gameObject.GetComponent<heroControl>().Team != hsb.owner1.GetComponent<heroControl>().Team)
            {
                if (gaList.Contains(other.gameObject))
                {
                    gaList.Remove(other.gameObject);
                }
            }


        }
    }

    [ServerCallback]
    void dawtAttack()
    {
        if (!NetworkServer.active)
            return;
        foreach (GameObject ga in gaList)
        {
            if (ga.GetComponent<heroControl>().canCont)
            {
                // Each pulse deals half of hsb.damage with integer division, so a damage of 15
                // gives 7 per pulse.
                ga.GetComponent<HealthArmor>().DeductHealth(hsb.damage / 2, hsb.owner1, false);
            }
        }
    }

    public void Dest()
    {
        NetworkServer.Destroy(gameObject);
    }
}

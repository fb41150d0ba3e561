/*
 * Stuns and damages each enemy hero once as it enters the trigger, during the 0.8 seconds before
 * the object removes itself from the network. Stun time, damage, owner and team all come from the
 * linked heroSkillBullet.
 */
using UnityEngine;
using UnityEngine.Networking;
using System.Collections.Generic;

public class invokerSkillsBlastMereor : NetworkBehaviour
{

    public Rigidbody rigid;
    public heroSkillBullet hsb;

    List<GameObject> gaList = new List<GameObject>();
    public float speed = 20;
    // Use this for initialization
    void Start()
    {
        Invoke("Dest", 0.8f);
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
                // Nothing here removes heroes from gaList, so a hero that leaves and re-enters
                // within the lifetime is not hit again.
                if (!gaList.Contains(other.gameObject))
                {
                    gaList.Add(other.gameObject);
                    other.gameObject.GetComponent<heroControl>().stunStart(hsb.stunTime);
                    other.gameObject.GetComponent<HealthArmor>().DeductHealth(hsb.damage, hsb.owner1, false);
                }
            }


        }
    }


    public void Dest()
    {
        NetworkServer.Destroy(gameObject);
    }
}

/*
 * Keeps this object near its owner. On the server, whenever it is more than 5 units from owner1,
 * it moves toward owner1 at 4 units per second.
 */
using UnityEngine;
using UnityEngine.Networking;

public class juggerHealthSkill: NetworkBehaviour {
    public heroSkillBullet skb;
    void Start()
    {
        // The call in Start moves the object one step on its spawn frame, before Update first
        // runs.
        if (isServer)
        {
            daga();
        }
    }

    [ServerCallback]
    void daga()
    {
        if (!NetworkServer.active)
            return;
        if (Vector3.Distance(transform.position, skb.owner1.transform.position) > 5)
        {
            transform.position = Vector3.MoveTowards(transform.position, skb.owner1.transform.position, 4 * Time.deltaTime);
        }
    }

    void Update () {
        daga();
        
    }
}

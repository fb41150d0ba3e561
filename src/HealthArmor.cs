using UnityEngine;
using UnityEngine.Networking;

public class HealthArmor : NetworkBehaviour
{
    [SyncVar]
    public int health;
    [SyncVar]
    public int Maxhealth;
    [SyncVar]
    public int armor;
    [SyncVar]
    public int regeHealth;
    public bool juggerHealth;

    void Start()
    {
        InvokeRepeating("regenerate", 1, 1);
    }

    void regenerate()
    {
        if (health > 0 && health < Maxhealth)
        {
            health = System.Math.Min(Maxhealth, health + regeHealth);
        }
    }

    [Command]
    public void CmdMaxHealth(int v)
    {
        Maxhealth += v;
    }

    [Command]
    public void CmdArmor(int v)
    {
        armor += v;
    }

    // Each point of armor takes one point off the hit. A hero at 0 can no longer act; anything
    // else is destroyed.
    public void DeductHealth(int damage, GameObject attacker, bool flag)
    {
        health -= System.Math.Max(0, damage - armor);
        if (health <= 0)
        {
            health = 0;
            if (GetComponent<heroControl>())
            {
                GetComponent<heroControl>().canCont = false;
            }
            else
            {
                NetworkServer.Destroy(gameObject);
            }
        }
    }
}

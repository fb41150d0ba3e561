using UnityEngine;
using UnityEngine.Networking;

public class attacking : NetworkBehaviour
{
    public float attackRange = 2;
    [SyncVar]
    public int damage;
    public int attackSpeed;
    public int critical;
    public int regeChance;
    public float stunTime;
    public GameObject target;
    float nextHit;

    // Walks to a live target that is not this object; Update hits it once in range.
    public void setAttackTarget(GameObject obj)
    {
        if (!isServer)
            return;
        target = obj;
        if (target != gameObject && alive(target))
        {
            GetComponent<moveSpeedMovement>().setMoveTarget(target.transform);
        }
    }

    static bool alive(GameObject obj)
    {
        return obj != null && (obj.GetComponent<heroControl>() == null || obj.GetComponent<heroControl>().canCont);
    }

    [ServerCallback]
    void Update()
    {
        if (!isServer || target == gameObject || !alive(target) || !alive(gameObject))
            return;
        if (Vector3.Distance(transform.position, target.transform.position) > attackRange)
            return;
        GetComponent<moveSpeedMovement>().stop();
        if (Time.time < nextHit)
            return;
        // About one hit a second; attack speed shortens the wait.
        nextHit = Time.time + 100f / (100 + attackSpeed);
        int hit = Random.Range(0, 100) < critical ? damage * 2 : damage;
        if (target.GetComponent<heroControl>())
        {
            target.GetComponent<heroControl>().stunStart(stunTime);
        }
        target.GetComponent<HealthArmor>().DeductHealth(hit, gameObject, false);
        if (regeChance > 0)
        {
            HealthArmor own = GetComponent<HealthArmor>();
            own.health = System.Math.Min(own.Maxhealth, own.health + hit * regeChance / 100);
        }
    }

    [Command]
    public void CmdDamage(int v)
    {
        damage += v;
    }

    [Command]
    public void CmdAttSp(int v)
    {
        attackSpeed += v;
    }

    [Command]
    public void CmdCritical(int v)
    {
        critical += v;
    }

    [Command]
    public void CmdregeChance(int v)
    {
        regeChance += v;
    }

    [Command]
    public void CmdStunTime(float v)
    {
        stunTime += v;
    }
}

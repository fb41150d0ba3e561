/*
 * Server-side homing skill: while disable is active it moves toward the target at 10 units per
 * second, and once within range it turns disable off and starts dealing damage every second.
 */
using UnityEngine.Networking;
using UnityEngine;

public class viperSixSkill : NetworkBehaviour {

    public heroSkillBullet skillBullet;
    public GameObject disable;
    public int range=1;
    int counter;
    // Use this for initialization
    void Start ()
    {
		
	}
	
	// Update is called once per frame
	[ServerCallback]
	void Update ()
    {
        float speed = 10f * Time.deltaTime;
        if (disable.activeSelf)
        {
            Vector3 t = skillBullet.target.transform.position;
            transform.position = Vector3.MoveTowards(transform.position, t, speed);
            // Turning disable off stops the movement branch, so the repeating damage is only
            // started once.
            if(Vector3.Distance(t, transform.position) < range)
            {
                disable.SetActive(false);
                InvokeRepeating("deductHero",0f,1f);
            }
        }
        
    }

    [ServerCallback]
    void deductHero()
    {
        skillBullet.target.GetComponent<HealthArmor>().DeductHealth(skillBullet.damage, skillBullet.owner1, false);
        counter++;
        // counter reaches 5 after the fifth hit, so the target takes five hits, at 0 to 4 seconds,
        // before the object is destroyed.
        if(counter> 4)
        {
            NetworkServer.Destroy(gameObject);
            CancelInvoke("deductHero");
        }
    }
}

/*
 * Carries out a hero's targeted and instant skill use. Each frame it turns toward the target and
 * walks there with moveSpeedMovement until within Range. Then it drives the Animator's "skill"
 * bool and calls attack once the animation reaches "layer.skill1" after passing through
 * "layer.skill". attack sends CmdAttack, and the server checks the index, damage and slow against
 * the skill's tables before spawning a heroSkillBullet. While shuudUse is set, attack is called on
 * the hero itself as shuudUseTime counts down. cancelSKills resets index to -1.
 */
using UnityEngine;
using UnityEngine.Networking;

public class skills : NetworkBehaviour {

    public skill[] _skills;
	public float Range;

	public int index; //skill index num
	public GameObject target;

    public Transform fireStartTrans;

    bool skillBool;

    public bool shuudUse;
    public float shuudUseTime;
    public bool invokerUse;

    public void localStart()
    {
        GameObject.Find("skillUi").GetComponent<skillUi>().setSkills(_skills);
    }
    void Update () {
		
            if (target != null && target != gameObject)
            {
                // Targets tagged "Cursor" always pass. Other targets need their heroControl's
                // canCont to be true.
                if (target.tag == "Cursor" || target.GetComponent<heroControl>().canCont)
                {
                    setTurn();
                    // Once skillBool is set, the cast continues even if the target moves out of
                    // Range.
                    if (Vector3.Distance(target.transform.position, transform.position) < Range ||  skillBool)
                    {
                        // Two-stage check: passing "layer.skill" sets skillBool, and
                        // "layer.skill1" then fires attack once, because skillBool is cleared
                        // right after.
                        if ((GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).nameHash) == Animator.StringToHash("layer.skill1") && skillBool)
                        {
                            attack(target);
                            attackFalser();
                            skillBool = false;
                        }
                        else if ((GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).nameHash) == Animator.StringToHash("layer.skill"))
                        {
                            skillBool = true;
                        }
                        else {
                            GetComponent<Animator>().SetBool("skill", true);
                        }
                        moveSpeedMovement moveclass = GetComponent<moveSpeedMovement>();
                        // Stopping movement by aiming at its own position holds the hero in place
                        // during the cast.
                        moveclass.stop();
                    }
                    else
                    {
                        moveSpeedMovement moveclass = GetComponent<moveSpeedMovement>();
                        moveclass.setMoveTarget(target.transform);
                    }
                }
                else
                {
                    GetComponent<Animator>().SetBool("skill", false);
                }
            }
            else
            {
                GetComponent<Animator>().SetBool("skill", false);
            }
            if(shuudUse)
            {
                // Each frame spent in "layer.skill1" calls attack on itself and subtracts
                // 45*deltaTime. Once the value drops below zero, the animation flag is cleared.
                if(shuudUseTime>=0)
                {
                    GetComponent<Animator>().SetBool("skill", true);
                    if ((GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).nameHash) == Animator.StringToHash("layer.skill1"))
                    {
                        attack(gameObject);
                        shuudUseTime -= 45*Time.deltaTime;
                    }
                }else
                {
                    shuudUse = false;
                    attackFalser();
                }
            }

	}
	public void setAttackTarget(GameObject tar)
	{
		// Null and repeated targets are ignored.
		if(tar!= null && (tar != target))
		{
			target = tar;
		}
	}

	public void attack(GameObject target)
    {
		if(target==null)
		{
            Debug.Log("null ban");
		}
        // Sends the server attack, ends heroControl's skill state and starts the cooldown on the
        // skill whose index matches. The sound plays unless the AudioSource is already playing.
        useSkill(target);
        GetComponent<heroControl>().stop_skill();
        foreach (skill s in _skills)
        {
            if (s.index == index)
                s.useSkill();
        }
        if(!GetComponent<AudioSource>().isPlaying)
        {
            GetComponent<heroSkillSound>().playAu(index);
        }
    }
    public void cancelSKills()
    {
        attackFalser();
        foreach (skill s in _skills)
        {
            if (s.index == index)
                s.cancelSkill();
        }
        if(shuudUse)
        {
            shuudUseTime = 0;
            shuudUse = false;
        }
        index = -1;
    }
    public void useSkill(GameObject target)
    {
        // Damage and slow come from the sender's current level values.
        CmdAttack(target.transform.position.x, target.transform.position.y, target.transform.position.z,index, _skills[index].getDamamge(), _skills[index].getSlow(), target);
    }

    [Command]
    public void CmdAttack(float x,float y,float z,int ind,int damage, float slow, GameObject target)
    {
        Debug.Log("CMdAttack " + ind);
        // The server rejects an index out of range, a damage value not found in the skill's damage
        // array, or a slow not in its slow array (or nonzero when that array is empty). With
        // damage {50,75,100}, 75 passes and 80 is dropped.
        if (ind < 0 || ind >= _skills.Length)
        {
            return;
        }
        skill chosen = _skills[ind];
        if (System.Array.IndexOf(chosen.damage, damage) < 0)
        {
            return;
        }
        if (chosen.slow.Length > 0 ? System.Array.IndexOf(chosen.slow, slow) < 0 : slow != 0f)
        {
            return;
        }
        GameObject bullet;
        // For invokerUse, index 0 spawns at the fire point with 10 forward added to this
        // Rigidbody's velocity. Index 1 spawns at the sent position with 5 forward added, and
        // index 2 spawns there without setting velocity. Other indices spawn nothing.
        if (invokerUse)
        {
            if (ind == 0)
            {
                bullet = (GameObject)Instantiate(_skills[ind].skillBullet, fireStartTrans.position, fireStartTrans.rotation);
                if(bullet.GetComponent<Rigidbody>())
                {
                    bullet.GetComponent<Rigidbody>().velocity = GetComponent<Rigidbody>().velocity + fireStartTrans.forward * 10;
                }
            }
            else if (ind == 1)
            {
                bullet = (GameObject)Instantiate(_skills[ind].skillBullet, new Vector3(x,y,z), fireStartTrans.rotation);
                bullet.GetComponent<Rigidbody>().velocity = GetComponent<Rigidbody>().velocity + fireStartTrans.forward * 5;
            }
            else if (ind == 2)
            {
                bullet = (GameObject)Instantiate(_skills[ind].skillBullet, new Vector3(x, y, z), fireStartTrans.rotation);
            }
            else
            {
              return;
            }
        }
        else
        {
            bullet = (GameObject)Instantiate(_skills[ind].skillBullet, fireStartTrans.position, fireStartTrans.rotation);
        }
        // Owner, target and the checked damage and slow are set before Spawn, so the spawned
        // bullet carries them.
        heroSkillBullet hsb= bullet.GetComponent<heroSkillBullet>();
        hsb.owner1 = gameObject;
        hsb.target = target;
        hsb.damage = damage;
        hsb.slow = slow;
        NetworkServer.Spawn(bullet);
    }
    public void Cmdindex(int val)
    {
        index = val;
    }

    void setTurn()
    {
        if(target != null)
        {
            Quaternion targetRotation = Quaternion.LookRotation(target.transform.position - transform.position);
            // Only the yaw is kept, and Slerp by deltaTime*10 turns the hero gradually rather than
            // snapping.
            targetRotation = Quaternion.Euler(0, targetRotation.eulerAngles.y, 0);
            transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, Time.deltaTime * 10);
        }
    }
    public void attackFalser()
    {
        GetComponent<Animator>().SetBool("skill", false);
    }
}

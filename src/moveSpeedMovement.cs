using UnityEngine;
using UnityEngine.Networking;

[RequireComponent(typeof(ThirdPersonCharacter))]
[RequireComponent(typeof(UnityEngine.NavMeshAgent))]

public class moveSpeedMovement : NetworkBehaviour {
	[SyncVar]
	public float moveSpeed;
	public int moveSlower;
	public Transform target;
	public UnityEngine.NavMeshAgent agent;
	public ThirdPersonCharacter character;

    void Start()
	{
	}
	public void changeMs(int i)
	{
        moveSpeed = moveSpeed + i/100f;
		agent.speed = moveSpeed;
	}
	void Update(){
		if(isServer)
		{
			UpdateServer();
		}
		if(!isLocalPlayer || isServer)
		{
			return;
		}
		UpdateServer();
	}
	public void setMoveTarget(Transform target)
	{
		this.target = target;
	}
	public void stop()
	{
		target = gameObject.transform;
	}
	void UpdateServer(){
		
		if(target!=null)
		agent.SetDestination(target.position);
		
		if (agent.remainingDistance > agent.stoppingDistance)
		{
			character.Move(agent.desiredVelocity, false, false);
		}else
			character.Move(Vector3.zero, false, false);
	}
	public void slowStart(float ms)
	{
        CmdSlowed(ms);
    }
    [Command]
    public void CmdSlowed(float ms)
    {
        RpcStunned(ms);
        if (!isClient)
        {
            st(ms);
        }
    }
    [ClientRpc]
    void RpcStunned(float ms)
    {
        st(ms);
    }

    void st(float sec)
    {
        agent.speed -= 0.5f;
        Invoke("stunnedFalse", sec);

    }

    void stunnedFalse()
    {
        agent.speed += 0.5f;
    }
}

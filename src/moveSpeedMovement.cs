/*
 * Moves a character toward a target transform with a NavMeshAgent and feeds the agent's desired
 * velocity to ThirdPersonCharacter.Move. Update runs this steering on the server and on the owning
 * client when that client is not the server. Move speed changes come from changeMs and from timed
 * slows. slowStart sends a command that the server passes on to every client by RPC.
 */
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
        // i is in hundredths: changeMs(50) adds 0.5, and agent.speed is then set to the synced
        // moveSpeed.
        moveSpeed = moveSpeed + i/100f;
		agent.speed = moveSpeed;
	}
	void Update(){
		if(isServer)
		{
			UpdateServer();
		}
		// A host already steered above, so this return stops it steering twice and keeps remote
		// copies from steering at all.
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
		// Aiming at its own position puts remaining distance within stopping distance, so the
		// character idles.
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
	public void slowStart(float sec)
	{
        CmdSlowed(sec);
    }
    [Command]
    public void CmdSlowed(float sec)
    {
        RpcSlowed(sec);
        // A host is also a client and gets the RPC, so this direct call is only for a server that
        // has no client.
        if (!isClient)
        {
            slow(sec);
        }
    }
    [ClientRpc]
    void RpcSlowed(float sec)
    {
        slow(sec);
    }

    void slow(float sec)
    {
        agent.speed -= 0.5f;
        // Each slow undoes its own 0.5 after sec seconds, so overlapping slows stack.
        Invoke("slowEnd", sec);

    }

    void slowEnd()
    {
        agent.speed += 0.5f;
    }
}

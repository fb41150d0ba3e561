/*
 * Plays an indexed sound clip on each client. playAu sends a command to the server, which relays
 * it to clients with an RPC. A server that is not also a client plays the sound itself as well.
 * Volume comes from the "effects" preference.
 */
using UnityEngine;
using UnityEngine.Networking;

public class heroSkillSound : NetworkBehaviour
{
    
    public AudioSource sss;

    public AudioClip[] clips;
	void Start () {
        sss = GetComponent<AudioSource>();
	}
	void Update () {
	}

    public void playAu(int index)
    {
        CmdSoundPlay(index);
        Debug.Log("play2 " + index);
    }

    [Command]
    public void CmdSoundPlay(int index)
    {
        // A host is also a client and already hears the RPC, so this direct call only serves a
        // server without a client and avoids a double play.
        if (!isClient)
        {
            sound(index);
        }
        RpcSound(index);
    }

    [ClientRpc]
    void RpcSound(int index)
    {
        sound(index);
    }

	void sound(int index){
		if (clips[index] != null)
		{
			AudioClip clp = clips[index];
			// With "effects" never saved, the clip plays at full volume.
			sss.volume = PlayerPrefs.GetFloat("effects", 1);
			sss.clip = clp;
			sss.Play();
		}
	}
    
}

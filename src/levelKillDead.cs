using UnityEngine.Networking;

public class levelKillDead : NetworkBehaviour
{
    [SyncVar]
    public int gold;

    [Command]
    public void CmdGold(int v)
    {
        gold += v;
    }
}

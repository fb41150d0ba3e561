using UnityEngine.Networking;

public class TowerAttack : NetworkBehaviour
{
    public int Team;
}

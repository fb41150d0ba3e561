using UnityEngine;

public class change : MonoBehaviour
{
    // This hero joins the player's team.
    public void click(GameObject player)
    {
        GetComponent<heroControl>().Team = player.GetComponent<heroControl>().Team;
    }
}

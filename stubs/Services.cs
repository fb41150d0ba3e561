// Stand-ins for outside code: the Standard Assets character controller, the social network's
// score post and the ad banner. None of them reaches a service.
using UnityEngine;

public class ThirdPersonCharacter : MonoBehaviour
{
    // Turns the character to face a non-zero move; the agent does the walking.
    public void Move(Vector3 move, bool crouch, bool jump)
    {
        if (move.magnitude > 0)
            transform.rotation = Quaternion.LookRotation(move);
    }
}

public class faceBook : MonoBehaviour
{
    public int score = -1;

    public void addScore(int score)
    {
        this.score = score;
        print("score posted: " + score);
    }
}

public class UnityAdsOnLoad : MonoBehaviour
{
    // Hides the banner.
    public void OnDestroy()
    {
        gameObject.SetActive(false);
    }
}

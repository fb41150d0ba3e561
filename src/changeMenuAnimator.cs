using UnityEngine;

public class changeMenuAnimator : MonoBehaviour
{
    public void shiljN()
    {
        GetComponent<Animator>().Play("shiljN");
    }

    public void shiljAnalyse()
    {
        GetComponent<Animator>().Play("shiljAnalyse");
    }
}

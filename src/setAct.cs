using UnityEngine;

public class setAct : MonoBehaviour
{
    public void setAc(bool v)
    {
        gameObject.SetActive(v);
    }
}

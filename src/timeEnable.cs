/*
 * ssss activates this object, then after time seconds sets obj active or inactive according to
 * value.
 */
using UnityEngine;

public class timeEnable : MonoBehaviour
{
    public bool value;
    public GameObject obj;
    public float time;
    void Start()
    {
    }

    private void Awake()
    {
        
    }

    public void ssss()
    {
        gameObject.SetActive(true);
        Invoke("inv", time);
    }
    
	// Update is called once per frame
	void Update ()
    {		
	}

    void inv()
    {
        obj.SetActive(value);
    }

}

/*
 * While A is held, the local player's copy passes its own object to click on the change component
 * of the object named Lang.
 */
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

public class test : NetworkBehaviour
{   
    public GameObject hero1;
    public GameObject hero2;

    void Start()
    {
        hero1 = GameObject.Find("Lang");
    }

    void Update()
    {   

        if (isLocalPlayer == true && Input.GetKey(KeyCode.A))
        {
            hero1.GetComponent<change>().click(gameObject);

        }
    }

}

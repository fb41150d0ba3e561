using UnityEngine;
using UnityEngine.Networking;

public class heroControl : NetworkBehaviour
{
    [SyncVar]
    public string playerName;
    [SyncVar]
    public Color color;
    [SyncVar]
    public int Team;
    public bool canCont = true;
    public bool stunned;
    public bool portal;
    public bool blink;
    public bool skillCliked;
    Color ownColor;

    void Start()
    {
        if (isLocalPlayer)
        {
            GetComponent<skills>().localStart();
        }
        if (isServer && (playerName == "DireBot" || playerName == "RadiantBot"))
        {
            GetComponent<dotaEnemy>().OnEnemy();
        }
    }

    public void stunStart(float t)
    {
        if (t > 0)
        {
            stunned = true;
            CancelInvoke("stunEnd");
            Invoke("stunEnd", t);
        }
    }

    void stunEnd()
    {
        stunned = false;
    }

    public void clickSkill()
    {
        skillCliked = true;
    }

    public void stop_skill()
    {
        skillCliked = false;
        GetComponent<skills>().target = null;
    }

    public void colorchangeStart(float t)
    {
        ownColor = color;
        color = Color.red;
        Invoke("colorchangeEnd", t);
    }

    void colorchangeEnd()
    {
        color = ownColor;
    }
}

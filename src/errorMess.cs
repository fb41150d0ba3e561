/*
 * Shows a short message: onlyUseHero writes fixed text in red, and Update fades it out.
 */
using UnityEngine;
using UnityEngine.UI;

public class errorMess : MonoBehaviour {

    public Text errMess;
    public Color red;
    public Color blue;
    public Color green;
    public Color yellow;

    bool fade;
	// Use this for initialization
	void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
		if (fade)
        {
            if(errMess.color.a > 0)
            {
                // Alpha drops 0.5 per second, so a fully opaque message disappears in about 2
                // seconds.
                errMess.color = new Color(errMess.color.r, errMess.color.g, errMess.color.b, errMess.color.a - 0.5f * Time.deltaTime);
            }
            else
            {
                fade = false;
            }
        }
	}

    public void onlyUseHero()
    {
        errMess.text = "you can use skills only on the hero\n click stop";
        fade = true;
        // Setting the color restores red's alpha, which restarts the fade.
        errMess.color = red;
    }
}

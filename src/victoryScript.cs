/*
 * Runs the end-of-match screen. star shows the winning team's banner, caps the score at 50 and,
 * after 1.5 seconds, counts the slider and text up one point every 0.025 seconds. exit returns to
 * the lobby and hides the analysis panel two seconds later through the gg then back invoke chain,
 * and exitAndSubmit first passes the capped score to fb.addScore.
 */
using UnityEngine;
using UnityEngine.UI;
using Prototype.NetworkLobby;

public class victoryScript : MonoBehaviour
{
    public timeEnable ti;
    public GameObject direWIn;
    public GameObject radWIn;
    public Slider scoreAna;
    public Text scoreTxt;
    public Fader fade;
    public setAct analyse;
    public faceBook fb;
    public UnityAdsOnLoad ads;
    int count;
    int score;
    public changeMenuAnimator menuAnimator;
    // Use this for initialization
    void Start ()
    {
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void star(int wonTeam, int scor)
    {
        menuAnimator.shiljN();
        ads.OnDestroy();
        fade.startFaderVic();
        ti.ssss();
        scoreAna.value = 0;
        scoreTxt.text = "score 0";
        // Capping keeps the count within the "/50" label, e.g. a score of 73 becomes 50.
        if (scor > 50)
        {
            scor = 50;
        }
        score = scor;
        // Both banners are enabled first so the one left on is whichever the wonTeam branch does
        // not turn off: team 1 keeps radWIn.
        direWIn.SetActive(true);
        radWIn.SetActive(true);
        if (wonTeam == 1)
        {
            direWIn.SetActive(false);
        }
        else
        {
            radWIn.SetActive(false);
        }
        count = 0;
        Invoke("increase", 1.5f);
    }

    void increase()
    {
        // Each call adds one and reschedules itself until count reaches score, so a score of 0
        // leaves the display at "score 0".
        if (count < score)
        {
            // The slider and the text both get the value after the increment, so they end equal.
            scoreAna.value = ++count;
            scoreTxt.text = "score " + count +"/50";
            Invoke("increase", 0.025f);
        }
    }

    public void exit()
    {
        LobbyManager.s_Singleton.GoBackButton();
        fade.enened();
        menuAnimator.shiljAnalyse();
        Invoke("gg", 1);
    }

    void gg()
    {
        Invoke("back", 1f);
    }

    void back()
    {
        analyse.setAc(false);
    }

    public void exitAndSubmit()
    {
        fb.addScore(score);
        exit();
    }
}

using System;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using Prototype.NetworkLobby;

/// <summary>
/// Each test starts from an empty scene on a running host, with the lobby manager and its hook.
/// </summary>
public class Game
{
    public Game()
    {
        Engine.Reset();
        NetworkServer.active = true;
        GameObject lobby = new GameObject("LobbyManager");
        lobby.AddComponent<LobbyManager>();
        lobby.AddComponent<NetworkLobbyHook>();
    }

    protected static void run(float seconds)
    {
        for (int i = (int)Math.Round(seconds / 0.02f); i > 0; i--)
            Engine.Step(0.02f);
    }

    // A hero without armor or regeneration, so that each hit shows exactly.
    protected static GameObject foe(string name, int team, float x)
    {
        GameObject g = Scene.hero(name, team, x);
        g.GetComponent<HealthArmor>().armor = 0;
        g.GetComponent<HealthArmor>().regeHealth = 0;
        return g;
    }

    protected static int health(GameObject g) => g.GetComponent<HealthArmor>().health;

    // The scene's skill bar, which the local player's hero fills at start.
    protected static skillUi skillBar()
    {
        skillUi ui = new GameObject("skillUi").AddComponent<skillUi>();
        ui.addSkillBtns = new GameObject("addSkillBtns");
        ui.addCounts = new GameObject("addCounts");
        ui.icons = new Image[3];
        ui.tiledImages = new TiledImage[3];
        ui.skills = new skill[3];
        ui.skillBtns = new GameObject[3];
        ui.addGreenBtns = new GameObject[3];
        ui.avialableText = new GameObject[3];
        ui.skillCount = new Text[3];
        for (int i = 0; i < 3; i++)
        {
            ui.icons[i] = new GameObject("icon" + i).AddComponent<Image>();
            ui.tiledImages[i] = new GameObject("overlay" + i).AddComponent<TiledImage>();
            ui.tiledImages[i].image = ui.tiledImages[i].gameObject.AddComponent<Image>();
            ui.skillBtns[i] = new GameObject("skill" + i);
            ui.addGreenBtns[i] = new GameObject("add" + i);
            ui.avialableText[i] = new GameObject("text" + i);
            ui.avialableText[i].AddComponent<Text>();
            ui.skillCount[i] = new GameObject("count" + i).AddComponent<Text>();
        }
        return ui;
    }

    // The local player's hero with two usable skills and a passive one, of two levels each, after
    // its first frame.
    protected static GameObject caster(float x)
    {
        skillBar();
        GameObject hero = foe("Caster", 1, x);
        hero.AddComponent<heroSkillSound>().clips = new AudioClip[3];
        skills sk = hero.AddComponent<skills>();
        sk.fireStartTrans = hero.transform;
        sk.Range = 5;
        sk._skills = new skill[3];
        for (int i = 0; i < 3; i++)
        {
            sk._skills[i] = hero.AddComponent<skill>();
            sk._skills[i].index = i;
            sk._skills[i].useable = i < 2;
            sk._skills[i].icon = new Sprite();
            sk._skills[i].levelLimit = 2;
            sk._skills[i].coolDown = new float[] { 4, 3 };
        }
        NetworkBehaviour.localPlayer = hero;
        run(0.02f);
        return hero;
    }
}

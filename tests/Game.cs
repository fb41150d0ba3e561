using System;
using UnityEngine;
using UnityEngine.Networking;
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
}

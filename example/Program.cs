// The start: does the host's part. It builds one small scene, runs about 70 seconds of frames
// and prints each unit's health, position and target every few seconds; all that happens comes
// from the game's scripts through the engine stand-in's frame loop.
using System;
using UnityEngine;
using UnityEngine.Networking;
using Prototype.NetworkLobby;

static class Program
{
    static void Main()
    {
        Engine.Reset();
        NetworkServer.active = true;
        GameObject lobby = new GameObject("LobbyManager");
        lobby.AddComponent<LobbyManager>();
        lobby.AddComponent<NetworkLobbyHook>();
        Scene.point("WellR", 0);
        Scene.point("WarR", 70);
        Scene.point("WellD", 100);
        Scene.point("WarD", 30);
        GameObject[] units =
        {
            Scene.hero("RadiantBot", 1, 0),
            Scene.hero("DireBot", 2, 100),
            Scene.minion(1, 20, Scene.point("laneR", 100).transform),
            Scene.minion(2, 80, Scene.point("laneD", 0).transform),
            Scene.tower(2, 92),
        };
        for (int frame = 1; frame <= 3500; frame++)
        {
            Engine.Step(0.02f);
            if (frame % 250 == 0)
            {
                Console.WriteLine("t = " + frame / 50 + " s");
                foreach (GameObject u in units)
                    Console.WriteLine(u ? string.Format("  {0,-10} health {1,4}  at {2}  target {3}", u.name,
                        u.GetComponent<HealthArmor>().health, u.transform.position, target(u)) : "  " + u.name + " destroyed");
            }
        }
    }

    static string target(GameObject u)
    {
        attacking a = u.GetComponent<attacking>();
        return a && a.target && a.target != u ? a.target.name : "-";
    }
}

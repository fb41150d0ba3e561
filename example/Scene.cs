using UnityEngine;
using Prototype.NetworkLobby;

/// <summary>
/// Builds the scene's objects with the components that their scripts use, as the engine would
/// load them from the game's scene and prefabs.
/// </summary>
public static class Scene
{
    public static GameObject point(string name, float x)
    {
        var g = new GameObject(name);
        g.transform.position = new Vector3(x, 0, 0);
        return g;
    }

    public static GameObject unit(string name, float x, int health, int damage)
    {
        GameObject g = point(name, x);
        g.tag = "hero";
        g.AddComponent<Collider>();
        HealthArmor ha = g.AddComponent<HealthArmor>();
        ha.health = ha.Maxhealth = health;
        g.AddComponent<attacking>().damage = damage;
        moveSpeedMovement ms = g.AddComponent<moveSpeedMovement>();
        ms.agent = g.GetComponent<NavMeshAgent>();
        ms.character = g.GetComponent<ThirdPersonCharacter>();
        ms.moveSpeed = ms.agent.speed;
        return g;
    }

    // A hero with its bot, handed with its lobby player to the lobby hook as the scene loads.
    public static GameObject hero(string player, int team, float x)
    {
        GameObject g = unit(player, x, 900, 40);
        g.GetComponent<HealthArmor>().armor = 2;
        g.GetComponent<HealthArmor>().regeHealth = 5;
        g.GetComponent<attacking>().attackRange = 7;
        g.AddComponent<heroControl>();
        dotaEnemy bot = g.AddComponent<dotaEnemy>();
        bot.attack = g.GetComponent<attacking>();
        bot.ms = g.GetComponent<moveSpeedMovement>();
        g.AddComponent<levelKillDead>();
        g.AddComponent<Animator>();
        g.AddComponent<AudioSource>();
        LobbyPlayer lobby = new GameObject(player + " lobby").AddComponent<LobbyPlayer>();
        lobby.playerName = player;
        lobby.Team = team;
        lobby.playerColor = team == 1 ? new Color(0, 1, 0) : Color.red;
        LobbyManager.s_Singleton.OnLobbyServerSceneLoadedForPlayer(lobby.gameObject, g);
        return g;
    }

    public static GameObject minion(int team, float x, Transform waypoint)
    {
        GameObject g = unit("minion" + team, x, 300, 20);
        g.AddComponent<SphereCollider>().isTrigger = true;
        g.GetComponent<SphereCollider>().radius = 8;
        creepsControl creep = g.AddComponent<creepsControl>();
        creep.Team = team;
        creep.attack = g.GetComponent<attacking>();
        creep.ms = g.GetComponent<moveSpeedMovement>();
        creep.ochihTargets = waypoint;
        creep.miniMap = new GameObject("miniMapMarker");
        creep.miniMap.SetActive(false);
        return g;
    }

    public static GameObject tower(int team, float x)
    {
        GameObject g = point("tower" + team, x);
        g.tag = "hero";
        g.AddComponent<Collider>();
        g.AddComponent<TowerAttack>().Team = team;
        HealthArmor ha = g.AddComponent<HealthArmor>();
        ha.health = ha.Maxhealth = 1500;
        return g;
    }
}

using UnityEngine;
using UnityEngine.Networking;
using Prototype.NetworkLobby;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class LobbyTests
{
    public LobbyTests()
    {
        Engine.Reset();
        NetworkServer.active = true;
        GameObject lobby = new GameObject("LobbyManager");
        lobby.AddComponent<LobbyManager>();
        lobby.AddComponent<NetworkLobbyHook>();
    }

    [Fact]
    public void lobbyPlayerChoicesReachTheHero()
    {
        GameObject hero = Scene.hero("Bat", 2, 0);

        heroControl control = hero.GetComponent<heroControl>();
        Assert.Equal("Bat", control.playerName);
        Assert.Equal(Color.red, control.color);
        Assert.Equal(2, control.Team);
    }
}

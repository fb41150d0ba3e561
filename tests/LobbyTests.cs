/*
 * Checks that a hero placed in the scene carries the lobby player's name, colour and team on its
 * control component.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class LobbyTests : Game
{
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

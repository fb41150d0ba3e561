using UnityEngine;
using UnityEngine.Networking;
using Prototype.NetworkLobby;

//Listen to the LobbyPlayer for when he spawn in the world as a Networked PLayer and override its values
    public class NetworkLobbyHook : Prototype.NetworkLobby.LobbyHook
    {
    public int kk;
        /// <summary>
        /// Runs on the server for each player once the game scene loads, copying that player's
        /// lobby choices onto their hero.
        /// </summary>
        public override void OnLobbyServerSceneLoadedForPlayer(NetworkManager manager, GameObject lobbyPlayer, GameObject gamePlayer)
        {
            LobbyPlayer lobby = lobbyPlayer.GetComponent<LobbyPlayer>();
            heroControl player = gamePlayer.GetComponent<heroControl>();

            player.playerName = lobby.playerName;
            player.color = lobby.playerColor;
            player.Team = lobby.Team;
        }
    /// <summary>
    /// Stores the value as given, without checks.
    /// </summary>
    public void kkCount(int val)
    {
        kk = val;
    }

}

// Replacement for the network lobby asset (Prototype.NetworkLobby): the lobby's players and the
// manager that hands each of them, with its game player, to the LobbyHook once the game scene
// has loaded.
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

namespace Prototype.NetworkLobby
{
    public class LobbyHook : MonoBehaviour
    {
        public virtual void OnLobbyServerSceneLoadedForPlayer(NetworkManager manager, GameObject lobbyPlayer, GameObject gamePlayer)
        {
        }
    }

    public class LobbyPlayer : MonoBehaviour
    {
        public string playerName = "";
        public Color playerColor = Color.white;
        public int Team;
        public int score;
        public Button removePlayerButton;
        public Sprite heroIcon;
        public bool isLocal;
        public bool readyToBegin;

        public Sprite getHeroIcon() => heroIcon;
        public bool getLocalBool() => isLocal;
        public bool getReady() => readyToBegin;
    }

    public class LobbyManager : NetworkManager
    {
        public static LobbyManager s_Singleton;

        void Awake()
        {
            s_Singleton = this;
        }

        public bool OnLobbyServerSceneLoadedForPlayer(GameObject lobbyPlayer, GameObject gamePlayer)
        {
            GetComponent<LobbyHook>()?.OnLobbyServerSceneLoadedForPlayer(this, lobbyPlayer, gamePlayer);
            return true;
        }

        // Ends the match: the server stops.
        public void GoBackButton()
        {
            NetworkServer.active = false;
        }
    }
}

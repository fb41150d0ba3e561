// Stand-in for Unity's networking (UNET) on a host: server and local client in one process, so
// commands, client calls and synchronised fields all act locally.
using System;

namespace UnityEngine.Networking
{
    public static class NetworkServer
    {
        public static bool active;

        public static void Spawn(GameObject obj)
        {
        }

        public static void Destroy(GameObject obj) => Object.Destroy(obj);
    }

    public class NetworkBehaviour : MonoBehaviour
    {
        // Stand-in only: the host marks the local player's object.
        public static GameObject localPlayer;

        public bool isServer => NetworkServer.active;
        public bool isClient => NetworkServer.active;
        public bool isLocalPlayer => (object)localPlayer == gameObject;
    }

    public class NetworkManager : MonoBehaviour
    {
    }

    public class SyncVarAttribute : Attribute
    {
    }

    public class CommandAttribute : Attribute
    {
    }

    public class ClientRpcAttribute : Attribute
    {
    }

    public class ServerAttribute : Attribute
    {
    }

    public class ServerCallbackAttribute : Attribute
    {
    }
}

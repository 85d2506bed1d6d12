/*
 * Holds serializable connection settings for the Unity inspector: four flags for choosing a
 * server, a set of regional host addresses with one shared port, and four server entries that each
 * carry a local and a remote WebSocket URL. Nothing in these classes reads the flags or picks an
 * address or URL; they only store values for other code to read. Most fields carry the
 * ReadOnly_Utility attribute.
 */
using UnityEngine;
using MelvoLor.Utility;

namespace MelvoLor
{
    [ System.Serializable]
    public class NetworkServerList
    {

    
        // Assign SERVER IP BASED ON YOUR REGION USING REGIONAL ADDRESS PORTS DEFINED BELOW
        [ReadOnly_Utility] 
        public bool useServer1 = false;

        [ReadOnly_Utility]
        public bool useServer2 = false;

        [ReadOnly_Utility]
        public bool useServer3 = false;

        [ReadOnly_Utility]
        public bool useServer4 = false;

        public  Regions         REGIONAL_Address_And_Port;

        public server1 Server_1;

        public server2 Server_2;

        public server3 Server_3;

        public server4 Server_4;
    }

    /// <summary>
    /// MMO
    /// </summary>
    [System.Serializable]
    public class server1
    {
        /// <summary>
        /// Each URL targets the Socket.IO path with EIO=4, the Engine.IO protocol revision, and
        /// asks for the websocket transport directly.
        /// </summary>
        [ReadOnly_Utility]
        public string LocalPort  = "ws://127.0.0.1:35514/socket.io/?EIO=4&transport=websocket";
        [ReadOnly_Utility]
        public string ServerPort = "ws://game-server.example:35714/socket.io/?EIO=4&transport=websocket";
    }

    [System.Serializable]
    public class server2
    {
        [ReadOnly_Utility]
        public string LocalPort  = "ws://127.0.0.1:/socket.io/?EIO=4&transport=websocket";
        [ReadOnly_Utility]
        public string ServerPort = "ws://game-server.example:/socket.io/?EIO=4&transport=websocket";
    }

    [System.Serializable]
    public class server3
    {
        [ReadOnly_Utility]
        public string LocalPort  = "ws://127.0.0.1:/socket.io/?EIO=4&transport=websocket";
        [ReadOnly_Utility]
        public string ServerPort = "ws://game-server.example:/socket.io/?EIO=4&transport=websocket";
    }

    [System.Serializable]
    public class server4
    {
        [ReadOnly_Utility]
        public string LocalPort  = "ws://127.0.0.1:/socket.io/?EIO=4&transport=websocket";
        [ReadOnly_Utility]
        public string ServerPort = "ws://game-server.example:/socket.io/?EIO=4&transport=websocket";
    }

    [System.Serializable]
    public class Regions
    {
        /// <summary>
        /// The regions from SanFrancisco on have no default value here, so they hold an address
        /// only if one is set in the inspector.
        /// </summary>
        public string localAddress = "127.0.0.1";
        public string NewYork          = "203.0.113.10";
        public string Amsterdam        = "203.0.113.20";
        public string SanFrancisco;

        public string Singapore;

        public string London;

        public string Frankfurt;

        public string Toronto;

        public string Bangalore;

        /// <summary>
        /// The addresses hold hosts only; the port is stored once, here.
        /// </summary>
        public          int    Default_Port     = 34044;
    }

}

/*
 * Registers itself as the scene-wide device manager when enabled. On Start it spawns a copy of the
 * SpawnManager prefab as its child. When not running offline, it also reads the logged-in user's
 * document ID into DeviceID. Other components read _Script for the offline flag and for DeviceID.
 */
namespace _zalleVia_NeverRage
{
    using MelvoLor;
    using MelvoLor.Utility;
    using UnityEngine;

    [DisallowMultipleComponent]
    public class Device_Manager : MonoBehaviour
    {
        public static Device_Manager _Script;

        public NetworkServerList networkServerList = new NetworkServerList();

        [ReadOnly_Utility]
        public bool is_In_DeveloperMode = false;

        public bool is_Running_Script_Offline = false;

        public GlobalUser Device_Local_User;

        public SpawnManager spawnManager;

        [ReadOnly_Utility]
        public bool isConnectedToServer;

        void OnEnable()
        {
            // The first instance to enable becomes _Script, and any later instance disables
            // itself.
            if (_Script == null || _Script == this)
            { 
                _Script = this; }
            else { enabled = false; return; }
        }

        public string DeviceID
        { get; set; }

        public void Start()
        {

            if (spawnManager != null) 
            {
                // The copy is parented under this object, and its own Start then fires its
                // initialization event.
                GameObject spawnmanager = Instantiate(spawnManager.gameObject);
                spawnmanager.transform.SetParent(transform);
            }

            if (is_Running_Script_Offline)
            {
                return;
            }
            
            if (LoginClient._Script != null)
            {
                // DeviceID stays null when offline or when no LoginClient exists, and the camera
                // pivot compares entity IDs against it.
                DeviceID = LoginClient._Script.USERDOCUMENT.data()["_id"].str;
            }
        }



        private void Init()
        {
      
        }
    }
}

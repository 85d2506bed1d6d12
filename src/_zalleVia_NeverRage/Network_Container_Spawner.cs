/*
 * Keeps one scene-wide instance and, on Awake, builds the empty parent objects that spawned users
 * are sorted into.
 */
namespace _zalleVia_NeverRage
{
    using UnityEngine;

    public class Network_Container_Spawner : MonoBehaviour
    {
        public static Network_Container_Spawner _Script;

        public GameObject NetworkContainers;
        public GameObject GlobalUserContainer;
        public GameObject NetworkCameraContainer;
        public GameObject DeviceUserMeshContainer;
        void OnEnable()
        {
            // The first instance to enable becomes _Script, and later instances disable
            // themselves.
            if (_Script == null || _Script == this)
            {
                _Script = this;
            }
            else { enabled = false; return; }
        }

        void Awake()
        {
            // Creates NetworkContainers under this object, then the global-user and device-user
            // containers under it. The spawner parents each spawned user under one of those two
            // through _Script.
            NetworkContainers = new GameObject();
            NetworkContainers.transform.SetParent(transform);
            NetworkContainers.name = "NetworkContainers";

            GlobalUserContainer = new GameObject();
            GlobalUserContainer.transform.SetParent(NetworkContainers.transform);
            GlobalUserContainer.name = "Network_Global_Users_Container";

            DeviceUserMeshContainer = new GameObject();
            DeviceUserMeshContainer.transform.SetParent(NetworkContainers.transform);
            DeviceUserMeshContainer.name = "DeviceUserMeshContainer";
        }

        
    }
}

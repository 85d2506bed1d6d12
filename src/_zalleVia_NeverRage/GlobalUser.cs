/*
 * Ties together the per-user components on a spawned user object. Awake caches a reference to each
 * helper and adds any that are missing, so later code can use the fields directly. Connect is
 * called after the spawner has set the entity's isDeviceUser flag. It does nothing offline;
 * otherwise, for users that are not this device's own, it runs global-user setup and turns off the
 * local keyboard and mouse input component. The camera pivot reaches the entity and mouse input
 * through these fields.
 */
namespace _zalleVia_NeverRage
{
    using MelvoLor;
    using SocketIO;
    using System;
    using UnityEngine;
    using MelvoLor.Utility;

    [RequireComponent(typeof(Entity))]
    [RequireComponent(typeof(Entity_Transform_Listener))]
    [RequireComponent(typeof(Local_UserKeyBoard_Mouse_Input))]
    [RequireComponent(typeof(User_Data_Unpacker))]
    [DisallowMultipleComponent]
    public class GlobalUser : MonoBehaviour
    {
        [ReadOnly_Utility]
        public Entity _Entity;
        public Local_UserKeyBoard_Mouse_Input local_User_Input;

        public Entity_Transform_Listener entity_Transform_Listener;

        public Network_Camera_Handler network_Camera_Handler;

        public User_CharacterController_Free_Movement user_CharacterController_Free_Movement;

        public User_CharacterController_Camera_View_Collider user_CharacterController_Camera_View_Collider;

        [ReadOnly_Utility]
        public NetworkServerList _networkServerList = new NetworkServerList();

        public User_Data_Unpacker user_Data_Unpacker;

        [ReadOnly_Utility]
        public bool isConnectedToNetwork;

        [ReadOnly_Utility]
        public bool is_Movement_Permitted;

        void OnEnable()
        {
            
        }

        void Awake()
        {
            _Entity = GetComponent<Entity>();

            // Searches this object and its children. A missing handler is only logged, so the
            // field below can still end up null.
            if (GetComponentInChildren<Network_Camera_Handler>() == null)
            { 
            Debug.LogError("Network_Camera_Handler script missing");
            }
            network_Camera_Handler = GetComponentInChildren<Network_Camera_Handler>();

            // The RequireComponent attributes normally add this already. The check adds it if it
            // is still absent, and the field is then cached.
            if (GetComponent<Local_UserKeyBoard_Mouse_Input>() == null)
            {
                gameObject.AddComponent<Local_UserKeyBoard_Mouse_Input>();
            }
            local_User_Input = GetComponent<Local_UserKeyBoard_Mouse_Input>();

            if (GetComponent<Entity_Transform_Listener>() == null)
            {
                gameObject.AddComponent<Entity_Transform_Listener>();
            }
            entity_Transform_Listener = GetComponent<Entity_Transform_Listener>();

            // Free movement is not among the required components, so it is added here when the
            // prefab lacks it.
            if (GetComponent<User_CharacterController_Free_Movement>() == null)
            {
                gameObject.AddComponent<User_CharacterController_Free_Movement>();
            }
            user_CharacterController_Free_Movement = GetComponent<User_CharacterController_Free_Movement>();


            // The view collider is optional. When none exists in the hierarchy, the field keeps
            // whatever value it had.
            if (GetComponentInChildren<User_CharacterController_Camera_View_Collider>() != null)
            {
                user_CharacterController_Camera_View_Collider = GetComponentInChildren<User_CharacterController_Camera_View_Collider>();
            }

            if (GetComponent<User_Data_Unpacker>() == null)
            {
                gameObject.AddComponent<User_Data_Unpacker>();
            }

            user_Data_Unpacker = GetComponent<User_Data_Unpacker>();
        }

        void Start()
        {
        }

        [Serializable]
        public class dataClasstemplate
        {
            public string name = "nad";
            public int age = 4;
        }


        void GetMessage(string event_name, JSONObject data)
        {
            Debug.Log(JsonUtility.ToJson(data));
        }

        void Update()
        {

        }

        #region MISC FUNCTIONS
        public void Connect()
        {
            // When offline, no connection setup runs and local input stays on.
            if (Device_Manager._Script != null && Device_Manager._Script.is_Running_Script_Offline)
            { return; }


            // isDeviceUser must already be set, as the spawner does before calling; otherwise
            // every user is treated as remote and loses local input.
            if (!_Entity.isDeviceUser)
            {
                Initialize_Global_User();

                local_User_Input.enabled = false;
            }
        }
        void Initialize_Device_User()
        {
            

        }

        void spawningComplete()
        {
        
        }

        

        void Initialize_Global_User()
        { 
            
        }
        #endregion
    }

}

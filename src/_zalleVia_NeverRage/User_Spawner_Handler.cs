/*
 * Spawns user objects for players announced over the network. Subscribe keeps the SpawnManager's
 * prefab database, hooks Listen onto the TCP client's message event and emits Joined_Game_World.
 * Listen answers each Spawn_User message by instantiating the global user prefab once per client
 * ID. It then fills in the identity, calls GlobalUser.Connect, registers the entity in the shared
 * dictionary, and parents it under the device-user or global-user container.
 */
namespace _zalleVia_NeverRage
{
    using UnityEngine;
    using MelvoLor;
    using MelvoLor.Utility;

    [System.Serializable]
    class Data
    {
        //The name must be the same as the event you are listnening to!
        public string event_name;

    }

    public class User_Spawner_Handler : MonoBehaviour
    {
        private GameWorldObjectsDataBase gameWorldObjectsDataBase;


        public void Subscribe(SpawnManager spawnmanager)
        {
            // The database is stored even when no TCP client exists; only the listener hookup and
            // the join message need that client.
            gameWorldObjectsDataBase = spawnmanager.GameObjectsDataBaseTemplate;
            if (Dratelin_Net_TCP._Script != null)
            {
                // Listen is hooked on before the join event goes out, so a reply to that event is
                // not missed.
                Dratelin_Net_TCP._Script.OnMelvoLorMessageReceived += Listen;

                Data data = new Data();
                data.event_name = "Joined_Game_World";
                Dratelin_Net_TCP._Script.Emit(data);
            }
        }



        public void Listen(string event_name, DratelinNetEvent e)
        {
            if (event_name == "Spawn_User")
            {
                string name = RemoveQuotes_Utility.RemoveQuotes(e.data()["USER_ACCOUNT_NAME"].ToString());
                string clientID = RemoveQuotes_Utility.RemoveQuotes(e.data()["_id"].ToString());

                // A client ID already in the dictionary is skipped, so repeated Spawn_User
                // messages for one player spawn only one object.
                if (!GameWorld_Dictionaries._Script.GameWorld_UsersEntities_Dictionary.ContainsKey(clientID))
                {
                    if (gameWorldObjectsDataBase.globalUserPrefab == null)
                    {
                        Debug.LogError("GlobalPlayer_Prefab is missing from objects database template");
                    }
                    Vector3 position = new Vector3(e.data()["px"].f, e.data()["py"].f, e.data()["pz"].f);
                    // Spawn rotation is always the identity rotation; only the position comes from
                    // px, py and pz.
                    Quaternion rotation = Quaternion.Euler(0f, 0f, 0f);

                    GameObject c = Instantiate(gameWorldObjectsDataBase.globalUserPrefab.gameObject
                        ,position, rotation);

                    Entity entity = c.GetComponentInChildren<Entity>();
                    entity.IdentityData.ID = clientID;
                    entity.IdentityData.NAME = name;
                    c.gameObject.name = entity.IdentityData.NAME;
                    entity.isConnectedToClient = true;


                    // isDeviceUser is set before Connect, which reads it to decide whether to turn
                    // off local input.
                    entity.isDeviceUser = (clientID == LoginClient._Script.CurrentUser_UniqueID) ? true : false;

                    c.GetComponent<GlobalUser>().Connect();

                    GameWorld_Dictionaries._Script.GameWorld_UsersEntities_Dictionary.Add(entity.IdentityData.ID, entity);
                    
                    // The device user goes under DeviceUserMeshContainer only when a
                    // Device_Manager is registered; otherwise it falls through to the global-user
                    // container.
                    if (Device_Manager._Script != null && entity.isDeviceUser)
                    {

                        // GlobalUser requires Entity on its own object, and GetComponentInChildren
                        // checks that object first. The entity's transform is therefore the
                        // spawned root, so the whole user moves under the container.
                        GameWorld_Dictionaries._Script.GameWorld_UsersEntities_Dictionary[entity.IdentityData.ID].transform
                            .SetParent(Network_Container_Spawner._Script.DeviceUserMeshContainer.transform);
                        return;
                    }
                    GameWorld_Dictionaries._Script.GameWorld_UsersEntities_Dictionary[entity.IdentityData.ID].transform
                        .SetParent(Network_Container_Spawner._Script.GlobalUserContainer.transform);
                }
            }
        }

    }
}

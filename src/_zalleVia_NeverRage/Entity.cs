/*
 * Attaches an identity record to a user object and lets the object remove itself from the game
 * world by dropping its ID from the shared users dictionary and deactivating.
 */
using MelvoLor.Utility;
using UnityEngine;

namespace _zalleVia_NeverRage
{
    [DisallowMultipleComponent]
    [RequireComponent(typeof(GlobalUser))]
    public class Entity : MonoBehaviour
    {
        public LivingEntity_DataBaseTemplate IdentityData = new LivingEntity_DataBaseTemplate();
        [ReadOnly_Utility] public bool isDeviceUser;
        [ReadOnly_Utility] public bool isConnectedToClient;
        [ReadOnly_Utility] public bool isConnectedToServer;
        [ReadOnly_Utility] public GlobalUser globalUser;

        private void OnEnable()
        {
            globalUser = GetComponent<GlobalUser>();
        }
        void Start()
        {

        }

        public void Recycle_Self()
        {
            // Runs only while the object is active, so a second call after deactivation does
            // nothing. Remove ignores an ID that is not present but throws on a null ID.
            if (globalUser.gameObject.activeInHierarchy)
            {
                Debug.Log("DC" + globalUser.gameObject.name);
                GameWorld_Dictionaries._Script.GameWorld_UsersEntities_Dictionary.Remove(IdentityData.ID);
                gameObject.SetActive(false);
            }
        }
    }

   
}

/*
 * Keeps only the local player's camera active online. At start, if a parent GlobalUser exists and
 * the game is not running offline, it deactivates this object when the entity's ID differs from
 * the logged-in user's ID.
 */
using UnityEngine;

namespace _zalleVia_NeverRage
{
    public class Network_Camera_Handler : MonoBehaviour
    {
        public GlobalUser thisGlobalUser;

        void Start()
        {
            if (GetComponentInParent<GlobalUser>() != null)
            {
                thisGlobalUser = GetComponentInParent<GlobalUser>();

                if (Device_Manager._Script != null && Device_Manager._Script.is_Running_Script_Offline == false)
                {
                    // When LoginClient is missing this comparison is skipped, and only an empty ID
                    // deactivates the camera. A null ID does not equal string.Empty, so it leaves
                    // the camera active.
                    if (LoginClient._Script != null && thisGlobalUser._Entity.IdentityData.ID != LoginClient._Script.CurrentUser_UniqueID)
                    {
                        gameObject.SetActive(false);
                    }
                    else
                    {
                        if (thisGlobalUser._Entity.IdentityData.ID == string.Empty)
                        {
                            gameObject.SetActive(false);
                        }
                    }                   
                }
            }
        }
    }

   
}

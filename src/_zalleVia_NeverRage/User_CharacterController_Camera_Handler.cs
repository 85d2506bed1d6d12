/*
 * Turns off the Camera on this object when a Device_Manager is registered and online; offline, the
 * camera is left as it is.
 */
namespace _zalleVia_NeverRage
{
    using UnityEngine;

    public class User_CharacterController_Camera_Handler : MonoBehaviour
    {
        public GlobalUser thisGlobalUser;

        void Start()
        {
            if (Device_Manager._Script != null && !Device_Manager._Script.is_Running_Script_Offline)
            {
                if (GetComponent<Camera>() != null)
                {
                    GetComponent<Camera>().enabled = false;
                }
            }
        }
    }
}

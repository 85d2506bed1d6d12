/*
 * Hides its object when a Device_Manager is registered and online; offline, or with no manager
 * registered yet, it stays visible.
 */
namespace _zalleVia_NeverRage
{
    using UnityEngine;

    public class PreviewArea : MonoBehaviour
    {
        void OnEnable()
        {
            if (Device_Manager._Script != null && !Device_Manager._Script.is_Running_Script_Offline) 
            {
                gameObject.SetActive(false);
            }
        }
    }
}

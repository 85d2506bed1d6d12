/*
 * Invokes On_Initialize once on Start after Device_Manager spawns it. GameObjectsDataBaseTemplate
 * supplies the prefabs that User_Spawner_Handler.Subscribe reads.
 */
namespace _zalleVia_NeverRage
{
    using UnityEngine;
    using UnityEngine.Events;

    [DisallowMultipleComponent]
    public class SpawnManager : MonoBehaviour
    {
        public GameWorldObjectsDataBase GameObjectsDataBaseTemplate;

        public UnityEvent On_Initialize;

        private void Start()
        {
            if (On_Initialize != null) 
            {
                On_Initialize.Invoke();
            }
        }
    }
}

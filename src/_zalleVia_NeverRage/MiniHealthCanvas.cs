/*
 * Turns a small health canvas to face the main camera every frame, and keeps the entity handed to
 * it through ReceiveDataFor.
 */
namespace _zalleVia_NeverRage
{
    using MelvoLor.Utility;
    using UnityEngine;
    using UnityEngine.UI;

    public class MiniHealthCanvas : MonoBehaviour, HealthListener_Interface
    {
        [ReadOnly_Utility]
        public Entity thisEntity;

        public void ReceiveDataFor(Entity entityScript)
        {
            thisEntity = entityScript;
        }

        void Update()
        {
            if (Camera.main != null && Camera.main.isActiveAndEnabled)
            {
                // Aligns the canvas with the camera's forward and up directions, so it lies
                // parallel to the view plane rather than pointing at the camera's position.
                transform.LookAt(transform.position + Camera.main.gameObject.transform.rotation * Vector3.forward,
                                    Camera.main.gameObject.transform.rotation * Vector3.up);
            }
            
        }
    }
}

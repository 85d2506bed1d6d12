/*
 * Spins the object every frame by rotateVector degrees per second, scaled by Time.deltaTime so the
 * speed does not depend on frame rate; for example, (0, 90, 0) turns it a quarter turn about Y
 * each second.
 */
using UnityEngine;

namespace EpicToonFX
{
    public class ETFXRotation : MonoBehaviour
    {
        public enum spaceEnum { Local, World };

        public spaceEnum rotateSpace;

        [Header("Rotate axises by degrees per second")]
        public Vector3 rotateVector = Vector3.zero;

        // Use this for initialization
        void Start()
        {
        }

        // Update is called once per frame
        void Update()
        {
            if (rotateSpace == spaceEnum.Local)
            {
                transform.Rotate(rotateVector * Time.deltaTime);
            }

            if (rotateSpace == spaceEnum.World)
            {
                transform.Rotate(rotateVector * Time.deltaTime, Space.World);
            }
        }
    }
}

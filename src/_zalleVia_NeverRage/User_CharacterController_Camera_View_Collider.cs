/*
 * Pulls a third-person camera in when something behind its pivot is in the way. Awake stores the
 * camera's starting local offset as a direction and a length. Each LateUpdate then sphere-casts
 * backward from the parent, picks a target distance and eases the camera's local position along
 * the stored direction. Using LateUpdate lets it react after other movement has run in the same
 * frame.
 */
using UnityEngine;
using MelvoLor.Utility;

namespace _zalleVia_NeverRage
{
    [DisallowMultipleComponent]
    public class User_CharacterController_Camera_View_Collider : MonoBehaviour
    {
        [ReadOnly_Utility] public float minDistance = 1f;
        [ReadOnly_Utility] public float maxDistance = 4f;
        [ReadOnly_Utility] public float smooth = 10f;
        [ReadOnly_Utility] public float dis_ray = 0.5f;
        [ReadOnly_Utility] Vector3 dollyDir;
        [ReadOnly_Utility] public Vector3 dollyDirAdjusted;
        [ReadOnly_Utility] public float distance;
        [ReadOnly_Utility] public User_CharacterController_Camera_Pivot camera_Pivot;
        [ReadOnly_Utility] public bool isCamera_Enabled;

        private void Awake()
        {
            camera_Pivot = GetComponentInParent<User_CharacterController_Camera_Pivot>();

            // dollyDir is fixed after this, so every later position lies on the same line from the
            // parent; only distance changes.
            dollyDir = transform.localPosition.normalized;
            distance = transform.localPosition.magnitude;
        }


        private void LateUpdate()
        {
            _UpdateCheckCollision();
        }


        public void _UpdateCheckCollision()
        {

            camera_Pivot.transform.TransformPoint(dollyDir * maxDistance);

            RaycastHit hit;
            // The cast has a radius of 0.1 and reaches 2.5 units along the parent's back
            // direction; anything farther counts as no hit.
            if (Physics.SphereCast(transform.parent.position, 0.1f, -transform.parent.transform.forward * 1f, out hit, 2.5f))
            {             
                if(hit.transform.tag == "floor" || hit.transform.tag == "wall")
                {                   
                    // The camera holds its position while the hit lies more than 1 and less than
                    // 1.5 units beyond the current distance. Example: distance 1 and a hit at 2.3
                    // give 1.3, so it returns early.
                    if((hit.distance - distance) > 1f && (hit.distance - distance) < 1.5f)
                    {
                        return;
                    }

                    Debug.DrawLine(hit.point, transform.parent.position, Color.magenta);

                    // Example: a wall 2 units back gives 2 × 0.5 = 1, clamped to the 1–4 range, so
                    // the camera settles 1 unit out.
                    distance = Mathf.Clamp(hit.distance * dis_ray, minDistance, maxDistance);

                    // Lerping by deltaTime × smooth covers about a sixth of the remaining gap per
                    // frame at 60 fps. A factor above 1 is clamped, which snaps the camera into
                    // place.
                    transform.localPosition = Vector3.Lerp(transform.localPosition, dollyDir * distance, Time.deltaTime * smooth);                 
                }
                else
                {                  
                    Debug.DrawLine(transform.position, transform.parent.position, Color.green);
                    // Eases toward the previous distance this frame. distance becomes maxDistance
                    // only afterwards, so the move out to the maximum starts on the next frame.
                    transform.localPosition = Vector3.Lerp(transform.localPosition, dollyDir * distance, Time.deltaTime * smooth);
                    distance = maxDistance;
                }
            }
            else
            {                
                Debug.DrawLine(transform.position, transform.parent.position, Color.green);
                distance = maxDistance;
                transform.localPosition = Vector3.Lerp(transform.localPosition, dollyDir * distance, Time.deltaTime * smooth);
            }

        }


        private void OnDrawGizmosSelected()
        {
            Gizmos.color = Color.black;
            // Editor marker around the pivot. Its 0.2 radius is twice the cast radius.
            Gizmos.DrawWireSphere(transform.parent.position + transform.parent.transform.up * 0.1f, 0.2f);
        }
    }
}

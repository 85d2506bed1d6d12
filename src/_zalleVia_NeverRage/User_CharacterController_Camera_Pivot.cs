/*
 * Moves a camera pivot after its user and turns it from mouse input. Each frame, Update lets only
 * the device's own user drive the pivot when online, and every user when offline.
 * _Update_Transform gives the lerp component a point one unit above the user. Once the pivot sits
 * exactly on that point, it adds scaled mouse motion to running yaw and pitch totals and applies
 * them as Euler angles.
 */
namespace _zalleVia_NeverRage
{
    using MelvoLor.Utility;
    using UnityEngine;

    [RequireComponent(typeof(Camera_Pivot_Lerp_Position))]
    [DisallowMultipleComponent]
    public class User_CharacterController_Camera_Pivot : MonoBehaviour
    {
        public GlobalUser thisGlobalUser;

        #region private global variables
        [ReadOnly_Utility]
        public float xInput;
        [ReadOnly_Utility]
        public float yInput;
        [ReadOnly_Utility]
        public Vector2 clamp_Pitch_Min_Max_Angle = new Vector2(-80, 80);
        [ReadOnly_Utility]
        public Vector3 cameraLook_targetPosition;
        #endregion

        #region public global references
        [ReadOnly_Utility]
        public User_CharacterController_Camera_View_Collider camera_View_Collider;
        [ReadOnly_Utility]
        public Camera_Pivot_Lerp_Position pivot_Lerp_Position;

        #endregion 

        void Awake()
        {
            // _Update_Transform needs thisGlobalUser from a parent and pivot_Lerp_Position from a
            // child to be found here.
            thisGlobalUser = GetComponentInParent<GlobalUser>();
            camera_View_Collider = GetComponentInChildren<User_CharacterController_Camera_View_Collider>();
            pivot_Lerp_Position = GetComponentInChildren<Camera_Pivot_Lerp_Position>();
        }

        void Start()
        {
            
        }

       
        void Update()
        {
            // Online, a pivot whose entity ID differs from DeviceID returns early, so only the
            // local player's camera reads input.
            if (!Device_Manager._Script.is_Running_Script_Offline 
                && thisGlobalUser != null && thisGlobalUser._Entity.IdentityData.ID != Device_Manager._Script.DeviceID)
            {
                return;
            }
            
            _Update_Transform();
        }

        public void _Update_Transform()
        {
            Local_UserKeyBoard_Mouse_Input input = thisGlobalUser.local_User_Input;

            cameraLook_targetPosition = thisGlobalUser.transform.position + Vector3.up * 1f;

            //Update pivot lerp to target position
            pivot_Lerp_Position._Update_Lerper(cameraLook_targetPosition, .1f);

            // Input applies once the pivot has reached its target, to within the engine's equality.
            if (this.transform.position == cameraLook_targetPosition)
            {
                // Yaw accumulates with no bound; pitch, which is minus yInput, is held within
                // clamp_Pitch_Min_Max_Angle so the camera never turns over.
                xInput += input.MouseInput.x * input.Mouse_Input_Sensitivity.x;
                // Vertical mouse motion is scaled by its own sensitivity axis before it is added.
                yInput += input.MouseInput.y * input.Mouse_Input_Sensitivity.y;
                // Example with limits (-80, 80): yInput reaching 95 gives -95, which clamps to
                // -80, so yInput becomes 80 and the pitch angle becomes -80.
                yInput = -Mathf.Clamp(-yInput, clamp_Pitch_Min_Max_Angle.x, clamp_Pitch_Min_Max_Angle.y);
                // Pitch goes on the x axis and yaw on the y axis, with roll left at zero.
                Vector3 target_Angles = new Vector3(-yInput, xInput);

                this.transform.eulerAngles = target_Angles;
            }
        }
    }
}

/*
 * Moves the local user's character with a CharacterController. Each frame it reads the normalized
 * keyboard direction and shift state from Local_UserKeyBoard_Mouse_Input and picks a walk or run
 * speed from the entity's movement stats. When movement is allowed, it applies gravity, moves
 * forward at a smoothed speed and turns the body toward the input heading. Timing values are
 * loaded from the stats once in Start, while walk and run speeds are reread every frame, so
 * changes to them apply at once.
 */
using UnityEngine;
using MelvoLor.Utility;

namespace _zalleVia_NeverRage
{
    [DisallowMultipleComponent]
    [RequireComponent(typeof(Local_UserKeyBoard_Mouse_Input))]
    public class User_CharacterController_Free_Movement : MonoBehaviour
    {
        public GlobalUser thisGlobalUser;
        public Local_UserKeyBoard_Mouse_Input thisGlobalUserInput;
        [ReadOnly_Utility] public CharacterController characterController;
        [Space(10, order = 0)][Header(header: "Input Normalized - Direction", order = 1)] [Tooltip("Smooths Input In Various Direction")]
        [ReadOnly_Utility, SerializeField] Vector2 inputDirection;

        [Space(10, order = 0)] float Movement_Speed;
        [ReadOnly_Utility, SerializeField] float walkSpeed;
        [ReadOnly_Utility, SerializeField] float runSpeed;
        [ReadOnly_Utility, SerializeField] float speedVelocity_Ref;
        [ReadOnly_Utility, SerializeField] float accelerationTime;
        [ReadOnly_Utility, SerializeField] float turnSmoothTime;
        [ReadOnly_Utility, SerializeField] float turnSmoothVelocity_Ref;
        [ReadOnly_Utility, SerializeField] float speedSmoothTime;
        [ReadOnly_Utility, SerializeField] float speedSmoothVelocity;
        [ReadOnly_Utility, SerializeField] float current_Speed;
        [ReadOnly_Utility, SerializeField] float gravity;
        [ReadOnly_Utility, SerializeField] float Y_Axis_Gravity;
        [ReadOnly_Utility, SerializeField] Vector3 velocity;
        public bool canMove;
       
        private void Start()
        {
            // Without a GlobalUser the references stay null, and Update returns every frame.
            if (GetComponent<GlobalUser>() == null)
            {
                return;
            }
           
            thisGlobalUser = GetComponent<GlobalUser>();
            // The input component comes from the GlobalUser, not from this object's required
            // Local_UserKeyBoard_Mouse_Input.
            thisGlobalUserInput = thisGlobalUser.local_User_Input;
            characterController = GetComponent<CharacterController>();

            if (thisGlobalUser._Entity != null)
            {
                accelerationTime = thisGlobalUser._Entity.IdentityData.Character.Body.MOVEMENT_STATS.acceleration_Time;
                turnSmoothTime = thisGlobalUser._Entity.IdentityData.Character.Body.MOVEMENT_STATS.turn_SmoothTime;
                speedSmoothTime = thisGlobalUser._Entity.IdentityData.Character.Body.MOVEMENT_STATS.speed_SmoothTime;
                gravity = thisGlobalUser._Entity.IdentityData.Character.Body.MOVEMENT_STATS.gravity;
            }
        }


        private void Update()
        {
            if (thisGlobalUser == null || thisGlobalUser._Entity == null)
            {
                return;
            }

            walkSpeed = thisGlobalUser._Entity.IdentityData.Character.Body.MOVEMENT_STATS.walk_Speed;
            runSpeed = thisGlobalUser._Entity.IdentityData.Character.Body.MOVEMENT_STATS.run_Speed;
            inputDirection = thisGlobalUserInput.Keyboard_HorizontalVertical_Input.normalized;

            // Both speeds are scaled by the input, so with no direction held the target is 0.
            Movement_Speed = (thisGlobalUserInput.LeftShift_Press ? runSpeed : walkSpeed) * inputDirection.magnitude;

            // Offline play always allows movement; online, the GlobalUser's is_Movement_Permitted
            // decides.
            if (Device_Manager._Script != null && Device_Manager._Script.is_Running_Script_Offline)
            {
                canMove = true;
            }
            else if (thisGlobalUser.is_Movement_Permitted == true)
            {
                canMove = true;              
            }
            else
            {
                canMove = false;
            }


            // When movement is blocked nothing below runs, so speed and gravity keep their last
            // values and resume from them.
            if (canMove)
            {
                // Gravity builds while airborne and is held at -100 once it passes it; with gravity
                // -20 that takes about 5 seconds of falling.
                if (characterController.isGrounded)
                {
                    Y_Axis_Gravity = 0f;
                }
                else if (Y_Axis_Gravity > -100)
                {
                    Y_Axis_Gravity += Time.deltaTime * gravity;
                }
                else
                {
                    Y_Axis_Gravity = -100f;
                }

                // _Move runs before _Rotate, so each frame moves along the heading left by the
                // previous frame.
                _Move();
                _Rotate();
            }
        }


        private void _Move()
        {
            // SmoothDamp eases current_Speed toward the target over about accelerationTime seconds
            // and keeps its rate in speedVelocity_Ref between frames.
            current_Speed = Mathf.SmoothDamp(current_Speed, Movement_Speed, ref speedVelocity_Ref, accelerationTime);
            // Motion is always along the body's forward axis; direction changes come only from
            // _Rotate turning the body.
            velocity = transform.forward * current_Speed + Vector3.up * Y_Axis_Gravity;
            characterController.Move(velocity * Time.deltaTime);
        }


        private void _Rotate()
        {
            // With no input the heading is left as it is instead of turning to 0°.
            if (inputDirection != Vector2.zero)
            {
                // World-space heading, not camera-relative: (0,1) gives 0°, (1,0) gives 90°,
                // (-1,0) gives -90° and (0,-1) gives 180°.
                float targetRotation = Mathf.Atan2(inputDirection.x, inputDirection.y) * Mathf.Rad2Deg;
                // SmoothDampAngle takes the short way round, so a turn from 170° to -170° crosses
                // 180° instead of sweeping through 0°.
                transform.eulerAngles = Vector3.up * Mathf.SmoothDampAngle(transform.eulerAngles.y, targetRotation, ref turnSmoothVelocity_Ref, turnSmoothTime);
            }
        }
    }
}

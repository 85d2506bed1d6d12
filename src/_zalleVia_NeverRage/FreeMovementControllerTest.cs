/*
 * Test character controller with two modes, toggled by releasing E. Out of combat the body turns
 * toward the world-space input angle and moves forward at a smoothed walk or run speed. In combat,
 * S jogs backward and W jogs forward relative to the camera's heading, while A and D strafe
 * through the CharacterController. Per-key flags, computed in a fixed order, stop opposing moves
 * from running together and feed the animator's Vertical and Horizontal parameters. The mode
 * toggle is read after both movement blocks, so a switch takes effect on the next frame.
 */
using UnityEngine;

namespace _zalleVia_NeverRage
{
    public class FreeMovementControllerTest : MonoBehaviour
    {
        private Animator animator;
        public Transform cameraT;
        public float walkSpeed = 2f;
        public float runSpeed = 3f;
        public float turnSmoothTime = 0.5f;
        public float speedSmoothTime = 0.2f;
        float turnSmoothVelocity;
        float speedSmoothVelocity;
        float currentSpeed;
        /// <summary>
        /// Captured once when the component is created, so later changes to Physics.gravity are not
        /// seen here.
        /// </summary>
        private readonly float gravity = Physics.gravity.y;
        /// <summary>
        /// Strafe speed. Only the strafing Move calls use it; forward and backward jogs use
        /// currentSpeed instead.
        /// </summary>
        [SerializeField] protected float movementSpeed;

        public CharacterController charController;

        /// <summary>
        /// Accumulates gravity every frame, but it reaches the body only through the strafing Move
        /// calls.
        /// </summary>
        protected float velocityY;

        public GlobalUser thisGlobalUser;

        /// <summary>
        /// These flags persist between frames. Some key checks read another flag's value from the
        /// previous frame, so whichever of two opposing keys was held first keeps control.
        /// </summary>
        bool JogBack;
        bool JogForward;
        bool JogLeft;
        bool JogRight;

        public bool inCombatMode;
        public bool outOfCombatMode;

        void Awake()
        {
            JogBack = false;
            JogForward = false;
            JogLeft = false;
            JogRight = false;

            // Forces an out-of-combat start regardless of any value set in the inspector.
            inCombatMode = false;
        }

        void Start()
        {
            // A child camera, if there is one, replaces any cameraT assigned in the inspector.
            // Otherwise the assigned value stays, and Update returns early while it is null.
            if (GetComponentInChildren<Camera>() != null)
            {
                cameraT = GetComponentInChildren<Camera>().transform;
            }

            charController = GetComponent<CharacterController>();
            animator = GetComponentInChildren<Animator>();

        }

        void Update()
        {
            if (cameraT == null || charController == null)
            {
                return;
            }


            velocityY += gravity * Time.deltaTime;

            // isGrounded reflects the most recent CharacterController.Move, and in this class only
            // strafing calls Move, so this reset depends on strafes.
            if (charController.isGrounded && velocityY < 0f)
            {
                velocityY = 0f;
            }

            // For keys, raw axes are -1, 0 or 1. Normalizing makes a diagonal such as (1,1) length
            // 1 instead of about 1.41.
            Vector2 input = new Vector2(Input.GetAxisRaw("Horizontal"), Input.GetAxisRaw("Vertical"));
            Vector2 inputDir = input.normalized;

            if (inCombatMode)
            {
                // This is tested before W, against last frame's JogForward, so an S press is
                // ignored while W is already held.
                if (Input.GetKey(KeyCode.S) && !JogForward)
                {
                    if (inputDir != Vector2.zero)
                    {
                        // Atan2(x*0.5, 0) is 90° for any rightward input, -90° for leftward and 0
                        // for none; times -0.2 that becomes -18°, 18° or 0°. Example: S+D aims the
                        // body 18° left of the camera's heading.
                        float targetRotation = (Mathf.Atan2(inputDir.x * 0.5f, 0) * Mathf.Rad2Deg * -0.2f) + cameraT.eulerAngles.y;
                        transform.eulerAngles = Vector3.up * Mathf.SmoothDampAngle(transform.eulerAngles.y, targetRotation, ref turnSmoothVelocity, turnSmoothTime);
                        // currentSpeed is only updated out of combat, so combat moves use whatever
                        // speed was left when combat began. The jog is backward, facing the camera's
                        // heading.
                        transform.Translate(-transform.forward * currentSpeed * Time.deltaTime, Space.World);
                    }

                    JogBack = true;
                }
                else
                    JogBack = false;

                // Uses this frame's JogBack, so W moves the body only when S is not active.
                if (Input.GetKey(KeyCode.W) && !JogBack && inputDir != Vector2.zero)
                {
                    // The heading is the input angle relative to the camera: W alone gives the
                    // camera's yaw, and W+D adds 45°.
                    float targetRotation = (Mathf.Atan2(inputDir.x, inputDir.y) * Mathf.Rad2Deg) + cameraT.eulerAngles.y;
                    transform.eulerAngles = Vector3.up * Mathf.SmoothDampAngle(transform.eulerAngles.y, targetRotation, ref turnSmoothVelocity, turnSmoothTime);
                    transform.Translate(transform.forward * currentSpeed * Time.deltaTime, Space.World);

                    JogForward = true;
                }
                else
                    JogForward = false;

                if (JogForward || JogBack)
                {
                    // While jogging, Vertical follows input.y (1 forward, -1 back); otherwise it
                    // is reset to 0.
                    animator.SetFloat("Vertical", input.y);
                }
                else if (!JogForward || !JogBack)
                {
                    animator.SetFloat("Vertical", 0);
                }

                //Strafe Left

                if (Input.GetKey(KeyCode.A) && !JogRight && !JogForward && !JogBack)
                {
                    // A is tested before D, against last frame's JogRight, and neither strafe runs
                    // while a forward or backward jog is active this frame.
                    if (inputDir != Vector2.zero)
                    {
                        float targetRotation = (Mathf.Atan2(inputDir.x * 0.5f, 0) * Mathf.Rad2Deg * -0.2f) + cameraT.eulerAngles.y;
                        transform.eulerAngles = Vector3.up * Mathf.SmoothDampAngle(transform.eulerAngles.y, targetRotation, ref turnSmoothVelocity, turnSmoothTime);
                        // GetAxis is smoothed, so the strafe ramps up over a few frames.
                        // TransformDirection turns local x into the body's current right, which is
                        // negative for A.
                        Vector3 dir = new Vector3(Input.GetAxis("Horizontal"), 0, 0);
                        dir = transform.TransformDirection(dir);
                        // Unlike the jogs, strafing goes through charController.Move, so it
                        // collides with geometry and applies velocityY. transform.Translate moves
                        // the transform directly and skips the controller's collisions.
                        Vector3 velocity = dir * movementSpeed + Vector3.up * velocityY;
                        charController.Move(velocity * Time.deltaTime);
                    }
                    JogLeft = true;
                }
                else
                    JogLeft = false;

                //Strafe Right

                if (Input.GetKey(KeyCode.D) && !JogLeft && !JogForward && !JogBack)
                {
                    // Mirror of the A branch. JogLeft is already this frame's value here.
                    if (inputDir != Vector2.zero)
                    {
                        float targetRotation = (Mathf.Atan2(inputDir.x * 0.5f, 0) * Mathf.Rad2Deg * -0.2f) + cameraT.eulerAngles.y;
                        transform.eulerAngles = Vector3.up * Mathf.SmoothDampAngle(transform.eulerAngles.y, targetRotation, ref turnSmoothVelocity, turnSmoothTime);
                        Vector3 dir = new Vector3(Input.GetAxis("Horizontal"), 0, 0);
                        dir = transform.TransformDirection(dir);
                        Vector3 velocity = dir * movementSpeed + Vector3.up * velocityY;
                        charController.Move(velocity * Time.deltaTime);
                    }
                    JogRight = true;
                }
                else
                    JogRight = false;

                if (JogLeft || JogRight)
                {
                    // Horizontal follows input.x (-1 left, 1 right) while strafing and is reset to
                    // 0 otherwise.
                    animator.SetFloat("Horizontal", input.x);
                }
                else if (!JogLeft || !JogRight)
                {
                    animator.SetFloat("Horizontal", 0);
                }
            }

            if (!inCombatMode)
            {
                if (inputDir != Vector2.zero)
                {
                    // World-space heading that ignores the camera: (0,1) gives 0°, (1,0) gives 90°
                    // and (0,-1) gives 180°.
                    float targetRotation = Mathf.Atan2(inputDir.x, inputDir.y) * Mathf.Rad2Deg;
                    transform.eulerAngles = Vector3.up * Mathf.SmoothDampAngle(transform.eulerAngles.y, targetRotation, ref turnSmoothVelocity, turnSmoothTime);
                }

                // Shift selects the run speed. Multiplying by the input length makes the target 0
                // when no key is held, so SmoothDamp eases to a stop over about speedSmoothTime.
                float targetSpeed = ((Input.GetKey(KeyCode.LeftShift)) ? runSpeed : walkSpeed) * inputDir.magnitude;
                currentSpeed = Mathf.SmoothDamp(currentSpeed, targetSpeed, ref speedSmoothVelocity, speedSmoothTime);
                transform.Translate(transform.forward * currentSpeed * Time.deltaTime, Space.World);
            }

            // Because of the if/else-if, one E release flips the mode exactly once.
            if (Input.GetKeyUp(KeyCode.E) && !inCombatMode)
            {
                inCombatMode = true;
                animator.SetBool("isInCombat", true);
            }
            else if (Input.GetKeyUp(KeyCode.E) && inCombatMode)
            {
                inCombatMode = false;
                animator.SetBool("isInCombat", false);
            }

            if (Input.GetMouseButtonDown(1) && inCombatMode)
            {
                animator.SetBool("ShieldUp", true);
            }

        }
    }

}

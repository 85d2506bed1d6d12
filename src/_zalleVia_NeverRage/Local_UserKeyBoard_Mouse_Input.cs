/*
 * Samples local keyboard and mouse input each frame into public fields that movement code reads;
 * User_CharacterController_Free_Movement takes its direction and shift state from them. When the
 * object belongs to a device user that may move and its position differs from cachePosition, it
 * also copies the position and Euler rotation into the movement packet of device_User_PacketList.
 */
using MelvoLor.Utility;
using UnityEngine;

namespace _zalleVia_NeverRage
{ 
    public class Local_UserKeyBoard_Mouse_Input : MonoBehaviour
    {
        [ReadOnly_Utility] public GlobalUser thisGlobalUser;
        [ReadOnly_Utility] public float Vertical;
        [ReadOnly_Utility] public float Horizontal;
        [ReadOnly_Utility] public Vector2 MouseInput;
        [ReadOnly_Utility] public Vector2 Mouse_Input_Sensitivity;
        [ReadOnly_Utility] public Vector2 Keyboard_HorizontalVertical_Input;
        [ReadOnly_Utility] public Device_User_PacketList device_User_PacketList = new Device_User_PacketList();
        public Vector3 cachePosition;
        [ReadOnly_Utility] public bool LeftShift_Press;

        bool isKeyBoard_Axis_InputPress;
        bool isMouse_Axis_InputPress;

        private void Awake()
        {
            // Set in Awake, so it replaces any sensitivity entered in the inspector.
            Mouse_Input_Sensitivity = new Vector2(1, 1);
        }

        private void Update()
        {
            // GetAxis is smoothed, so keyboard values ramp between -1 and 1 instead of jumping.
            // The mouse uses raw per-frame deltas.
            Keyboard_HorizontalVertical_Input = new Vector2(Input.GetAxis("Horizontal"), Input.GetAxis("Vertical"));
            MouseInput = new Vector2(Input.GetAxisRaw("Mouse X"), Input.GetAxisRaw("Mouse Y"));

            LeftShift_Press = Input.GetKey(KeyCode.LeftShift);

            // && stops at the first false condition, so the null checks run before _Entity and
            // is_Movement_Permitted are read.
            if (Device_Manager._Script != null && thisGlobalUser != null && thisGlobalUser._Entity.isDeviceUser && cachePosition != transform.position && thisGlobalUser.is_Movement_Permitted)
            {
                isKeyBoard_Axis_InputPress = true;
                device_User_PacketList.movement_Packet.position.x = transform.position.x;
                device_User_PacketList.movement_Packet.position.y = transform.position.y;
                device_User_PacketList.movement_Packet.position.z = transform.position.z;
                // Rotation is copied as Euler angles in degrees, each in the 0 to 360 range that
                // Unity reports.
                device_User_PacketList.movement_Packet.rotation.x = transform.eulerAngles.x;
                device_User_PacketList.movement_Packet.rotation.y = transform.eulerAngles.y;
                device_User_PacketList.movement_Packet.rotation.z = transform.eulerAngles.z;
            }
        }
    }
}

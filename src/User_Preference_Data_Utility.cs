/*
 * Wraps the user's mouse settings. The defaults give X damping 1 and Y damping 0, and a
 * sensitivity of 1 on both axes.
 */
using MelvoLor.Utility;
using UnityEngine;

[System.Serializable]
public class User_Preference_Data_Utility
{
    public USER_MOUSE_INPUT_PREFERENCES _Mouse_Input_Preferences;
}

[System.Serializable]
public class USER_MOUSE_INPUT_PREFERENCES
{
    [ReadOnly_Utility]
    public Vector2 MOUSE_X_Y_DAMPING = new Vector2(1f, 0f);

    [ReadOnly_Utility]
    public Vector2 MOUSER_X_Y_SENSITIVITY = new Vector2(1f, 1f);
}

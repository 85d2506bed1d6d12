/*
 * Holds per-character movement tuning values: walk and run speeds, smoothing times for turning and
 * speed, an acceleration time and a negative gravity default.
 */
using MelvoLor.Utility;
using UnityEngine;

[System.Serializable]
public class BODY_MOVEMENT_STATS
{
    [Space(10f)]
    [ReadOnly_Utility]
    public float turn_SmoothTime = 0.2f;

    [Space(10f)]
    [ReadOnly_Utility]
    public float speed_SmoothTime = 0.1f;

    [Space(10f)]
    public float walk_Speed = 1.5f;

    [Space(10f)]
    public float run_Speed = 4f;

    [Space(10f)]
    [ReadOnly_Utility]
    public float acceleration_Time = 0.1f;

    [Space(10f)]
    [ReadOnly_Utility]
    public float gravity = -12f;
}

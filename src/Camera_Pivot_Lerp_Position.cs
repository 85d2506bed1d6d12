using MelvoLor.Utility;
using UnityEngine;

/// <summary>
/// Moves the camera pivot toward a target each time _Update_Lerper is called.
/// </summary>
[DisallowMultipleComponent]
public class Camera_Pivot_Lerp_Position : MonoBehaviour
{
    public Vector3 startPosition;

    /// <summary>
    /// Meant to be called once per frame by the owner, since nothing here calls it repeatedly.
    /// </summary>
    public void _Update_Lerper(Vector3 endPosition, float lerpTime)
    {
        startPosition = transform.position;

        this.transform.position = Lerp(startPosition, endPosition, 1.0f, lerpTime);
    }

    public Vector3 Lerp(Vector3 startPosition, Vector3 endPosition, float endPositionAfterLerp_startpoisitionis0_endpositionis1, float lerpTime)
    {
        // Each call starts a move from where the pivot is, so the ratio is the time since the last
        // call: each frame the pivot closes deltaTime / lerpTime of the gap. Vector3.Lerp clamps t
        // to between 0 and 1, so a frame as long as lerpTime returns endPosition.
        float timeElapsed = Time.deltaTime / lerpTime;

        return Vector3.Lerp(startPosition, endPosition, timeElapsed);
    }
}

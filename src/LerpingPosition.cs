using UnityEngine;

/// <summary>
/// Moves this transform toward a target each time _Update_Lerper is called.
/// </summary>
public class LerpingPosition : MonoBehaviour
{
    public Vector3 startPosition;


    /// <summary>
    /// Meant to be called once per frame by the owner, since nothing here calls it repeatedly.
    /// </summary>
    public void _Update_Lerper(Vector3 endPosition, float lerpTime)
    {
        // The position is read from the transform on each call, so the start follows the object.
        startPosition = transform.position;

        this.transform.position = Lerp(startPosition, endPosition, 1.0f, lerpTime);
    }

    public Vector3 Lerp(Vector3 startPosition, Vector3 endPosition, float endPositionAfterLerp_startpoisitionis0_endpositionis1, float lerpTime)
    {
        // Each call starts a move from where the object is, so the ratio is the time since the last
        // call.
        float timeElapsed = Time.deltaTime / lerpTime;

        return Vector3.Lerp(startPosition, endPosition, timeElapsed);
    }
}

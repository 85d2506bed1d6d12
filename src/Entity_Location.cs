/// <summary>
/// Stores a zone number with a position and rotation. Vector3Template is a class, so copying this
/// struct shares those two objects rather than duplicating them.
/// </summary>
[System.Serializable]
public struct ENTITY_LOCATION
{
    public float Zone_Number;
    public Vector3Template position;
    public Vector3Template rotation;

    public ENTITY_LOCATION(float zone_numberValue, Vector3Template position_vectorValue, Vector3Template rotation_vectorValue)
    {
        Zone_Number = zone_numberValue;
        position = position_vectorValue;
        rotation = rotation_vectorValue;
    }
}

/*
 * Declares serializable data holders for device input. Device_User_PacketList groups a movement
 * packet, 2D and 3D float vectors and a position magnitude, and Axis_Input can turn itself into
 * bytes.
 */
using System.Text;
using UnityEngine;

[System.Serializable]
public class Device_User_PacketList
{
    public Axis_Input movement_Packet;
    public Vector2Template Vector2_Data;
    public Vector3Template Vector3_Data;

    public Position_Magnitude Position_Magnitude_Data;
}

[System.Serializable]
public class Axis_Input
{
    public Vector3 rotation;
    public Vector3 position;

    public byte[] GetBites()
    {
        // JsonUtility writes the public rotation and position fields as JSON, which is then
        // encoded as UTF-8 bytes.
        return Encoding.UTF8.GetBytes(JsonUtility.ToJson(this));
    }

    void Send()
    {


    }
}

[System.Serializable]
public class Vector2Template
{
    public float x;
    public float y;
}

[System.Serializable]
public class Vector3Template
{
    public float x;
    public float y;
    public float z;
}

[System.Serializable]
public class Position_Magnitude
{

    public float position_magnitude;
}

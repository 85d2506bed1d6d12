/*
 * Serializable record of a hair item's name, ID, color and acquisition time, all stored as
 * strings.
 */
using MelvoLor.Utility;


[System.Serializable]
public class Hair_Item_Constructor_Class
{
    public string NAME;

    public string ID;

    public string COLOR;

    public string TIME_ACQUIRED;
}

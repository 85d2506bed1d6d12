/*
 * Serializable record of a consumable item's identity: string name, ID and acquisition time, plus
 * float age and faded amount. Rune_Template_Class embeds it.
 */
using MelvoLor.Utility;
using UnityEngine;
using static UnityEngine.Networking.UnityWebRequest;

[System.Serializable]
public class Consumbale_Item_Identity_Template_Class
{
    [ReadOnly_Utility]
    public string NAME;

    [ReadOnly_Utility]
    public string ID;

    [ReadOnly_Utility]
    public string TIME_ACQUIRED;

    [ReadOnly_Utility]
    public float AGE;

    [ReadOnly_Utility]
    public float AMOUNT_FADED;
}

using MelvoLor.Utility;
using UnityEngine;
using static UnityEngine.Networking.UnityWebRequest;

/// <summary>
/// Weapon record. The list names the weapon kinds, and only the damage-type stats are stored so
/// far.
/// </summary>
[System.Serializable]
public class Weapon_Equipment_Template_Class
{
    /*
    weapon types:
                    1. one handed sword
                    2. two handed sword
                    3. one handed axe
                    4. two handed axe
                    5. double handed dual wielding weapon
    */

    //stats:

    public Damage_Type_Stats_Template_Class Damage_Type_Stats;
}

using MelvoLor.Utility;
using UnityEngine;
using static UnityEngine.Networking.UnityWebRequest;

/// <summary>
/// Armour piece record. MAIN_WIELDING_CLASS is a free string, and the list below gives the slot
/// groups it may name.
/// </summary>
[System.Serializable]
public class Armor_Equipment_Template_Class
{
    /*
    wielding class:
                    1. Head =                                           Head, Hair, Facial
                    2. Torso =                                          Torso, Hair, Cape, Shield
                    3. Arm/Wrist = 	                                    Arm Sleeve, Left Arm, Right Arm, Hair, Left Wrist, Right Wrist
                    4. Hand =                                           Hand, Hair, Left Hand, Ring, Right Hand, Ring, Both Ring
                    5. Legs (Upper) =                                   Upper Leg, Leg Sleeve, Left Upper Leg, Right Upper Leg, Hair, Cape
                    6. Legs (Bottom) =                                  Leg Sleeve, Shin, Hair, Foot, Left Foot, Skate
                                                                            Left Leg, Left Foot, Left Skate, Right Leg, Right Foot, Right Skate, Both Legs, Both Feet, Both Skates
    */
    public string NAME;
    public string ID;
    public string MAIN_WIELDING_CLASS;

    //stats:
    public float SIZE;
    /// <summary>
    /// Created with the record, so STATS is not null on a new instance.
    /// </summary>
    public HEAD_EQUIPMENT_STATS STATS = new HEAD_EQUIPMENT_STATS();
    public float WEIGHT;                      // weight

    public string COLOR;

    public string TIME_ACQUIRED;

    public float AGE;

}

/// <summary>
/// Defensive ratings for a piece of armour, plus a resistance increase and an optional enchantment.
/// </summary>
[System.Serializable]
public class HEAD_EQUIPMENT_STATS
{
    public float DEFENCE;                 // Defence Rating
    public float DEFLECTION;              // Deflection Rating
    public float REFLECTION;              // Relfection Rating
    public float METEGATION;              // Magic Resist rating
    public float DURABILITY;              // Durability Rating

    public Damage_Resistance_Stats_Template_Class Resistance_Increase;

    public Enchantment_Template_Class Enchantment;


}

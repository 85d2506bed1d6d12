/*
 * Groups two sets of float modifiers, one for armor and one for weapons, into AFFECTS.
 * Rune_Template_Class holds AFFECTS alongside an item identity.
 */
using UnityEngine;

[System.Serializable]
public class AFFECTS
{
    /// <summary>
    /// Each set is a separate serializable class, so the inspector shows the armor values and the
    /// weapon values as two nested groups.
    /// </summary>
    public AFFECTS_ON_ARMOR Affects_On_Armor;
    public AFFECTS_ON_WEAPON Affects_On_Weapon;
}

[System.Serializable]
public class AFFECTS_ON_ARMOR
{
    // Armor Affects
    public float DEFENCE_INCREASE;
    public float DEFLECTION_INCREASE;
    public float METEGATION_INCREASE;
    public float REFLECT_INCREASE;
    public float DURABILITY_INCREASE;
    public float RESISTANCE_INCREASE;
    public float REGENERATION_SPEED_INCREASE;
    public float ENCHANTMENT_BUFFS_EFFECT_INCREASE;
}

[System.Serializable]
public class AFFECTS_ON_WEAPON
{
    // Weapon Affects
    public float PIERCING_CHANCE_INCREASE;
    public float POISON_EFFECT_INCREASE;
    public float WOUND_EFFECT_INCREASE;
    public float SLASHING_DAMAGE_INCREASE;
    public float VOODO_EFFECT_INCREASE;
    public float PSYCHIC_EFFECT_INCREASE;
}

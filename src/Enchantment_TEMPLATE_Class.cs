using MelvoLor.Utility;
using UnityEngine;

/// <summary>
/// Enchantment record that armour stats hold through HEAD_EQUIPMENT_STATS.Enchantment.
/// </summary>
[System.Serializable]
public class Enchantment_Template_Class
{
    [ReadOnly_Utility]
    public string NAME;

    [ReadOnly_Utility]
    public string ID;

    [ReadOnly_Utility]
    public float RANK;

    [ReadOnly_Utility]
    public string TIME_ACQUIRED;

    /// <summary>
    /// A string here, while the consumable identity keeps AMOUNT_FADED as a float.
    /// </summary>
    [ReadOnly_Utility]
    public string AMOUNT_FADED;

    [ReadOnly_Utility]
    public ENCHANTMENT_BUFFS BUFFS;

}

/// <summary>
/// Flat speed buffs, plus a nested group of recovery buffs for each crowd-control effect.
/// </summary>
[System.Serializable]
public class ENCHANTMENT_BUFFS
{
    [ReadOnly_Utility]
    public float ATTACK_SPEED_BUFF;

    [ReadOnly_Utility]
    public float MOVEMENT_SPEED_BUFF;

    [ReadOnly_Utility]
    public float REGENERATION_SPEED_BUFF;

    [ReadOnly_Utility]
    public ENCHANTMENT_HEAD_RECOVERY_BUFFS HEAD_RECOVERY_BUFFS;

}

/// <summary>
/// One recovery-speed buff per control effect. Each comment gives the effect name, with its
/// alternate name in brackets.
/// </summary>
public class ENCHANTMENT_HEAD_RECOVERY_BUFFS
{
    //  CHARM (Compulsion)
    public float CHARM_RECOVERY_SPEED_BUFF;

    // CRIPPLE (Bind)
    public float CRIPPLE_RECOVERY_SPEED_BUFF;

    // FALLING (KnockBack)
    public float FALL_RECOVERY_SPEED_BUFF;

    // FEAR (Clouded)
    public float FEAR_RECOVERY_SPEED_BUFF;

    // GRAB (Pull)
    public float GRAB_RECOVERY_SPEED;

    // INTERRUPT (Interrupt)
    public float INTERRUPT_RECOVERY_SPEED_BUFF;

    // PARTIFY (Wind Buffeting)
    public float PATRIFY_RECOVERY_SPEED_BUFF;

    // POLYMORPH (Sleep)
    public float POLYMORPH_RECOVERY_SPEED_BUFF;

    // ROOT (Brace)
    public float ROOT_RECOVERY_SPEED_BUFF;

    // SILENCE (Dazed)
    public float SILENCE_RECOVERY_SPEED_BUFF;

    // SLOW (Slow)
    public float SLOW_RECOVERY_SPEED_BUFF;

    // STUN - (Spell Stun - Infused Stun - Weapon Stun)
    public float STUN_RECORVERY_SPEED_BUFF;

    // STASIS (Chilled)
    public float STASIS_RECOVERY_SPEED_BUFF;

    // TAUNT (Blinded)
    public float TAUNT_RECOVERY_SPEED_BUFF;
}

/*
 * Plain data records nest into one character description: LivingEntity_DataBaseTemplate holds an
 * ID, a name and a CHARACTER_CONSTRUCTOR, which groups world location, identity, ability scores
 * and a BODY_CONSTRUCTOR made of per-body-part structs. Nearly all of these are structs, so
 * assigning or passing one copies its fields, and a change made through a copy never reaches the
 * record it came from. Edits stick only when written along a field path rooted in the class
 * instance, such as IdentityData.Character.Body.MOVEMENT_STATS, which is where the movement
 * controller reads its speeds and timings. Several body-part structs declare no fields.
 */
using System;
using System.Collections.Generic;
using MelvoLor.Utility;

[Serializable]
public struct Ability_Score_Template_Class
{
    /// <summary>
    /// Scores are floats here, while Ai_DataBase stores its comparable stats as ints.
    /// </summary>
    [ReadOnly_Utility] public float CONSTITUTION;
    [ReadOnly_Utility] public float STRENGTH;
    [ReadOnly_Utility] public float DEXTERITY;
    [ReadOnly_Utility] public float INTELLIGENCE;
    [ReadOnly_Utility] public float WISDOM;
    [ReadOnly_Utility] public float CHARISMA;
}

/// <summary>
/// Flat stat sheet for an AI entity; AiNodeDetector reads its Patrol flag each frame. Unlike most
/// structs here it is not marked [Serializable].
/// </summary>
public struct Ai_DataBase
{
    /// <summary>
    /// Patrol, Attack and Die are independent flags; nothing in this struct keeps them mutually
    /// exclusive.
    /// </summary>
    public bool Patrol;
    public bool Attack;
    public bool Die;
    public string TargetID;
    public string name;
    public string id;
    public string type;
    public string category;
    public string alignment;
    public string hitpointsattribute;
    public float tier;
    public float HitPoints;
    public float maximumhitpoint;
    public float armorClass;
    /// <summary>
    /// Each numeric stat has a companion ...String field, and the struct does nothing to keep the
    /// two of a pair consistent.
    /// </summary>
    public int strength;
    public string strengthString;
    public int dexterity;
    public string dexterityString;
    public int constitution;
    public string constitutionString;
    public int wisdom;
    public string wisdomString;
    public int charisma;
    public string charismaString;
    public int perception;
    public string perceptionString;
    public int stealth;
    public string stealthString;
    public int darkvision;
    public string darkvisionString;
    public int passiveperception;
    public string passiveperceptionString;
    public string language;
    public int challengexp;
    public string challengexpString;
    public bool Ai_Enter_PlayerView;
}

[Serializable]
public struct Arms_Body_Part_Template_Class
{
}

/// <summary>
/// Held by value inside CHARACTER_CONSTRUCTOR. User_CharacterController_Free_Movement takes its
/// walk and run speeds, turn and acceleration times and gravity from MOVEMENT_STATS.
/// </summary>
[Serializable]
public struct BODY_CONSTRUCTOR
{
    public string NAME;
    public string SIZE;
    public string ID;
    public string COLOR;
    public Endurance_Status_Template_Class Endurance;
    public BODY_MOVEMENT_STATS MOVEMENT_STATS;
    public Head_Body_Part_Template_Class Head;
    public Face_Body_Part_Template_Class Face;
    public Neck_Body_Part_Template_Class Neck;
    public Shoulder Shoulders;
    public Arms_Body_Part_Template_Class Arms;
    public Hands_Body_Part_Template_Class Hands;
    public Chest_Body_Part_Template_Class Chest;
    public Wist_Body_Part_Template_Class Wist;
    public Legs_Body_Part_Template_Class Legs;
    public Feet_Body_Part_Template_Class Feet;
}

public enum ButtonTypes
{
    /// <summary>
    /// NotDefined is 0, so a ButtonTypes field that is never assigned reads as NotDefined.
    /// </summary>
    NotDefined = 0,
    Previous = 1,
    Next = 2,
}

/// <summary>
/// The whole character record. It is a struct held in a class field, so copying it into a local
/// variable and editing that variable leaves the stored record unchanged.
/// </summary>
[Serializable]
public struct CHARACTER_CONSTRUCTOR
{
    [ReadOnly_Utility] public Game_World_Location_Constructor_Class GameWorld_Location;
    [ReadOnly_Utility] public Character_Identity_Template_Class Identity;
    [ReadOnly_Utility] public Ability_Score_Template_Class AbilityScore;
    [ReadOnly_Utility] public BODY_CONSTRUCTOR Body;
}

[Serializable]
public struct Character_Identity_Template_Class
{
    public string NAME;
    public string TITLE;
    public float RANK;
    public float LEVEL;
    public string CLASS;
    public string RACE;
}

[Serializable]
public struct Chest_Body_Part_Template_Class
{
}

public struct Cosmetic_Equipment_Constructor_Class
{
    public string NAME;
    public string ID;
    public string TYPE;
    public string COLOR;
    public string TIME_ACQUIRED;
    public string AGE;
}

[Serializable]
public struct Damage_Resistance_Stats_Template_Class
{
}

[Serializable]
public struct Damage_Type_Stats_Template_Class
{
}

public struct Durable_Item_Identity_Template_Class
{
    public string NAME;
    public string ID;
    public string SIZE;
    public string COLOR;
    public Vector3Template position;
    public Vector3Template rotation;
}

[Serializable]
public struct EYE_BODY_PART
{
    public string NAME;
    public string ID;
    public string TYPE;
    public float AIM_ACCURACY;
}

[Serializable]
public struct Endurance_Status_Template_Class
{
    [ReadOnly_Utility] public float OXYGEN;
    [ReadOnly_Utility] public float ENCUMBRANCE;
}

[Serializable]
public struct Face_Body_Part_Template_Class
{
    public Cosmetic_Equipment_Constructor_Class Cosmetic_Equipment;
    public Armor_Equipment_Template_Class Equipment;
    public EYE_BODY_PART Right_Eye;
    public EYE_BODY_PART Left_Eye;
    public NOSE Noses;
    public MOUTH Mouth;
}

[Serializable]
public struct Feet_Body_Part_Template_Class
{
    public Foot Right_Foot;
    public Foot Left_Foot;
}

[Serializable]
public struct Foot
{
}

[Serializable]
public struct Game_World_Location_Constructor_Class
{
    public ENTITY_LOCATION BODY_LOCATION;
    public ENTITY_LOCATION SOUL_LOCATION;
}

[Serializable]
public struct Hands_Body_Part_Template_Class
{
}

[Serializable]
public struct HEAD_RECOVERY_STATS
{
    public float CHARM_RECOVERY_SPEED;
    public float CRIPPLE_RECOVERY_SPEED;
    public float FALL_RECOVERY_SPEED;
    public float FEAR_RECOVERY_SPEED;
    public float GRAB_RECOVERY_SPEED;
    public float INTERRUPT_RECOVERY_SPEED;
    public float PATRIFY_RECOVERY_SPEED;
    public float POLYMORPH_RECOVERY_SPEED;
    public float ROOT_RECOVERY_SPEED;
    public float SILENCE_RECOVERY_SPEED;
    public float SLOW_RECOVERY_SPEED;
    public float STUN_RECORVERY_SPEED;
    public float STASIS_RECOVERY_SPEED;
    public float TAUNT_RECOVERY_SPEED;
}

[Serializable]
public struct Head_Body_Part_Template_Class
{
    public string NAME;
    public string ID;
    public string SIZE;
    public string COLOR;
    public HEAD_RECOVERY_STATS Recovery;
    public Head_Hair_Body_Part_Template_Class Head_Hair;
    public Cosmetic_Equipment_Constructor_Class Cosmetic_Equipment;
    public Armor_Equipment_Template_Class Armor_Equipment;
}

public struct Head_Hair_Body_Part_Template_Class
{
    public string NAME;
    public string ID;
    public string SIZE;
    public string COLOR;
    public string TIME_ACQUIRED;
    public string AGE;
}

[Serializable]
public struct INVENTORY
{
    /// <summary>
    /// Dictionary is a reference type, so copies of an INVENTORY share one dictionary, and a
    /// default INVENTORY holds null here until a dictionary is assigned.
    /// </summary>
    public Dictionary<string, string> ITEMSID;
}

[Serializable]
public struct Legs_Body_Part_Template_Class
{
}

/// <summary>
/// A living entity's identity: its ID, its name and its character record.
/// </summary>
[Serializable]
public class LivingEntity_DataBaseTemplate
{
    public string ID;
    public string NAME;
    /// <summary>
    /// Character is a struct field of a class, so chained field assignments through it, as in
    /// Character.Body.MOVEMENT_STATS, write directly into this instance.
    /// </summary>
    public CHARACTER_CONSTRUCTOR Character;
}

[Serializable]
public struct MOUTH
{
    public Damage_Type_Stats_Template_Class Damage_Type_Stats;
}

[Serializable]
public struct Neck_Body_Part_Template_Class
{
}

[Serializable]
public struct NOSE
{
    public Cosmetic_Equipment_Constructor_Class Cosmetic_Equipment;
}

[Serializable]
public struct Shoulder
{
    /// <summary>
    /// The only field is private, so code outside Shoulder can neither read nor set it.
    /// </summary>
    private Armor_Equipment_Template_Class Armor_Equipment;
}

[Serializable]
public struct Wist_Body_Part_Template_Class
{
}

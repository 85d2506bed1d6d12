/*
 * Asset describing one playable class for display: a class symbol and name, eighteen ability
 * slots, a basic feat tree of twelve slots, and three advanced paths of ten slots each. Every slot
 * is a Sprite paired with a description string that shares its slot number, and each tree or path
 * has its own name string. Values are filled in through the inspector on the saved asset. The
 * class has no methods, so any ordering or lookup by slot number is left to the code that reads
 * it.
 */
using MelvoLor.Utility;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Adds a Template/ClassTemplate entry to the asset creation menu and names new assets Class by
/// default.
/// </summary>
[CreateAssetMenu(menuName = "Template/ClassTemplate", fileName = "Class")]
public class GameClassTemplate : ScriptableObject
{
    public Sprite ClassSymbol;
    /// <summary>
    /// Starts as an empty string, so a newly created asset shows no name until one is entered.
    /// </summary>
    public string ClassName = "";

    /// <summary>
    /// Ability slots run from 1 to 18 as separate fields rather than an array, so code reaching
    /// slot n must name that field directly. Adding a slot means adding both a Sprite and a
    /// description field with the same number.
    /// </summary>
    public Sprite abilityPower_slot_1_Sprite;
    public string abilityPower_slot_1_power_Description;

    public Sprite abilityPower_slot_2_Sprite;
    public string abilityPower_slot_2_power_Description;

    public Sprite abilityPower_slot_3_Sprite;
    public string abilityPower_slot_3_power_Description;

    public Sprite abilityPower_slot_4_Sprite;
    public string abilityPower_slot_4_power_Description;

    public Sprite abilityPower_slot_5_Sprite;
    public string abilityPower_slot_5_power_Description;

    public Sprite abilityPower_slot_6_Sprite;
    public string abilityPower_slot_6_power_Description;

    public Sprite abilityPower_slot_7_Sprite;
    public string abilityPower_slot_7_power_Description;

    public Sprite abilityPower_slot_8_Sprite;
    public string abilityPower_slot_8_power_Description;

    public Sprite abilityPower_slot_9_Sprite;
    public string abilityPower_slot_9_power_Description;

    /// <summary>
    /// A slot whose Sprite is never assigned holds null, so code showing an icon must check for
    /// null before using it.
    /// </summary>
    public Sprite abilityPower_slot_10_Sprite;
    public string abilityPower_slot_10_power_Description;

    public Sprite abilityPower_slot_11_Sprite;
    public string abilityPower_slot_11_power_Description;

    public Sprite abilityPower_slot_12_Sprite;
    public string abilityPower_slot_12_power_Description;

    public Sprite abilityPower_slot_13_Sprite;
    public string abilityPower_slot_13_power_Description;

    public Sprite abilityPower_slot_14_Sprite;
    public string abilityPower_slot_14_power_Description;

    public Sprite abilityPower_slot_15_Sprite;
    public string abilityPower_slot_15_power_Description;

    public Sprite abilityPower_slot_16_Sprite;
    public string abilityPower_slot_16_power_Description;

    public Sprite abilityPower_slot_17_Sprite;
    public string abilityPower_slot_17_power_Description;

    public Sprite abilityPower_slot_18_Sprite;
    /// <summary>
    /// Slot 18 ends the ability slots; the feat fields that follow are a separate set, numbered
    /// again from 1.
    /// </summary>
    public string abilityPower_slot_18_power_Description;


    /// <summary>
    /// Name shown for the basic feat tree whose twelve slots follow.
    /// </summary>
    public string BasicFeatTree_Name;

    /// <summary>
    /// Serialized values are stored under the field name, so renaming a field like this one,
    /// including its spelling, drops the value already saved in existing assets unless
    /// FormerlySerializedAs maps the old name.
    /// </summary>
    public Sprite basicFeat_slot1_spirte;
    public string basicFeat_slot1_Description;

    public Sprite basicFeat_slot2_spirte;
    public string basicFeat_slot2_Description;

    public Sprite basicFeat_slot3_spirte;
    public string basicFeat_slot3_Description;

    public Sprite basicFeat_slot4_spirte;
    public string basicFeat_slot4_Description;

    public Sprite basicFeat_slot5_spirte;
    public string basicFeat_slot5_Description;

    public Sprite basicFeat_slot6_spirte;
    public string basicFeat_slot6_Description;

    public Sprite basicFeat_slot7_spirte;
    public string basicFeat_slot7_Description;

    public Sprite basicFeat_slot8_spirte;
    public string basicFeat_slot8_Description;

    public Sprite basicFeat_slot9_spirte;
    public string basicFeat_slot9_Description;

    public Sprite basicFeat_slot10_spirte;
    public string basicFeat_slot10_Description;

    public Sprite basicFeat_slot11_spirte;
    public string basicFeat_slot11_Description;

    public Sprite basicFeat_slot12_spirte;
    public string basicFeat_slot12_Description;

    /// <summary>
    /// Each advanced path has a name followed by ten slots numbered 1 to 10; the path number in the
    /// field prefix keeps the three paths apart.
    /// </summary>
    public string Path1_Name;

    public Sprite path1_advanceFeat_slot1_spirte;
    public string path1_advanceFeat_slot1_Description;

    public Sprite path1_advanceFeat_slot2_spirte;
    public string path1_advanceFeat_slot2_Description;

    public Sprite path1_advanceFeat_slot3_spirte;
    public string path1_advanceFeat_slot3_Description;

    public Sprite path1_advanceFeat_slot4_spirte;
    public string path1_advanceFeat_slot4_Description;

    public Sprite path1_advanceFeat_slot5_spirte;
    public string path1_advanceFeat_slot5_Description;

    public Sprite path1_advanceFeat_slot6_spirte;
    public string path1_advanceFeat_slot6_Description;

    public Sprite path1_advanceFeat_slot7_spirte;
    public string path1_advanceFeat_slot7_Description;

    public Sprite path1_advanceFeat_slot8_spirte;
    public string path1_advanceFeat_slot8_Description;

    public Sprite path1_advanceFeat_slot9_spirte;
    public string path1_advanceFeat_slot9_Description;

    public Sprite path1_advanceFeat_slot10_spirte;
    public string path1_advanceFeat_slot10_Description;

    /// <summary>
    /// Same layout as the first path: a name and ten sprite and description pairs.
    /// </summary>
    public string Path2_Name;

    public Sprite path2_advanceFeat_slot1_spirte;
    public string path2_advanceFeat_slot1_Description;

    public Sprite path2_advanceFeat_slot2_spirte;
    public string path2_advanceFeat_slot2_Description;

    public Sprite path2_advanceFeat_slot3_spirte;
    public string path2_advanceFeat_slot3_Description;

    public Sprite path2_advanceFeat_slot4_spirte;
    public string path2_advanceFeat_slot4_Description;

    public Sprite path2_advanceFeat_slot5_spirte;
    public string path2_advanceFeat_slot5_Description;

    public Sprite path2_advanceFeat_slot6_spirte;
    public string path2_advanceFeat_slot6_Description;

    public Sprite path2_advanceFeat_slot7_spirte;
    public string path2_advanceFeat_slot7_Description;

    public Sprite path2_advanceFeat_slot8_spirte;
    public string path2_advanceFeat_slot8_Description;

    public Sprite path2_advanceFeat_slot9_spirte;
    public string path2_advanceFeat_slot9_Description;

    public Sprite path2_advanceFeat_slot10_spirte;
    public string path2_advanceFeat_slot10_Description;

    /// <summary>
    /// Third and last path, laid out like the other two, which brings the asset to sixty slots in
    /// all.
    /// </summary>
    public string Path3_Name;

    public Sprite path3_advanceFeat_slot1_spirte;
    public string path3_advanceFeat_slot1_Description;

    public Sprite path3_advanceFeat_slot2_spirte;
    public string path3_advanceFeat_slot2_Description;

    public Sprite path3_advanceFeat_slot3_spirte;
    public string path3_advanceFeat_slot3_Description;

    public Sprite path3_advanceFeat_slot4_spirte;
    public string path3_advanceFeat_slot4_Description;

    public Sprite path3_advanceFeat_slot5_spirte;
    public string path3_advanceFeat_slot5_Description;

    public Sprite path3_advanceFeat_slot6_spirte;
    public string path3_advanceFeat_slot6_Description;

    public Sprite path3_advanceFeat_slot7_spirte;
    public string path3_advanceFeat_slot7_Description;

    public Sprite path3_advanceFeat_slot8_spirte;
    public string path3_advanceFeat_slot8_Description;

    public Sprite path3_advanceFeat_slot9_spirte;
    public string path3_advanceFeat_slot9_Description;

    public Sprite path3_advanceFeat_slot10_spirte;
    public string path3_advanceFeat_slot10_Description;

}

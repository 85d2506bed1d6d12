/*
 * Asset storing progress in zone one: a soul counter, the name of an NPC in view, and boolean
 * flags marking when each tutorial, conversation and quest step was triggered, started or
 * completed. Every object that references this asset reads the same instance, so a flag set
 * through one reference shows through all the others.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "ZoneDataBase/Zone1DataBase", fileName = "Zone1DataBase")]
public class Zone1DataBase_Template : ScriptableObject
{
    // COUNT # OF SPECIAL ENEMIES KILLED/DEFEATED
    public int AstrialHoundSoul_Count;

    /// <summary>
    /// Holds one name at a time, so a newly assigned name replaces the previous one.
    /// </summary>
    public string NPC_IN_PlayerView_Name;

    /// <summary>
    /// Most steps come as Started and Complete pairs, which lets code tell a step in progress from
    /// a finished one. Angel_Deva_Chat and JumpingTutorial also have a Triggered flag ahead of
    /// Started.
    /// </summary>
    public bool Intro_Movement_Tutorial_Started;
    public bool Intro_Movement_Tutorial_Complete;

    public bool Intro_MouseMovement_Tutorial_Started;
    public bool Intro_MouseMovement_Tutorial_Complete;

    public bool Show_Controlls_Menu_Complete;

    public bool Show_GameObjectInteraction_Complete;

    public bool Angel_Deva_Chat_Triggered;

    public bool Angel_Deva_Chat_Started;
    public bool Angel_Deva_Chat_Complete;

    public bool JumpingTutorial_Triggered;
    public bool JumpingTutorial_Started;
    public bool JumpingTutorial_Complete;

    public bool Zone1_GateKey_Collection_Complete;

    public bool OpenGates_Complete;

    public bool Enter_Dungeon_Complete;

    public bool Alter_Greeting_Started;
    public bool Alter_IntroduceSelf_Complete;
    public bool Alter_GiveFetchQuest_Complete;

    public bool Ember_FetchQuest_Started;
    public bool Ember_Collection_Complete;
    public bool Ember_Return_Complete;

    public bool Player_Damage_Tutorial_Started;
    public bool Player_Damage_Tutorial_Complete;

    public bool Inventory_Tutorial_Started;
    public bool Opened_Inventory_Complete;
    public bool Draging_Item_TutorialMenu_Complete;
    public bool Close_Invenotry_Complete;
    public bool Inventory_Tutorial_Complete;

    public bool Alter_Open_Crafting_Menu;
    public bool Crafting_Tutorial_Started;
    public bool Player_Character_Sheet_Menu_Tutorial_Complete;
    public bool Crafting_Tutorial_Closed;

    public bool AstrialHound_SoulCollection_Quest_Started;
    public bool AstrialHound_SoulCollection_Quest_Complete;
}

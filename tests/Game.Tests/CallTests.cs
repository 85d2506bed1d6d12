/*
 * Feeds one JSON document, shaped as a user message from the server, through each of the nine
 * unpack methods into a player entity, then spot-checks fields at every nesting level. It also
 * checks that an AI entity keeps its id and name both in its properties and in its record, the
 * exact UTF-8 JSON that an empty Axis_Input serializes to, and the window size the login client
 * asks for when it wakes.
 */
using System.Text;
using _zalleVia_NeverRage;
using SocketIO;
using UnityEngine;
using Xunit;

public class CallTests : GameTest
{
    [Fact]
    public void Unpacker_CopiesEachFieldIntoTheEntity()
    {
        // One location string serves as both soul and body location, so the zone check on
        // BODY_LOCATION and the rotation check on SOUL_LOCATION read the same values, 2 and 6.5.
        const string loc = "{\"ZONE_NUMBER\":2,\"POSITION\":{\"x\":1,\"y\":2,\"z\":3},\"ROTATION\":{\"x\":4,\"y\":5,\"z\":6.5}}";
        // Every recovery value is distinct, 1 to 14, so the expected 12 on STUN_RECORVERY_SPEED
        // proves that this key was copied and not one of its neighbours.
        const string rec = "\"CHARM_RECOVERY_SPEED\":1,\"CRIPPLE_RECOVERY_SPEED\":2,\"FALL_RECOVERY_SPEED\":3,\"FEAR_RECOVERY_SPEED\":4,\"GRAB_RECOVERY_SPEED\":5,\"INTERRUPT_RECOVERY_SPEED\":6,\"PATRIFY_RECOVERY_SPEED\":7,\"POLYMORPH_RECOVERY_SPEED\":8,\"ROOT_RECOVERY_SPEED\":9,\"SILENCE_RECOVERY_SPEED\":10,\"SLOW_RECOVERY_SPEED\":11,\"STUN_RECORVERY_SPEED\":12,\"STASIS_RECOVERY_SPEED\":13,\"TAUNT_RECOVERY_SPEED\":14";
        string json = "{\"GAMEWORLD_LOCATION\":{\"SOUL_LOCATION\":" + loc + ",\"BODY_LOCATION\":" + loc + "},"
            + "\"IDENTITY\":{\"NAME\":\"Ann\",\"TITLE\":\"Sir\",\"RANK\":3,\"LEVEL\":7,\"CLASS\":\"Mage\",\"RACE\":\"Elf\"},"
            + "\"ABILITY_SCORE\":{\"CONSTITUTION\":1,\"STRENGTH\":2,\"DEXTERITY\":3,\"WISDOM\":4,\"CHARISMA\":5},"
            + "\"BODY\":{\"NAME\":\"b\",\"SIZE\":\"L\",\"ID\":\"b1\",\"COLOR\":\"red\",\"ENDURANCE\":{\"OXYGEN\":80,\"ENCUMBRANCE\":9},"
            + "\"MOVEMENT_STATS\":{\"WALK_SPEED\":2.5,\"RUN_SPEED\":6},\"HEAD\":{\"NAME\":\"h\",\"ID\":\"h1\",\"SIZE\":\"M\",\"COLOR\":\"blue\","
            + "\"RECOVERY\":{" + rec + "},\"HAIR\":{\"NAME\":\"hair\",\"ID\":\"x1\",\"SIZE\":\"S\",\"COLOR\":\"black\",\"TIME_ACQUIRED\":\"t0\",\"AGE\":\"12\"}}}}";
        GameObject go = new GameObject("User");
        // Entity and User_Data_Unpacker are never added here, so the test relies on adding
        // GlobalUser to bring both onto the same object; without that, both lookups give null.
        Entity entity = go.AddComponent<GlobalUser>().GetComponent<Entity>();
        User_Data_Unpacker unpacker = go.GetComponent<User_Data_Unpacker>();
        // One event carries the whole document, and each unpack call below reads only its own
        // section of it.
        SocketIOEvent e = new SocketIOEvent("user", new JSONObject(json));
        unpacker.Unpack_User_Character_Location_Data(entity, e);
        unpacker.Unpack_User_Character_Identity_Data(entity, e);
        unpacker.Unpack_User_Character_Ability_Score_Data(entity, e);
        unpacker.Unpack_User_Character_Body_Identity_Data(entity, e);
        unpacker.Unpack_User_Character_Body_Endurance_Data(entity, e);
        unpacker.Unpack_User_Character_Body_Movement_Data(entity, e);
        unpacker.Unpack_User_Character_Head_Identity_Data(entity, e);
        unpacker.Unpack_User_Character_Head_Recovery_Data(entity, e);
        unpacker.Unpack_User_Character_Head_Hair_Data(entity, e);
        CHARACTER_CONSTRUCTOR c = entity.IdentityData.Character;
        // Numeric fields are compared as floats, so JSON 2 and 7 are expected as 2f and 7f, while
        // AGE stays the string "12".
        Assert.Equal(2f, c.GameWorld_Location.BODY_LOCATION.Zone_Number);
        Assert.Equal(6.5f, c.GameWorld_Location.SOUL_LOCATION.rotation.z);
        Assert.Equal("Ann", c.Identity.NAME);
        Assert.Equal(7f, c.Identity.LEVEL);
        Assert.Equal(5f, c.AbilityScore.CHARISMA);
        Assert.Equal("red", c.Body.COLOR);
        Assert.Equal(80f, c.Body.Endurance.OXYGEN);
        Assert.Equal(2.5f, c.Body.MOVEMENT_STATS.walk_Speed);
        Assert.Equal("blue", c.Body.Head.COLOR);
        Assert.Equal(12f, c.Body.Head.Recovery.STUN_RECORVERY_SPEED);
        Assert.Equal("12", c.Body.Head.Head_Hair.AGE);
    }

    [Fact]
    public void AiEntity_SetIdAndName_FieldAndRecord()
    {
        AiEntity ai = new GameObject("AI").AddComponent<AiEntity>();
        ai.setAi_ID("a7");
        ai.setAi_Name("Hound");
        // Each setter is checked twice, on the property and on the DataBase record, so a setter
        // that fills only one of them fails.
        Assert.Equal("a7", ai.Ai_ID);
        Assert.Equal("a7", ai.DataBase.id);
        Assert.Equal("Hound", ai.Ai_Name);
        Assert.Equal("Hound", ai.DataBase.name);
    }

    [Fact]
    public void AxisInput_GetBites_Utf8JsonOfRotationAndPosition()
    {
        Axis_Input input = new Axis_Input();
        // A fresh Axis_Input gives zero vectors, with rotation written before position and every
        // number written as 0.0.
        Assert.Equal("{\"rotation\":{\"x\":0.0,\"y\":0.0,\"z\":0.0},\"position\":{\"x\":0.0,\"y\":0.0,\"z\":0.0}}", Encoding.UTF8.GetString(input.GetBites()));
    }

    [Fact]
    public void LoginClient_Awake_AsksForA1080x820Window()
    {
        // The component's Awake runs inside AddComponent, because the new object is active, so the
        // Screen values can be checked straight after.
        new GameObject("Login").AddComponent<LoginClient>();
        Assert.Equal(1080, Screen.width);
        Assert.Equal(820, Screen.height);
        Assert.False(Screen.fullScreen);
    }
}

/*
 * Covers the world after a login: spawning of the own and remote users, which cameras stay on,
 * mouse-look on the camera pivot, cursor locking, unreliable sends and the hack_detected reply. A
 * second player comes from SecondClient, which writes raw JSON events over its own TCP connection
 * to the test server. The last tests feed a scripted fake server to the launcher and check that a
 * long reply and a hack_detected event arriving together are both acted on.
 */
using System.Net.Sockets;
using System.Text;
using _CalnoNex_NeverRage;
using _zalleVia_NeverRage;
using MelvoLor;
using UnityEngine;
using Xunit;

public class WorldOnlineTests : GameTest
{
    static Transform Pivot(string user) { return GameObject.Find(user).GetComponentInChildren<User_CharacterController_Camera_Pivot>().transform; }

    /// <summary>A second player on its own connection: registers, verifies and joins.</summary>
    void SecondClient(string name)
    {
        TcpClient c = new TcpClient("127.0.0.1", Server.Port);
        // The 200 ms pause after each write lets the server handle register, token and join in
        // turn; the token is looked up for the same email that was registered.
        void Send(string json) { c.GetStream().Write(Encoding.UTF8.GetBytes(json)); Thread.Sleep(200); }
        Send("{\"event_name\":\"Register\",\"userName\":\"" + name + "\",\"userEmail\":\"" + name + "@x.org\",\"userPassword\":\"secret1\"}");
        Send("{\"event_name\":\"Account_Verification_Token\",\"token\":\"" + Token(name + "@x.org") + "\"}");
        Send("{\"event_name\":\"Joined_Game_World\"}");
    }

    [Fact]
    public void JoinAndSpawn_OwnUserAndSecondClient_RepeatIgnored()
    {
        EnterWorldOnline("ann");
        Assert.Contains("{\"event_name\":\"Joined_Game_World\"}", ServerLog.ToString());
        // The own entity is keyed by the login's unique id, yet its IdentityData.ID must equal the
        // device id; it sits under DeviceUserMeshContainer at the origin.
        Entity own = GameWorld_Dictionaries._Script.GameWorld_UsersEntities_Dictionary[LoginClient._Script.CurrentUser_UniqueID];
        Assert.Equal("ann", own.name);
        Assert.Equal(Device_Manager._Script.DeviceID, own.IdentityData.ID);
        Assert.Equal("DeviceUserMeshContainer", own.transform.parent.name);
        Near(new Vector3(0, 0, 0), own.transform.position);

        SecondClient("bob");
        Until(() => GameObject.Find("bob") != null);
        Entity other = GameObject.Find("bob").GetComponent<Entity>();
        // The remote user goes under Network_Global_Users_Container at (3, 0, 0), and only the own
        // user keeps keyboard and mouse input enabled.
        Assert.Equal("Network_Global_Users_Container", other.transform.parent.name);
        Near(new Vector3(3, 0, 0), other.transform.position);
        Assert.False(other.GetComponent<Local_UserKeyBoard_Mouse_Input>().enabled);
        Assert.True(own.GetComponent<Local_UserKeyBoard_Mouse_Input>().enabled);

        // Replaying Spawn_User for bob with the same _id at a new position must add nothing: two
        // entities and one child in the global container, as before.
        DratelinNetEvent again = new DratelinNetEvent { event_name = "Spawn_User", RawData = "{\"USER_ACCOUNT_NAME\":\"bob\",\"_id\":\"" + other.IdentityData.ID + "\",\"px\":9,\"py\":0,\"pz\":0}" };
        UnityEngine.Object.FindObjectOfType<User_Spawner_Handler>().Listen("Spawn_User", again);
        Assert.Equal(2, GameWorld_Dictionaries._Script.GameWorld_UsersEntities_Dictionary.Count);
        Assert.Equal(1, Network_Container_Spawner._Script.GlobalUserContainer.transform.childCount);
    }

    [Fact]
    public void Cameras_OnlyOwnFollowCameraStays()
    {
        EnterWorldOnline("ann");
        SecondClient("bob");
        Until(() => GameObject.Find("bob") != null);
        Frames(2);
        // Only the own user's follow camera remains the main camera; bob's camera object is
        // inactive, the combat camera is off and PreviewArea is gone.
        Assert.Same(GameObject.Find("ann").GetComponent<GlobalUser>().network_Camera_Handler.GetComponent<Camera>(), Camera.main);
        Assert.False(GameObject.Find("bob").GetComponent<GlobalUser>().network_Camera_Handler.gameObject.activeSelf);
        Assert.False(GameObject.Find("CombatCamera").GetComponent<Camera>().enabled);
        Assert.Null(GameObject.Find("PreviewArea"));
    }

    [Fact]
    public void MouseLook_TurnsOwnPivot_OneUnitAboveTheCharacter()
    {
        EnterWorldOnline("ann");
        Run("mouse 30 -10");
        Frames(1);
        Transform pivot = Pivot("ann");
        // A mouse move of (30, -10) gives pitch 10 and yaw 30, so a downward move raises pitch. A
        // further -200 would give 210, but pitch is held at 80 while yaw stays 30.
        Assert.Equal(10f, pivot.eulerAngles.x, 3);
        Assert.Equal(30f, pivot.eulerAngles.y, 3);
        Near(GameObject.Find("ann").transform.position + Vector3.up, pivot.position);
        Run("mouse 0 -200");
        Frames(1);
        Assert.Equal(80f, pivot.eulerAngles.x, 3);
        Assert.Equal(30f, pivot.eulerAngles.y, 3);

        // Off its target, away from the origin, the pivot eases back a fifth of the gap a frame,
        // keeping its depth, and the mouse turns it once it is there.
        Transform user = GameObject.Find("ann").transform;
        user.position = new Vector3(2, 0, 5);
        Frames(1);
        Near(user.position + Vector3.up, pivot.position);
        // The pivot is put one unit ahead of its target; one frame closes a fifth of that gap,
        // leaving 0.8. After 100 frames it has settled, and a 20 unit mouse move takes yaw from 30
        // to 50.
        pivot.position = user.position + Vector3.up + Vector3.forward;
        Frames(1);
        Near(user.position + Vector3.up + Vector3.forward * 0.8f, pivot.position);
        Frames(100);
        Run("mouse 20 0");
        Frames(1);
        Assert.Equal(50f, pivot.eulerAngles.y, 3);
    }

    [Fact]
    public void Cursor_LockedAfterLogin_EscapeFreesThenLocks()
    {
        EnterWorldOnline("ann");
        // After login the cursor is locked and hidden; Escape frees it, and a fresh press after a
        // release locks it again.
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
        Assert.False(Cursor.visible);
        Run("down Escape");
        Frames(1);
        Assert.Equal(CursorLockMode.None, Cursor.lockState);
        Assert.True(Cursor.visible);
        Run("up Escape");
        Frames(1);
        Run("down Escape");
        Frames(1);
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
    }

    [Fact]
    public void EmitUnreliable_OneDatagramThatTheServerPrints()
    {
        StartServer();
        Launch();
        // The payload is sent as a datagram; the server log must show both the payload and a udp
        // sender from 127.0.0.1.
        Dratelin_Net_TCP._Script.Emit_Unreliable("{\"ping\":1}");
        Until(() => ServerLog.ToString().Contains(": {\"ping\":1}"));
        Assert.Contains("udp from 127.0.0.1:", ServerLog.ToString());
    }

    [Fact]
    public void HackDetected_WarningLogged_ApplicationQuits_AfterALongReplyInTheSameRead()
    {
        string error = new string('x', 300);
        // A 300-character error and the hack event arrive back to back in one stream; the alert
        // must show the whole error, the warning is logged with an ERROR prefix, and quit is
        // requested.
        using var _ = (FakeServer("{\"event_name\":\"Login\",\"data_type\":\"Login_Error\",\"Error\":\"" + error + "\"}{\"event_name\":\"hack_detected\",\"Warning\":\"speed hack\"}"));
        Host.LoadScene("Launcher");
        Until(() => Host.QuitRequested && Alert.text == error);
        Assert.Contains("ERROR: speed hack", Log.ToString());
    }

    [Fact]
    public void HackDetected_WithoutWarning_StillQuits()
    {
        // A hack_detected event with no Warning field must still request quit.
        using var _ = (FakeServer("{\"event_name\":\"hack_detected\"}"));
        Host.LoadScene("Launcher");
        Until(() => Host.QuitRequested);
    }
}

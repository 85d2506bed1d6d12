/*
 * Drives the Launcher scene through the shared GameTest helpers to check the connection light, the
 * register and token forms, login, password reset and the hand-off to the game world. Most tests
 * start a local server, load the launcher, then type, click and press keys on objects by name
 * through Run, and wait with Until or Frames. Other tests point the launcher at an unused port or
 * a scripted fake server to cover offline and reply-dispatch cases. Assertions read alert text and
 * colour, widget interactability and active state, PlayerPrefs and the server log, so any change
 * to a client message must be matched here word for word.
 */
using Example;
using System.Text.RegularExpressions;
using MelvoLor;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LauncherTests : GameTest
{
    [Fact]
    public void ServerUp_SignalGreen_AlertCleared()
    {
        StartServer();
        Launch();
        // A green light and an empty alert are the only visible proof that the first connect
        // succeeded.
        Assert.Equal(Color.green, Get<Image>("ConnectionStatus").color);
        Assert.Equal("", Alert.text);
    }

    [Fact]
    public void ServerDown_Offline_ButtonsDoNothing_GivesUpAfterSixRefusals()
    {
        // The port is set before LoadScene so the launcher uses it from its first attempt, and the
        // test expects nothing to answer there.
        Scenes.ServerPort = FreePort();
        Host.LoadScene("Launcher");
        Until(() => Log.ToString().Contains("TIMEOUT: CONNECTION FAILED"));
        // Two extra frames let the final log lines land, so the count is stable: exactly six
        // "Connection Failed" entries before the timeout message.
        Frames(2);
        Assert.Equal(6, Regex.Matches(Log.ToString(), "Connection Failed").Count);
        // While offline, register and login clicks must only raise the offline alert; the register
        // button staying interactable shows the form was not locked.
        Run("type loginUserName_InputField bob", "click RegisterButton_", "click LoginButton_");
        Assert.Equal("Server : Offline", Alert.text);
        Assert.Equal(Color.red, Get<Image>("ConnectionStatus").color);
        Assert.True(LoginClient._Script.RegisterButton_.GetComponent<Button>().interactable);
    }

    [Fact]
    public void ServerClosesTheConnection_OfflineAgain()
    {
        // The using declaration disposes the fake server when the test ends; Until is given a
        // longer timeout because the drop is expected some time after the connect.
        using var _ = FakeServer();
        Host.LoadScene("Launcher");
        Until(() => Dratelin_Net_TCP._Script.connected);
        Until(() => Alert.text == "Server : Offline", 6000);
        Assert.Equal(Color.red, Get<Image>("ConnectionStatus").color);
    }

    [Fact]
    public void Register_ShowsTokenFormWithServerText()
    {
        StartServer();
        Launch();
        Register("ann");
        // The trailing space is part of the expected text, which appears at once on click; once
        // the token field is active the register form is hidden and the alert carries the server's
        // message.
        Assert.Equal("Creating Account... ", Alert.text);
        Until(() => Active("emailVerification_Token_InputField"));
        Assert.False(Active("Register_Form_GameObject"));
        Assert.Equal("Account created: enter the token sent to ann@x.org", Alert.text);
    }

    /// <summary>
    /// Each row breaks one client rule: empty name, 21-character name (limit 20), empty email,
    /// 4-character email (minimum 5), 32-character email (maximum 30), 4-character password
    /// (minimum 5).
    /// </summary>
    [Theory]
    [InlineData("", "ann@x.org", "secret1", "Please Fill In Your User Name")]
    [InlineData("abcdefghijklmnopqrstu", "ann@x.org", "secret1", "Your USER_NAME can not be more than 20 characters ")]
    [InlineData("ann", "", "secret1", "Please Fill In Your User Email")]
    [InlineData("ann", "a@bc", "secret1", "Your USER_EMAIL can not be less than 5 character, or more than 30 characters in length")]
    [InlineData("ann", "abcdefghijklmnopqrstuvwxyz@x.org", "secret1", "Your USER_EMAIL can not be less than 5 character, or more than 30 characters in length")]
    [InlineData("ann", "ann@x.org", "1234", "Your User Password Needs to Be at least 5 characters in length")]
    public void Register_FieldCheck_RedMessage_NothingSent_FormUsable(string name, string email, string password, string message)
    {
        StartServer();
        Launch();
        Run("type loginUserName_InputField " + name, "type loginUserEmail_InputField " + email, "type loginUserPassword_InputField " + password, "click RegisterButton_");
        Assert.Equal(message, Alert.text);
        Assert.Equal(Color.red, Alert.color);
        Assert.True(LoginClient._Script.loginUserName_InputField.interactable);
        Assert.True(Active("RegisterButton_"));
        // The 200 ms pause gives any stray request time to reach the server, so an absent "recv"
        // entry shows validation stopped the send on the client.
        Thread.Sleep(200);
        Assert.DoesNotContain("recv", ServerLog.ToString());
    }

    [Fact]
    public void Register_NameTaken_ServerErrorInRed_FormUsable()
    {
        StartServer();
        ReturningUser("ann");
        // A different email rules out any email clash, so the red error comes from the name check
        // and the form must stay usable for another try.
        Register("ann", "other@x.org");
        Until(() => Alert.text == "The user name ann is taken");
        Assert.Equal(Color.red, Alert.color);
        Assert.True(LoginClient._Script.loginUserName_InputField.interactable);
        Assert.True(Active("RegisterButton_"));
    }

    [Fact]
    public void VerifyToken_GreenText_PlayShown_NameSaved_IdSet()
    {
        StartServer();
        SignUp("ann");
        Assert.Equal("Welcome ann, your account is verified", Alert.text);
        Assert.Equal(Color.green, Alert.color);
        Assert.True(Get<Button>("PlayButton_").interactable);
        Assert.Equal("ann", PlayerPrefs.GetString("UserName"));
        Assert.Equal("ann@x.org", PlayerPrefs.GetString("Email"));
        // The id must be exactly 24 lowercase hexadecimal characters, nothing more.
        Assert.Matches("^[0-9a-f]{24}$", LoginClient._Script.CurrentUser_UniqueID);
    }

    [Fact]
    public void VerifyToken_Wrong_RedError_FieldAndButtonUsable()
    {
        StartServer();
        Launch();
        Register("ann");
        Until(() => Active("emailVerification_Token_InputField"));
        // "12" is never a valid token here; after the red rejection the token field and submit
        // button must stay usable for a retry.
        Run("type emailVerification_Token_InputField 12", "click RegisterUser_WithToken_SubmissionButton_GameObject");
        Until(() => Alert.text == "That token is not valid");
        Assert.Equal(Color.red, Alert.color);
        Assert.True(Get<InputField>("emailVerification_Token_InputField").interactable);
        Assert.True(Get<Button>("RegisterUser_WithToken_SubmissionButton_GameObject").interactable);
    }

    [Fact]
    public void Return_WarnsFirst_LeavesOnSecond_OnEveryVisit()
    {
        StartServer();
        Launch();
        // Two registrations in one launch check that the warn-then-leave sequence starts over on
        // each visit: the first Return click only warns in red with the register form still
        // hidden, the second goes back to it and hides the token form.
        foreach (string name in new[] { "ann", "bob" })
        {
            Register(name);
            Until(() => Active("ReturnButton_"));
            Run("click ReturnButton_");
            Assert.StartsWith("[WAIT!]", Alert.text);
            Assert.Equal(Color.red, Alert.color);
            Assert.False(Active("Register_Form_GameObject"));
            Run("click ReturnButton_");
            Assert.True(Active("Register_Form_GameObject"));
            Assert.False(Active("EmailVerificationToken_Form_GameObject"));
        }
    }

    [Fact]
    public void Login_ByEnter_AfterAFailedCheck_Succeeds()
    {
        StartServer();
        ReturningUser("ann");
        // Return submits the login; a 3-character password fails the length check before anything
        // is sent.
        Run("type loginUserPassword_InputField 123", "down Return");
        Frames(1);
        Assert.Equal("Your User Password Needs to Be at least 5 characters in length", Alert.text);
        // Releasing Return and waiting a frame makes the next press a fresh key-down, which is
        // what submits the corrected password.
        Run("up Return", "type loginUserPassword_InputField secret1");
        Frames(1);
        Run("down Return");
        Until(() => Alert.text == "Welcome back ann");
        Assert.Equal(Color.green, Alert.color);
        Assert.True(Active("PlayButton_"));
    }

    [Fact]
    public void Login_BadCredentials_RedError_FieldsUsable_ResetShown_ResetRequested()
    {
        StartServer();
        ReturningUser("ann");
        Run("type loginUserPassword_InputField wrong1", "click LoginButton_");
        Until(() => Alert.text == "Wrong password");
        Assert.Equal(Color.red, Alert.color);
        Assert.True(LoginClient._Script.loginUserPassword_InputField.interactable);
        Assert.True(Get<Button>("LoginButton_").interactable);
        // After a failed login the reset click shows a cyan alert at once, while the server later
        // logs the request under the remembered email.
        Run("click PasswordResetButton_");
        Assert.Equal("Password Resest Requested", Alert.text);
        Assert.Equal(Color.cyan, Alert.color);
        Until(() => ServerLog.ToString().Contains("password reset requested for ann@x.org"));
    }

    [Fact]
    public void RememberMe_NextLaunchFillsNameAndEmail()
    {
        StartServer();
        ReturningUser("ann");
        // The name and email fields come back filled on the next launch without being typed.
        Assert.Equal("ann", LoginClient._Script.loginUserName_InputField.text);
        Assert.Equal("ann@x.org", LoginClient._Script.loginUserEmail_InputField.text);
    }

    [Fact]
    public void ShowPassword_MakesThePasswordStandard()
    {
        StartServer();
        Launch();
        Run("click ShowPasswordButton");
        Assert.Equal(InputField.ContentType.Standard, LoginClient._Script.loginUserPassword_InputField.contentType);
    }

    [Fact]
    public void Play_HidesLauncher_SplashFades_ThenWorldLoads()
    {
        StartServer();
        SignUp("ann");
        // The launcher UI and camera hide on the click itself, and the loader scene is active a
        // frame later. Counting from then, the splash alpha is near 0.5 at frame 38, at 1 by frame
        // 113, near 0.5 again at 188, and the world loads on frame 251 exactly, not at 250.
        Run("click PlayButton_");
        Assert.False(LoginClient._Script.LauncherUi.activeSelf);
        Assert.False(LoginClient._Script.LauncherCamera.activeSelf);
        Frames(1);
        Assert.Equal("NR_GameLoader", Host.ActiveScene);
        Image splash = Get<Image>("SplashImage");
        Frames(38);
        Assert.InRange(splash.canvasRenderer.GetAlpha(), 0.45f, 0.55f);
        Frames(75);
        Assert.Equal(1f, splash.canvasRenderer.GetAlpha());
        Frames(75);
        Assert.InRange(splash.canvasRenderer.GetAlpha(), 0.45f, 0.55f);
        Frames(62);
        Assert.Equal("NR_GameLoader", Host.ActiveScene);
        Frames(1);
        Assert.Equal("NR_GameWorld", Host.ActiveScene);
    }

    [Fact]
    public void Replies_DispatchByEventAndDataType_UnknownIgnored()
    {
        // Only the last reply matches both event_name Login and data_type Login_Error; the first
        // three each miss one key and must never reach the alert.
        using var _ = (FakeServer("{\"event_name\":\"Login\",\"data_type\":\"Other\",\"Error\":\"x\"}",
            "{\"event_name\":\"Login\",\"Error\":\"y\"}", "{\"event_name\":\"Other\",\"data_type\":\"Login_Error\",\"Error\":\"z\"}",
            "{\"event_name\":\"Login\",\"data_type\":\"Login_Error\",\"Error\":\"bad\",\"result\":\"wins\"}"));
        Host.LoadScene("Launcher");
        HashSet<string> shown = new HashSet<string>();
        // Every alert text seen while polling is collected; Add returns true the first time "wins"
        // appears, which ends the wait, so the result field is what is finally shown.
        Until(() => shown.Add(Alert.text) && Alert.text == "wins");
        Assert.Equal(Color.red, Alert.color);
        Assert.DoesNotContain("x", shown);
        Assert.DoesNotContain("y", shown);
        Assert.DoesNotContain("z", shown);
    }
}

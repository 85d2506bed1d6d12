/*
 * Base for the game tests: its constructor resets the engine host, deletes the saved preferences
 * and registers the scenes, and Dispose resets the host again, stops any server and restores the
 * console. Helpers then drive play as a player would: Launch loads the launcher scene and waits
 * for the TCP connection, Register and Run type into fields and click buttons, and SignUp reads
 * the emailed token back from the server log. Until pumps frames so that replies from background
 * threads are handled, and FakeServer stands in for the game server by sending scripted messages.
 * Tests are not run in parallel, because the host, the console and Scenes.ServerPort are static
 * and shared.
 */
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using Example;
using MelvoLor;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the program's scenes on the engine stand-in, with the server stand-in where replies are needed.</summary>
public abstract class GameTest : IDisposable
{
    /// <summary>
    /// Log gathers the client's console output; ServerLog gathers the server's output, where Token
    /// looks for verification tokens.
    /// </summary>
    protected readonly SyncLog Log = new SyncLog(), ServerLog = new SyncLog();
    protected GameServer Server;
    /// <summary>
    /// Kept so that Dispose can put the real console back after the test has redirected it.
    /// </summary>
    readonly TextWriter console = Console.Out;

    protected GameTest()
    {
        Console.SetOut(Log);
        Host.Reset();
        Host.PrefsFile = Path.Combine(Path.GetTempPath(), "neverrage-test-prefs.json");
        // Each test starts with no saved preferences; File.Delete does not throw when the file is
        // absent.
        File.Delete(Host.PrefsFile);
        Scenes.Register();
    }

    public void Dispose()
    {
        Host.Reset();
        // Server is null unless the test called StartServer.
        Server?.Stop();
        Console.SetOut(console);
    }

    protected void StartServer()
    {
        // Port 0 is passed in and the port actually in use is read back, so that the client scenes
        // connect to this server.
        Server = new GameServer(0, ServerLog);
        Scenes.ServerPort = Server.Port;
    }

    protected static void Run(params string[] lines) { foreach (string line in lines) Commands.Run(line, Console.Out); }

    protected static void Frames(int n) { for (int i = 0; i < n; i++) Host.Frame(); }

    /// <summary>Runs frames until the condition holds, so that replies arrive as in play.</summary>
    protected static void Until(Func<bool> condition, int ms = 5000)
    {
        Stopwatch watch = Stopwatch.StartNew();
        while (!condition())
        {
            // Fails the test once the limit, 5000 ms by default, has passed without the condition
            // holding; the condition is checked before each frame, so one that already holds runs
            // no frame.
            Assert.True(watch.ElapsedMilliseconds < ms, "timed out");
            Host.Frame();
            // The pause gives socket threads time to deliver replies between frames.
            Thread.Sleep(5);
        }
    }

    /// <summary>
    /// Compares by the distance between the vectors, so a difference under 0.001 on all axes
    /// together passes.
    /// </summary>
    protected static void Near(Vector3 expected, Vector3 actual) { Assert.True((expected - actual).magnitude < 0.001f, expected + " != " + actual); }

    /// <summary>
    /// GameObject.Find returns only active objects, so Get throws when the named object is missing
    /// or inactive, and Active gives false in both cases.
    /// </summary>
    protected static T Get<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }
    protected static bool Active(string name) { return GameObject.Find(name) != null; }
    protected static Text Alert { get { return LoginClient._Script.loginErrorAlert; } }

    protected void Launch()
    {
        Host.LoadScene("Launcher");
        // Waits for the connection, then gives the first messages 100 ms to arrive and two frames
        // to handle them.
        Until(() => Dratelin_Net_TCP._Script.connected);
        Thread.Sleep(100);
        Frames(2);
    }

    protected void Register(string name, string email = null, string password = "secret1")
    {
        // The default email is name + "@x.org", the same address that SignUp later passes to
        // Token.
        Run("type loginUserName_InputField " + name, "type loginUserEmail_InputField " + (email ?? name + "@x.org"),
            "type loginUserPassword_InputField " + password, "click RegisterButton_");
    }

    /// <summary>
    /// Gives the digits after "verification token for &lt;email&gt;: " in the server log, or an
    /// empty string when no such line has been logged yet.
    /// </summary>
    protected string Token(string email) { return Regex.Match(ServerLog.ToString(), "verification token for " + email + ": (\\d+)").Groups[1].Value; }

    /// <summary>Registers and verifies a new account, as a player does.</summary>
    protected void SignUp(string name)
    {
        // Needs a running server, because Token reads ServerLog; the caller must call StartServer
        // first, as EnterWorldOnline does.
        Launch();
        Register(name);
        Until(() => Active("emailVerification_Token_InputField"));
        Run("type emailVerification_Token_InputField " + Token(name + "@x.org"), "click RegisterUser_WithToken_SubmissionButton_GameObject");
        Until(() => Active("PlayButton_"));
    }

    /// <summary>A verified account, then a fresh launch of the game.</summary>
    protected void ReturningUser(string name)
    {
        SignUp(name);
        // Drops all scene state while the server keeps the account, so the second launch meets a
        // known user.
        Host.Reset();
        Launch();
    }

    protected void EnterWorldOnline(string name)
    {
        StartServer();
        SignUp(name);
        Run("click PlayButton_");
        // Runs a fixed 260 frames after Play, then waits until the player's object, named after
        // the account, exists.
        Frames(260);
        Until(() => GameObject.Find(name) != null);
        Frames(2);
    }

    protected static int FreePort()
    {
        TcpListener l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        // The port is released again before it is returned, so another process could take it
        // before the test uses it.
        int port = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        return port;
    }

    /// <summary>A listener on a free loopback port that sends the given messages, a pause apart, to the client that connects.</summary>
    protected static TcpListener FakeServer(params string[] messages)
    {
        TcpListener l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        // Points the client at this listener instead of at a GameServer.
        Scenes.ServerPort = ((IPEndPoint)l.LocalEndpoint).Port;
        Task.Run(() =>
        {
            using TcpClient c = l.AcceptTcpClient();
            foreach (string m in messages)
            {
                // Each message is sent 150 ms after the one before, and only one client is
                // accepted.
                Thread.Sleep(150);
                c.GetStream().Write(Encoding.UTF8.GetBytes(m));
            }
            // Keeps the connection open for 3 s after the last message, so the client does not see
            // it close at once.
            Thread.Sleep(3000);
        });
        return l;
    }
}

/// <summary>
/// Lets the test thread and server threads write to one log; every write and read locks the
/// builder, and WriteLine(string) always ends with '\n', whatever the platform's newline.
/// </summary>
public sealed class SyncLog : TextWriter
{
    readonly StringBuilder text = new StringBuilder();
    public override Encoding Encoding { get { return Encoding.UTF8; } }
    public override void Write(char value) { lock (text) text.Append(value); }
    public override void Write(string value) { lock (text) text.Append(value); }
    public override void WriteLine(string value) { lock (text) text.Append(value).Append('\n'); }
    public override string ToString() { lock (text) return text.ToString(); }
}


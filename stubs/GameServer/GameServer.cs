// Stand-in for the game's server, which is not rebuilt: it answers what the launcher and the
// world's spawner send over TCP (accounts kept in memory for the run) and prints UDP datagrams.
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;

public sealed class GameServer
{
    sealed class Account { public string Id, Name, Email, Password, Token; public bool Verified; }

    sealed class Client
    {
        public TcpClient Tcp;
        public Account User;
        public bool InWorld;
    }

    readonly TextWriter log;
    readonly TcpListener listener;
    readonly UdpClient udp;
    readonly List<Account> accounts = new List<Account>();
    readonly List<Client> clients = new List<Client>();
    readonly System.Random random = new System.Random();

    public int Port { get; }

    public GameServer(int port, TextWriter log)
    {
        this.log = TextWriter.Synchronized(log);
        listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Port = ((IPEndPoint)listener.LocalEndpoint).Port;
        udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, Port));
        new Thread(AcceptLoop) { IsBackground = true }.Start();
        new Thread(UdpLoop) { IsBackground = true }.Start();
        this.log.WriteLine("game server stand-in listening on 127.0.0.1:" + Port);
    }

    public void Stop()
    {
        listener.Stop();
        udp.Close();
        lock (clients) foreach (Client c in clients) c.Tcp.Close();
    }

    void AcceptLoop()
    {
        try
        {
            while (true)
            {
                Client c = new Client { Tcp = listener.AcceptTcpClient() };
                lock (clients) clients.Add(c);
                new Thread(() => ReadLoop(c)) { IsBackground = true }.Start();
            }
        }
        catch (SocketException) { }
        catch (ObjectDisposedException) { }
    }

    void UdpLoop()
    {
        try
        {
            while (true)
            {
                IPEndPoint from = null;
                byte[] datagram = udp.Receive(ref from);
                log.WriteLine("udp from " + from + ": " + Encoding.UTF8.GetString(datagram));
            }
        }
        catch (SocketException) { }
        catch (ObjectDisposedException) { }
    }

    /// <summary>Splits what a client sends, back to back with no separator, into JSON objects.</summary>
    void ReadLoop(Client c)
    {
        EndPoint from = c.Tcp.Client.RemoteEndPoint;
        List<byte> pending = new List<byte>();
        byte[] buffer = new byte[4096];
        try
        {
            NetworkStream stream = c.Tcp.GetStream();
            int n;
            while ((n = stream.Read(buffer, 0, buffer.Length)) > 0)
            {
                pending.AddRange(buffer.Take(n));
                while (true)
                {
                    Utf8JsonReader reader = new Utf8JsonReader(pending.ToArray(), false, default);
                    JsonDocument doc;
                    try { if (!JsonDocument.TryParseValue(ref reader, out doc)) break; }
                    catch (JsonException) { pending.Clear(); break; }
                    pending.RemoveRange(0, (int)reader.BytesConsumed);
                    string text = doc.RootElement.GetRawText();
                    log.WriteLine("recv from " + from + ": " + text);
                    lock (clients) Handle(c, JsonNode.Parse(text) as JsonObject ?? new JsonObject());
                }
            }
        }
        catch (IOException) { }
        catch (ObjectDisposedException) { }
        lock (clients) { clients.Remove(c); c.InWorld = false; }
        log.WriteLine("disconnected " + from);
    }

    static string Text(JsonObject m, string key) { return m[key] is JsonValue v && v.TryGetValue(out string s) ? s : ""; }

    void Handle(Client c, JsonObject m)
    {
        switch (Text(m, "event_name"))
        {
            case "Register": Register(c, Text(m, "userName"), Text(m, "userEmail"), Text(m, "userPassword")); break;
            case "Account_Verification_Token": Verify(c, Text(m, "token")); break;
            case "Login": Login(c, Text(m, "userName"), Text(m, "userEmail"), Text(m, "userPassword")); break;
            case "Password_Reset_Request": log.WriteLine("password reset requested for " + Text(m, "userEmail")); break;
            case "Joined_Game_World": Join(c); break;
            default: log.WriteLine("ignored: " + m.ToJsonString()); break;
        }
    }

    void Register(Client c, string name, string email, string password)
    {
        const string ev = "NRSAUTH_User_Registeration";
        if (accounts.Any(a => a.Name == name)) { Send(c, new JsonObject { ["event_name"] = ev, ["data_type"] = "Registration_Error", ["Error"] = "The user name " + name + " is taken" }); return; }
        if (accounts.Any(a => a.Email == email)) { Send(c, new JsonObject { ["event_name"] = ev, ["data_type"] = "Registration_Error", ["Error"] = "The email " + email + " is taken" }); return; }
        Account account = new Account
        {
            Id = Guid.NewGuid().ToString("N").Substring(0, 24), Name = name, Email = email, Password = password,
            Token = random.Next(100000, 1000000).ToString()
        };
        accounts.Add(account);
        log.WriteLine("verification token for " + email + ": " + account.Token);
        Send(c, new JsonObject { ["event_name"] = ev, ["data_type"] = "Registration_Success", ["result"] = "Account created: enter the token sent to " + email });
    }

    void Verify(Client c, string token)
    {
        Account account = accounts.FirstOrDefault(a => !a.Verified && a.Token == token);
        if (account == null)
        {
            Send(c, new JsonObject { ["event_name"] = "Account_Verification", ["data_type"] = "Account_Verification_Error", ["Error"] = "That token is not valid" });
            return;
        }
        account.Verified = true;
        c.User = account;
        Send(c, new JsonObject { ["event_name"] = "Account_Verification", ["data_type"] = "Account_Verification_Success", ["result"] = "Welcome " + account.Name + ", your account is verified", ["_id"] = account.Id });
    }

    void Login(Client c, string name, string email, string password)
    {
        Account account = accounts.FirstOrDefault(a => a.Name == name && a.Email == email);
        string error = account == null ? "No user " + name + " with that email"
            : account.Password != password ? "Wrong password"
            : !account.Verified ? "The account is not verified yet" : null;
        if (error != null)
        {
            Send(c, new JsonObject { ["event_name"] = "Login", ["data_type"] = "Login_Error", ["Error"] = error });
            return;
        }
        c.User = account;
        Send(c, new JsonObject { ["event_name"] = "Login", ["data_type"] = "Login_Success", ["result"] = "Welcome back " + account.Name, ["_id"] = account.Id });
    }

    JsonObject SpawnMessage(Client c)
    {
        int n = accounts.IndexOf(c.User);
        return new JsonObject { ["event_name"] = "Spawn_User", ["USER_ACCOUNT_NAME"] = c.User.Name, ["_id"] = c.User.Id, ["px"] = n % 5 * 3, ["py"] = 0, ["pz"] = n / 5 * 3 };
    }

    void Join(Client c)
    {
        if (c.User == null) { log.WriteLine("ignored: Joined_Game_World before signing in"); return; }
        c.InWorld = true;
        Send(c, SpawnMessage(c));
        foreach (Client other in clients.Where(o => o != c && o.InWorld).ToList())
        {
            Send(c, SpawnMessage(other));
            Send(other, SpawnMessage(c));
        }
    }

    /// <summary>One message a write, back to back with no separator.</summary>
    void Send(Client c, JsonObject message)
    {
        string text = message.ToJsonString();
        try
        {
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            c.Tcp.GetStream().Write(bytes, 0, bytes.Length);
            log.WriteLine("send to " + c.Tcp.Client.RemoteEndPoint + ": " + text);
        }
        catch (Exception e) when (e is IOException || e is ObjectDisposedException || e is InvalidOperationException) { }
    }

    public static void Main(string[] args)
    {
        GameServer server = new GameServer(args.Length > 0 ? int.Parse(args[0]) : 11000, Console.Out);
        Console.WriteLine("press Ctrl+C to stop");
        Thread.Sleep(Timeout.Infinite);
    }
}

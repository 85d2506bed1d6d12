using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using MelvoLor.Utility;
using System;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using WebSocketSharp; // Realtime Networking
using Debug = UnityEngine.Debug;

namespace MelvoLor
{

    /// <summary>
    /// Singleton TCP client. It connects and reads on background threads, and hands parsed events
    /// to listeners one at a time from FixedUpdate on the main thread.
    /// </summary>
    public class Dratelin_Net_TCP : MonoBehaviour
    {
        public static Dratelin_Net_TCP _Script;

        /// <summary>
        /// There is one queue, keyed by prefabID. It is created only after the first successful
        /// connection, and the reader enqueues only while the key exists. The connecting, reading
        /// and main threads all use it, each under a lock on the dictionary.
        /// </summary>
        Dictionary<int, Queue<DratelinNetEvent>> NetworkEvent_Pool_Dictionary = new Dictionary<int, Queue<DratelinNetEvent>>();

        [field: SerializeField] private string NetID { get; set; }


        /// <summary>
        /// Counts the failed attempts that remain. Starting from 5 with the loop running while it
        /// is at least 0, six failures end the loop. A successful connection resets it to 5.
        /// </summary>
        [SerializeField, ReadOnly_Utility] private  int    timeOut         = 5;

        [SerializeField]                   private string Address = "127.0.0.1";

        [SerializeField]                   private int    port    = 11000;

        [SerializeField, ReadOnly_Utility] private bool   StreamMessages = true;

        Dratelin_Net_HermesMessenger UDP_Hermes = new Dratelin_Net_HermesMessenger();

         /// <summary>
         /// One Read fills at most 256 bytes. Messages arrive back to back with no separator, so a
         /// read may hold part of a message or several: the decoded text is kept in
         /// pendingPacketData until a whole JSON object can be taken off its front.
         /// </summary>
         byte[] incomingPacketBytesBuffer = new byte[256];

         Decoder incomingPacketDecoder = Encoding.UTF8.GetDecoder();

         string pendingPacketData = string.Empty;

         string InComingPacketData = string.Empty;

         /// <summary>
         /// Set by the reading thread when the server reports a hack, so that the main thread quits.
         /// </summary>
         bool quit_Requested;

        [SerializeField, ReadOnly_Utility]
        public bool connected;


        [SerializeField, ReadOnly_Utility]
        bool Request_Authentication;

        NetworkStream stream;
        TcpClient     client;



        int prefabID;


        private void OnEnable()
        {

            // The first enabled instance becomes _Script, and any later instance disables itself.
            if (_Script == null || _Script == this)
            {
                _Script = this;
            }
            else
            {
                this.enabled = false;
                return;
            }
        }
        private void Start()
        {
            // The instance ID keys the event queue and is set before either thread starts.
            prefabID = this.GetInstanceID();

            Connect();
            Track_Connect();
        }

        private void FixedUpdate()
        {
            {
                if (quit_Requested)
                {
                    Application.Quit();
                }
                // At most one event is dispatched per physics step, so a burst of N events takes N
                // fixed steps to deliver.
                lock (NetworkEvent_Pool_Dictionary)
                if (NetworkEvent_Pool_Dictionary.ContainsKey(prefabID) && NetworkEvent_Pool_Dictionary[prefabID].Count > 0)
                {
                    var @event = NetworkEvent_Pool_Dictionary[prefabID].Dequeue();

                    if (OnMelvoLorMessageReceived != null)
                    {
                        OnMelvoLorMessageReceived(@event.event_name , @event);
                    }
                }
            }
        }
        /// <summary>
        /// Raised on the main thread with the event name and the whole event.
        /// </summary>
        public event Action<string , DratelinNetEvent> OnMelvoLorMessageReceived;
        public event Action<string,    object> EmitMelvoLorMessage;


        #region Establish Stream 

        /// <summary>
        /// Guides The Connection
        /// </summary>
        void Connect()
        {
            // The TcpClient(host, port) constructor blocks until it connects or fails, so
            // connecting runs off the main thread.
            Thread connectThread = new Thread(() =>
            {
                Start_Connection_Thread();
                Thread.Sleep(2000);
            });
            connectThread.Start();
        }

        /// <summary>
        /// Establishes A Connection With The Server
        /// </summary>
         async void Start_Connection_Thread()
        {
            while (!connected && timeOut >= 0)
            {
                Debug.Log("[dratelin_net]==> connecting...");
                try
                {
                    // A client is created only once. A non-null client means the constructor
                    // succeeded.
                    if (client == null)
                    {
                        client = new TcpClient(Address , port);
                        Connect_UDP_Hermes(Address , port);
                    }
                }
                catch (ArgumentNullException e)
                {
                    Debug.Log("[Invalid Null Value]===>" + e);
                }
                catch (SocketException e)
                {
                    // Every socket error, a refused connection or an unreachable host alike, uses
                    // up an attempt.
                    timeOut -= 1;
                    Debug.Log("[Connection Failed]---[Error]==>" + e.Message);
                }
                catch (System.TimeoutException)
                {
                    Debug.Log("[TimeOut]==> Reconnecting...");
                }
                finally
                {
                    // This runs after every attempt and decides the state: a client marks the
                    // connection live and resets the counter.
                    if (client != null)
                    {
                        connected = true;
                        Debug.Log("[dratelin_net]==> connected");
                        timeOut = 5;

                        // The queue is created only once, so reconnecting keeps any events already
                        // queued.
                        lock (NetworkEvent_Pool_Dictionary)
                        if (!NetworkEvent_Pool_Dictionary.ContainsKey(prefabID))
                        {
                            NetworkEvent_Pool_Dictionary.Add(prefabID , new Queue<DratelinNetEvent>());
                        }
                    }
                    else
                    {
                        if (client == null && timeOut > -1)
                        {
                            Debug.Log("[dratelin_netcache]==> reconnecting");
                        }
                        else
                        {
                            Debug.Log("TIMEOUT: CONNECTION FAILED");
                        }
                    }
                }
            }
        }


        void Track_Connect()
        {
            // The outer loop keeps calling the read loop until StreamMessages is cleared. While
            // connected is false, each call returns at once, so it waits a little between calls.
            Thread trackThread = new Thread(() =>
            {
                while (StreamMessages)
                {
                    Track_Connection_Thread();
                    Thread.Sleep(10);
                }
            });

            trackThread.Start();
        }

        async void Track_Connection_Thread()
        {
            while (connected)
            {
                try
                {
                    stream = client.GetStream();

                    // Read blocks until data arrives. A return of 0 means the connection was
                    // closed, which ends the loop as a read error does.
                    int length = stream.Read(incomingPacketBytesBuffer , 0 , incomingPacketBytesBuffer.Length);
                    if (length == 0) throw new System.IO.IOException("The connection was closed");

                    // The decoder keeps a character split between two reads for the next one.
                    char[] chars = new char[incomingPacketDecoder.GetCharCount(incomingPacketBytesBuffer , 0 , length)];
                    incomingPacketDecoder.GetChars(incomingPacketBytesBuffer , 0 , length , chars , 0);
                    pendingPacketData += new string(chars);

                    // Each whole message received so far is parsed on its own.
                    while ((InComingPacketData = Take_Message()) != string.Empty)
                    {
                        var jsData   = new JSONObject(InComingPacketData);

                        var netEvent = new DratelinNetEvent();

                        if (jsData["event_name"] != null)
                        {
                            // A hack_detected event logs its Warning text, if any, and has the main
                            // thread quit the application.
                            if (jsData["event_name"].str == "hack_detected")
                            {
                                if (jsData["Warning"] != null && jsData["Warning"].str != null)
                                {
                                    Debug.LogError(jsData["Warning"].str);
                                }
                                quit_Requested = true;
                            }

                            netEvent.event_name = jsData["event_name"].str;
                        }
                        if (jsData["data_type"] != null) netEvent.data_type = jsData["data_type"].str;
                        if (jsData["Error"] != null)     netEvent.callbackMsg = jsData["Error"].str;

                        // When both Error and result are present, result wins because it is
                        // assigned last.
                        if (jsData["result"]!= null)     netEvent.callbackMsg = jsData["result"].str;
                        // The full packet is kept so handlers can read fields beyond the three
                        // copied above by calling data().
                        netEvent.RawData = InComingPacketData;

                        lock (NetworkEvent_Pool_Dictionary)
                        if (NetworkEvent_Pool_Dictionary.ContainsKey(prefabID))
                        {
                            NetworkEvent_Pool_Dictionary[prefabID].Enqueue(netEvent);
                        }
                    }
                }
                catch (Exception e) when (e is System.IO.IOException || e is InvalidOperationException)
                {
                    // After a read error, or a client or stream closed under the read (closed
                    // objects throw InvalidOperationException or ObjectDisposedException), both
                    // the stream and the client are closed, and StreamMessages is cleared so the
                    // tracking thread ends. Nothing here reconnects.
                    if (stream != null)
                    stream.Close();
                    if (client != null)
                    {
                        client.Close(); 
                        Debug.Log("[DISCONNECTED Client]");
                    }
                    connected = false;
                    StreamMessages = false;
                    Debug.LogError("[Streaming Error]==>" + e.Message);

                }
            }
        }

        /// <summary>
        /// Takes the first whole JSON object off the front of pendingPacketData, or returns an empty
        /// string while none has fully arrived. Braces inside strings are not counted.
        /// </summary>
        string Take_Message()
        {
            int depth = 0;
            bool inString = false, escaped = false;
            for (int i = 0; i < pendingPacketData.Length; i++)
            {
                char c = pendingPacketData[i];
                if (inString)
                {
                    if (escaped) escaped = false;
                    else if (c == '\\') escaped = true;
                    else if (c == '"') inString = false;
                }
                else if (c == '"') inString = true;
                else if (c == '{') depth++;
                else if (c == '}' && --depth == 0)
                {
                    string message = pendingPacketData.Substring(0 , i + 1);
                    pendingPacketData = pendingPacketData.Substring(i + 1);
                    return message;
                }
            }
            return string.Empty;
        }

        #endregion

        #region  Prapare Client For Communication With  Server 

        /// <summary>
        /// Sends Message To The Server
        /// </summary>
        public void Emit (System.Object obj)
        {
            // stream is set only once the reading thread has called GetStream, so calls made
            // before that are rejected even when connected is true.
            if (!connected || stream == null)
            {
                Debug.LogError("Cant Send Message while Disconnected");
                return;
            }

            try
            {
                // JsonUtility writes only public or [SerializeField] fields of a serializable
                // type. No separator is added between messages.
                var msg = JsonUtility.ToJson(obj);
                Byte[] data = System.Text.Encoding.UTF8.GetBytes(msg);
                stream.Write(data , 0 , data.Length);
                stream.Flush();
            }
            catch (Exception e)
            {
                Debug.LogError(e);
            }
        }

        #endregion

        #region SECONDARY MESSAGING SERVICE
        /// <summary>
        /// Emit UDP Messages
        /// </summary>
        public void Connect_UDP_Hermes(String ipAddress , int port)
        {
            // The UDP channel uses the same address and port as TCP.
            UDP_Hermes.Prepare_Messaging_Channel(ipAddress , port);
        }

        public void Emit_Unreliable (String msg)
        {
            UDP_Hermes.Send(msg);
        }

        #endregion

        private void OnApplicationQuit()
        {
            // Closes the three sockets and clears both flags so the background loops stop.
            if (stream != null)
                stream.Close();
            if (client != null)
                client.Close();
            UDP_Hermes.Close();
            connected = false;
            StreamMessages = false;
        }
    }
    /// <summary>
    /// Data structure of a Dratelin Net Event
    /// </summary>
    [System.Serializable]
    public class DratelinNetEvent
    {
        public string event_name;
        public string data_type;
        public string callbackMsg;

        public string RawData;
        /// <summary>
        /// JsonObject Wrapper
        /// </summary>
        public JSONObject data ()
        {
            // Parses RawData again on every call.
            return new JSONObject(RawData);
        }
    }
}

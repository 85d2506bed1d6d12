using System;
using System.Text;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using MelvoLor.Utility;

namespace MelvoLor
{
    [System.Serializable]
    public class Dratelin_Net_HermesMessenger
    {
        Socket Hermes = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
        IPAddress iP;
        IPEndPoint _EndPoint;


        /// <summary>
        /// Configure The Socket
        /// </summary>
        public void Prepare_Messaging_Channel(string IpAddress , int port)
        {
            // A literal address is taken as it is, and a host name is looked up, as TcpClient
            // does; the socket sends over IPv4, so the first IPv4 address is used.
            iP        = Array.Find(Dns.GetHostAddresses(IpAddress), a => a.AddressFamily == AddressFamily.InterNetwork);
            _EndPoint = new IPEndPoint(iP , port);
        }

        /// <summary>
        /// Send Unreliable Messages
        /// </summary>
        public void Send(string message)
        {
            try
            {
                // ASCII encoding replaces every non-ASCII character with '?'.
                byte[] messageBytes = Encoding.ASCII.GetBytes(message);
                // Prepare_Messaging_Channel must run first so _EndPoint is set; before that,
                // SendTo throws ArgumentNullException, which is logged like a socket error.
                Hermes.SendTo(messageBytes , _EndPoint);
            }
            catch (Exception e) when (e is SocketException || e is ArgumentNullException)
            {
                Debug.Log(e);
            }
        }

        /// <summary>
        /// Closes The Socket
        /// </summary>
        public void Close()
        {
            Hermes.Close();
        }
    }
}

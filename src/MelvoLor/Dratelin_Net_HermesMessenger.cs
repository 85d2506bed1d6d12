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
            // IPAddress.Parse accepts only a literal address, not a host name, and throws
            // FormatException on anything else.
            iP        = IPAddress.Parse(IpAddress);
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
                // Prepare_Messaging_Channel must run first so _EndPoint is set. Only a
                // SocketException is caught and logged.
                Hermes.SendTo(messageBytes , _EndPoint);
            }
            catch (SocketException e)
            {
                Debug.Log(e);
            }
        }
    }
}

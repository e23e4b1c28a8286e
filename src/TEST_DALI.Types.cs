/*
 * Declares helper types nested in the form: a holder for state across socket receives, two
 * enumerations of working modes and instance kinds, and a UDP client set up for broadcast.
 */
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.ServiceProcess;
using System.Management;
using System.Security;

namespace TEST_DALI
{
    public partial class TEST_DALI : Form
    {
        #region Dichiarazione variabili
        /// <summary>
        /// Bundles one socket with its fixed 1024-byte receive buffer and a builder that can
        /// collect received text across successive reads.
        /// </summary>
        public class StateObject
        {
            // Client socket.
            public Socket workSocket = null;
            // Size of receive buffer.
            public const int BufferSize = 1024;
            // Receive buffer.
            public byte[] buffer = new byte[BufferSize];
            // Received data string.
            public StringBuilder sb = new StringBuilder();
        }
        public enum modo_di_lavoro {
            DALINET,
            DEVICES,
            DEVICE,
            SENSORS,
            SENSOR,
            GROUPS,
            GROUP,
            SCENES,
            SCENE,
            ALTRO
        }
        /// <summary>
        /// generica is the first member, so it is the value (0) an unassigned field of this type
        /// holds.
        /// </summary>
        public enum tipo_di_istanza
        {
            generica,
            pushbutton,
            absolutein,
            occupancy,
            light,
            relativein,
            color,
            aux
        }
        /// <summary>
        /// Both constructors set the same two options, so either form can send to broadcast
        /// addresses and bypasses the routing table, reaching only directly attached networks.
        /// </summary>
        public class MyUdpClient : UdpClient
        {
            public MyUdpClient():base ()
            {
                Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Broadcast, 1);
                Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.DontRoute, 1);
            }
            public MyUdpClient(IPEndPoint ipLocalEndPoint) : base(ipLocalEndPoint)
            {
                Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Broadcast, 1);
                Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.DontRoute, 1);
            }
        }
        #endregion
    }
}

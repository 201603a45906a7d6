using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Microsoft.Win32;
using System.Threading;
using L2.GeneralFunctionLibrary.Logger;

namespace CALRIRIX.Messaging
{
    /// <summary>
    /// Receives datagrams on a background thread and raises OnMessageReceived for each one of the
    /// form group|message|reference|user.
    /// </summary>
    public class UDPMessageListener : IDisposable
    {
        /// <summary>
        /// The thread for running the reading of the messages
        /// </summary>
        protected Thread _readerThread;
        protected Socket _udpSocket = null;

        /// <summary>
        /// Max size of a message
        /// </summary>
        static readonly int MAXBUFF = 10485760;
        /// <summary>
        /// The high water mark log UDP buffer 
        /// </summary>
        static readonly int HIGHWATER = 5242880;
        /// <summary>
        /// Control variables
        /// </summary>
        protected bool _active = false;
        /// <summary>
        /// the event invoked when messges arrive
        /// </summary>
        public event DataMessageDelegate OnMessageReceived;

        /// <summary>
        /// Reads HKCU\IG\Messaging\UDPListenerPort. A missing key, a missing value or a parse
        /// failure gives 0, which the caller treats as no listener.
        /// </summary>
        public static int GetPortNumber()
        {
            int port = 0;
            try 
            {
                RegistryKey HKCU = Registry.CurrentUser;
                if (HKCU != null)
                {
                    using (RegistryKey IG = HKCU.OpenSubKey("IG"))
                    if (IG != null)
                    {
                        using (RegistryKey Messaging = IG.OpenSubKey("Messaging"))
                        if (Messaging != null)
                        {
                            string value = Messaging.GetValue("UDPListenerPort").ToString();
                            Int32.TryParse(value, out port);
                        }
                    }
                }
            }
            catch
            {
                port = 0;
            }
            return port;
        }

        public void Start(int port)
        {
            try
            {
                // Restarting closes the old socket and joins its thread before binding again.
                if (_udpSocket != null)
                    Stop();
                // Binds to all IPv4 interfaces on the port. A bind failure is logged at info level
                // and no thread starts.
                _udpSocket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.IP);
                EndPoint ep = new IPEndPoint(IPAddress.Any, port);                
                _udpSocket.Bind(ep);
                // Must be true before the thread starts, or the loop exits at once.
                _active = true;                
                _readerThread = new Thread(new ThreadStart(ProcessLoop));
                _readerThread.Name = "UDPMessageReader";
                _readerThread.Start();
            }
            catch
            {
                Logger.LogInfo("Failed to start UDP message listener on port " + port);
            }
        }
        /// <summary>
        /// This method loops, uses blocking socket reads, and dispatches to message processing.
        /// </summary>
        public void ProcessLoop()
        {
            // One MAXBUFF buffer (10 * 1024 * 1024 = 10485760 bytes) is reused for every datagram.
            // ProcessMessage must finish with it before the next Receive overwrites it.
            byte[] buffer = new byte[MAXBUFF];
            int bytes = 0;
            while (_active && _udpSocket != null)
            {
                try
                {
                    bytes = _udpSocket.Receive(buffer);
                }
                catch // exception probably caused by socket close, but exit if we are not active
                {
                    // Stop clears _active before closing the socket, so the Receive error after a
                    // close ends the loop. Other errors just retry.
                    if (_active)
                        continue;
                    else
                        return;
                }
                if (bytes < 0)
                    continue;   // empty message
                // Warns when more than HIGHWATER (5 MiB) is still queued, meaning reading has
                // fallen behind.
                if (_udpSocket.Available > HIGHWATER)
                {
                    Console.WriteLine("WARNING - UDP socket buffer is above high water");
                }
                ProcessMessage(buffer, bytes);
            }
        }
        /// <summary>
        /// Splits the message into its components, and sends a callback to the delegate
        /// if there are any registered processes
        /// Message format is group|message|reference|user
        /// </summary>
        /// <param name="data"></param>
        /// <param name="size"></param>
        protected void ProcessMessage(byte[] data, int size)
        {
            try
            {
                // Expects exactly four '|' fields. "G1|hello|42|bob" gives group G1, text hello,
                // reference 42 and user bob. Text containing '|' yields more fields and is not
                // raised, and any parse error is logged and the datagram dropped.
                string rawString = Encoding.UTF8.GetString(data, 0, size);
                string[] msgElements = rawString.Split('|');
                string strGroupId = msgElements[0];
                string strMsgText = msgElements[1];
                int refNo = Int32.Parse(msgElements[2]);
                string fromUser = msgElements[3];
                // Handlers run on the reader thread.
                if (OnMessageReceived != null && msgElements.Length==4)
                    OnMessageReceived(strMsgText, strGroupId, refNo, fromUser);
            }
            catch (Exception ex)
            {
                Logger.LogInfo("UDP listener failed to process message " + ex.ToString());
            }
        }

        /// <summary>
        ///  safe stop. close the socket and join the thread 
        ///  Thread has 5sec in which to finish
        /// </summary>
        public void Stop()
        {
            try
            {
                // _active goes false before the socket closes so the loop treats the resulting
                // Receive error as a stop. Join waits at most 5 s, then the thread reference is
                // dropped whether or not the thread has ended.
                _active = false;
                if (_udpSocket != null)
                {
                    _udpSocket.Close();
                    _udpSocket = null;
                }
                if (_readerThread != null)
                {
                    _readerThread.Join(5000);
                    _readerThread = null;
                }

            }
            catch
            {
                Logger.LogInfo("Failed to stop UDP message listener");
            }
        }

        public void Dispose()
        {
            this.Stop();
        }
    }
}

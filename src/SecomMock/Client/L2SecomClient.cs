/*
 * Implements the client over TCP. Connect opens a socket, stores it as the current connection,
 * sends a LOGON frame with the user name and key, and starts a background reader thread bound to
 * that one socket. Every call becomes one frame, written under the same lock that guards the
 * connection. The reader turns MSG, DATA and ACK frames into events on its own thread. When its
 * socket ends, the reader raises SecomErrorEvent only if that socket was still the current
 * connection, so Disconnect or a reconnect does not report a loss.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using CALRIRIX.Messaging;
using SECOMCONTROLBLUELib;

namespace CALRIRIX.SecomMock.Client
{
    /// <summary>
    /// A TCP client of the message server. Calls go to the server as frames; a reader thread raises
    /// the events for what the server sends, and SecomErrorEvent when the server drops the
    /// connection.
    /// </summary>
    public sealed class L2SecomClient : IL2SecomClient
    {
        /// <summary>
        /// The lock guards _connection and also serialises Send, so frames written from different
        /// threads never interleave on the stream.
        /// </summary>
        private readonly object _connectionPadlock = new object();
        private TcpClient _connection;

        public event ISecomMsgEvent_SecomMsgEventEventHandler SecomMsgEvent;
        public event ISecomMsgEvent_SecomErrorEventEventHandler SecomErrorEvent;
        public event ISecomMsgEvent_SecomDeliveredEventEventHandler SecomDeliveredEvent;
        public event ISecomMsgEvent_SecomDataEventEventHandler SecomDataEvent;

        public string strUsername { get; set; }
        public string strKey { get; set; }
        public bool bIsServerSide { get; set; }
        public bool bIsLogToCurrentDirectory { get; set; }

        public string strVersion
        {
            get { return typeof(L2SecomClient).Assembly.GetName().Version.ToString(); }
        }

        /// <summary>
        /// Opens a new connection to host strWhere at port vExtraData and logs on; throws when the
        /// server can't be reached. The timeout and callback flags are not used.
        /// </summary>
        public void Connect(string strWhere, string strProtocol, object vExtraData, int lTimeout, bool bAsynchronous, bool bUseMarshaledCallbacks)
        {
            // Any earlier connection is dropped first. Its reader then finds _connection is no
            // longer its own socket and ends without raising an error.
            Disconnect();
            // vExtraData must convert to an int port; the test passes server.Port. A failed
            // connect throws here, before anything is stored.
            var connection = new TcpClient(strWhere, Convert.ToInt32(vExtraData));
            lock (_connectionPadlock)
                _connection = connection;
            Send("LOGON", strUsername, strKey);
            // The reader is given the local socket rather than the field, so it can later compare
            // it with _connection.
            new Thread(() => Read(connection)) { IsBackground = true, Name = "L2SecomClientReader" }.Start();
        }

        public void Disconnect()
        {
            TcpClient connection;
            lock (_connectionPadlock)
            {
                connection = _connection;
                _connection = null;
            }
            if (connection != null)
                connection.Close();
        }

        public void AddInterest(string strGroupID, string strType, string strHow, object vDetails)
        {
            Send("ADD", strGroupID, strType);
        }

        public void RemoveInterest(string strGroupID)
        {
            Send("REMOVE", strGroupID);
        }

        public void RemoveAllInterests()
        {
            Send("REMOVEALL");
        }

        public void SendMessage(string strMessage, string strGroupID, string strUsername, int lMsgID, int lTimeToLive, bool bIsImage)
        {
            // The outgoing order is group, recipient user, id, text. The incoming MSG frame that
            // Read parses is group, id, sender, text instead.
            Send("MSG", strGroupID, strUsername, lMsgID.ToString(), strMessage);
        }

        /// <summary>
        /// DataArray is an array of bytes.
        /// </summary>
        public void SendData(object DataArray, string strGroupID, string strUsername, int lMsgID, int lTimeToLive)
        {
            // The cast throws for anything but a byte array. Base64 lets binary travel in a string
            // field, for example { 1, 0, 255 } becomes "AQD/".
            Send("DATA", strGroupID, strUsername, lMsgID.ToString(), Convert.ToBase64String((byte[]) DataArray));
        }

        /// <summary>
        /// Acknowledges message lMsgID to its sender, userName.
        /// </summary>
        public void Delivered(string strGroupID, int lMsgID, string userName)
        {
            // Only the sender's name and the id are sent, so the ACK can be routed to that user;
            // strGroupID is not sent.
            Send("ACK", userName, lMsgID.ToString());
        }

        public void Dispose()
        {
            Disconnect();
        }

        private void Send(params string[] fields)
        {
            lock (_connectionPadlock)
            {
                // Every call other than Connect, Disconnect and Dispose throws unless a connection
                // is open.
                if (_connection == null)
                    throw new InvalidOperationException("Not connected to the message server");
                Frame.Write(_connection.GetStream(), fields);
            }
        }

        private void Read(TcpClient connection)
        {
            try
            {
                var reader = new BinaryReader(connection.GetStream(), Encoding.UTF8);
                while (true)
                {
                    // A peer that closes mid-frame or between frames gives EndOfStreamException,
                    // an IOException, which ends the loop below.
                    var f = Frame.Read(reader);
                    // Frame names other than the three cases are ignored.
                    switch (f[0])
                    {
                        case "MSG":
                            // Handlers run on the reader thread, so the next frame is not read
                            // until they return.
                            SecomMsgEvent?.Invoke(f[4], f[1], int.Parse(f[2]), f[3]);
                            break;
                        case "DATA":
                            SecomDataEvent?.Invoke(Convert.FromBase64String(f[4]), f[1], int.Parse(f[2]), f[3]);
                            break;
                        case "ACK":
                            SecomDeliveredEvent?.Invoke(int.Parse(f[1]));
                            break;
                    }
                }
            }
            catch (IOException)
            {
            }
            catch (ObjectDisposedException)
            {
            }

            bool lost;
            lock (_connectionPadlock)
            {
                // After Disconnect or a reconnect, _connection is null or a newer socket, so lost
                // is false and no error is raised.
                lost = _connection == connection;
                if (lost)
                    _connection = null;
            }
            connection.Close();
            if (lost)
                SecomErrorEvent?.Invoke((int) TransportCode.Transport_Lost_Connection, "Lost the connection to the message server");
        }
    }
}

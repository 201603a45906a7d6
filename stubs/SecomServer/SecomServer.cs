// Stand-in for the message server that the vendor's COM control talks to (outside code, not
// rebuilt). It keeps each connection's user name and interests, and passes messages, data and
// acknowledgements between connections in the frames of CALRIRIX.SecomMock.Client.Frame. Keys are
// not checked. Run as `mono SecomServer.exe [port]` (default 2061); it listens on 127.0.0.1 only.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using CALRIRIX.SecomMock.Client;

namespace CALRIRIX.SecomMock.Server
{
    public sealed class SecomServer : IDisposable
    {
        private readonly TcpListener _listener;
        private readonly List<Connection> _connections = new List<Connection>();

        public SecomServer(int port)
        {
            _listener = new TcpListener(IPAddress.Loopback, port);
            _listener.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            _listener.Start();
            new Thread(Accept) { IsBackground = true, Name = "SecomServerAccept" }.Start();
        }

        public int Port
        {
            get { return ((IPEndPoint) _listener.LocalEndpoint).Port; }
        }

        public static void Main(string[] args)
        {
            var server = new SecomServer(args.Length > 0 ? int.Parse(args[0]) : 2061);
            Console.WriteLine("SecomServer listening on 127.0.0.1:" + server.Port);
            Thread.Sleep(Timeout.Infinite);
        }

        /// <summary>
        /// Stops listening and drops every connection.
        /// </summary>
        public void Dispose()
        {
            _listener.Stop();
            lock (_connections)
            {
                foreach (var connection in _connections)
                    connection.Tcp.Close();
                _connections.Clear();
            }
        }

        private void Accept()
        {
            try
            {
                while (true)
                {
                    var connection = new Connection(_listener.AcceptTcpClient());
                    lock (_connections)
                        _connections.Add(connection);
                    new Thread(() => Serve(connection)) { IsBackground = true, Name = "SecomServerConnection" }.Start();
                }
            }
            catch (SocketException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
        }

        private void Serve(Connection from)
        {
            try
            {
                var reader = new BinaryReader(from.Tcp.GetStream(), Encoding.UTF8);
                while (true)
                {
                    var f = Frame.Read(reader);
                    switch (f[0])
                    {
                        case "LOGON": // user key
                            from.User = f[1];
                            break;
                        case "ADD": // group type
                            lock (from.Groups)
                                from.Groups.Add(f[1]);
                            break;
                        case "REMOVE": // group
                            lock (from.Groups)
                                from.Groups.Remove(f[1]);
                            break;
                        case "REMOVEALL":
                            lock (from.Groups)
                                from.Groups.Clear();
                            break;
                        case "MSG": // group user id payload: to the group, only to that user where one is named
                        case "DATA":
                            Forward(c => c.Has(f[1]) && (f[2] == "" || c.User == f[2]), f[0], f[1], f[3], from.User, f[4]);
                            break;
                        case "ACK": // user id: to the sender of the message
                            Forward(c => c.User == f[1], "ACK", f[2]);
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
            lock (_connections)
                _connections.Remove(from);
            from.Tcp.Close();
        }

        private void Forward(Predicate<Connection> to, params string[] frame)
        {
            List<Connection> targets;
            lock (_connections)
                targets = _connections.FindAll(to);
            foreach (var connection in targets)
            {
                try
                {
                    lock (connection)
                        Frame.Write(connection.Tcp.GetStream(), frame);
                }
                catch (IOException)
                {
                }
                catch (ObjectDisposedException)
                {
                }
            }
        }

        private sealed class Connection
        {
            public readonly TcpClient Tcp;
            public readonly HashSet<string> Groups = new HashSet<string>();
            public volatile string User = "";

            public Connection(TcpClient tcp)
            {
                Tcp = tcp;
            }

            public bool Has(string group)
            {
                lock (Groups)
                    return Groups.Contains(group);
            }
        }
    }
}

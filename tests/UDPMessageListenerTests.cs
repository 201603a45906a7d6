/*
 * Tests UDPMessageListener directly and through SecomConnection. FreePort finds a free loopback
 * UDP port by binding to port 0 and closing the socket, and Send sends one UTF-8 datagram to it.
 * The first test checks that only datagrams in the form group|text|reference|user are raised and
 * that Stop ends the reader thread. The second sets the port in the registry so a new
 * SecomConnection starts a listener, then checks that a datagram reaches the group's
 * BusinessMessaging handler.
 */
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using CALRIRIX.SecomMock.Server;
using Microsoft.Win32;
using Xunit;

namespace CALRIRIX.Messaging.Tests
{
    public class UDPMessageListenerTests
    {
        private sealed class Listener : UDPMessageListener
        {
            /// <summary>
            /// Exposes the base class's _readerThread so the test can see whether it still runs.
            /// </summary>
            public Thread Reader => _readerThread;
        }

        private static int FreePort()
        {
            using (var probe = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
                return ((IPEndPoint) probe.Client.LocalEndPoint).Port;
        }

        private static void Send(int port, string datagram)
        {
            using (var sender = new UdpClient())
                sender.Send(Encoding.UTF8.GetBytes(datagram), Encoding.UTF8.GetByteCount(datagram), "127.0.0.1", port);
        }

        [Fact]
        public void TheListenerRaisesEachWellFormedDatagramAndStopEndsItsThread()
        {
            var received = new BlockingCollection<string>();
            var listener = new Listener();
            listener.OnMessageReceived += (text, group, reference, user) => received.Add(group + "/" + text + "/" + reference + "/" + user);
            var port = FreePort();
            listener.Start(port);
            using (var log = new LogCapture())
            {
                Send(port, "news|two fields");
                // Datagrams with two or five pipe-separated fields are not raised but are logged
                // at INFO; only the four-field datagram arrives.
                Send(port, "news|a|1|bob|extra");
                Send(port, "news|hello|7|bob");
                Assert.True(received.TryTake(out var first, 5000));
                Assert.Equal("news/hello/7/bob", first);
                Assert.True(log.Has("INFO UDPMessageListener - UDP listener failed to process message"));
            }

            var reader = listener.Reader;
            // Reader is read before Stop; IsAlive being false right after Stop shows Stop waits
            // for the thread to end.
            listener.Stop();
            Assert.False(reader.IsAlive);
        }

        [Fact]
        public void WithThePortInTheRegistryTheConnectionHandsDatagramsToTheGroupsInbox()
        {
            var port = FreePort();
            var key = Registry.CurrentUser.CreateSubKey(@"IG\Messaging");
            // SecomConnection reads this value under HKEY_CURRENT_USER\IG\Messaging to choose the
            // UDP port it listens on.
            key.SetValue("UDPListenerPort", port);
            // Destroying the singleton first means the next Instance is built after the registry
            // value is set.
            SecomConnection.DestroyInstance();
            try
            {
                using (var server = new SecomServer(0))
                {
                    var connected = new ManualResetEventSlim();
                    var received = new BlockingCollection<string>();
                    SecomConnection.Instance.ConnectionAttemptSucceeded += connected.Set;
                    SecomConnection.Instance.Connect("alice", "key", "127.0.0.1", server.Port, 300);
                    Assert.True(connected.Wait(5000));
                    new BusinessMessaging((message, group, id, sender) => received.Add(group + "/" + message + "/" + id + "/" + sender)).AddInterest("prices", "");

                    // The reference 12 becomes the message id and "feed" the sender, as the
                    // expected string shows.
                    Send(port, "prices|VOD 101|12|feed");

                    Assert.True(received.TryTake(out var item, 5000));
                    Assert.Equal("prices/VOD 101/12/feed", item);
                }
            }
            finally
            {
                SecomConnection.DestroyInstance();
                // The registry value is deleted even if an assertion fails, so other tests do not
                // start a UDP listener.
                key.DeleteValue("UDPListenerPort");
            }
        }
    }
}

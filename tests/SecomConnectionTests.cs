/*
 * Tests SecomConnection and BusinessMessaging against a SecomServer on a free port, with "bob"
 * connected through FakeSecomControl as a second party. Connect logs the singleton on and waits
 * for ConnectionAttemptSucceeded. Subscribe adds a BusinessMessaging handler that records
 * name:group:message:id:sender. Handler records group:message. All handlers feed one
 * BlockingCollection, read in arrival order by Next. Dispose destroys the singleton so the next
 * test starts with a new connection.
 */
using System;
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using CALRIRIX.Messaging.Delegates;
using CALRIRIX.SecomMock.Server;
using Xunit;

namespace CALRIRIX.Messaging.Tests
{
    /// <summary>
    /// The jobs of SecomConnection and BusinessMessaging against a message server started here;
    /// "bob" is a second party on his own control.
    /// </summary>
    public class SecomConnectionTests : IDisposable
    {
        /// <summary>
        /// Timeout in milliseconds for every wait on a message or event.
        /// </summary>
        private const int Wait = 5000;
        /// <summary>
        /// Not readonly because the reconnect test replaces the server with a new one on the same
        /// port.
        /// </summary>
        private SecomServer _server = new SecomServer(0);
        private readonly FakeSecomControl _bob = new FakeSecomControl { strUsername = "bob" };
        private readonly BlockingCollection<string> _received = new BlockingCollection<string>();

        public SecomConnectionTests()
        {
            // Bob connects in the constructor, so every test has a second party on the server.
            _bob.Connect("127.0.0.1", "SESSION", _server.Port, 300, true, true);
        }

        public void Dispose()
        {
            SecomConnection.DestroyInstance();
            _bob.Dispose();
            _server.Dispose();
        }

        private SecomConnection Connect(string user)
        {
            var succeeded = new ManualResetEventSlim();
            // The handler is attached before Connect so a quick success is not missed.
            SecomConnection.Instance.ConnectionAttemptSucceeded += succeeded.Set;
            SecomConnection.Instance.Connect(user, "key", "127.0.0.1", _server.Port, 300);
            Assert.True(succeeded.Wait(Wait));
            return SecomConnection.Instance;
        }

        private BusinessMessaging Subscribe(string name, string group)
        {
            var messaging = new BusinessMessaging((message, g, id, sender) => _received.Add(name + ":" + g + ":" + message + ":" + id + ":" + sender));
            messaging.AddInterest(group, InterestGroupType.Default);
            return messaging;
        }

        /// <summary>
        /// A named method rather than a lambda, so RemoveInterest can be given the same delegate
        /// that was added.
        /// </summary>
        private void Handler(string message, string group, int id, string sender) => _received.Add(group + ":" + message);

        private string Next()
        {
            Assert.True(_received.TryTake(out var item, Wait), "nothing received");
            return item;
        }

        [Fact]
        public void ConnectLogsOnInTheBackground()
        {
            var failed = false;
            SecomConnection.Instance.ConnectionAttemptFailed += () => failed = true;
            var connection = Connect("alice");
            Subscribe("a", "news");
            connection.SendMessage("hi", "news", null);
            // Alice receives her own message back; its id is 1, the first she sent.
            Assert.Equal("a:news:hi:1:alice", Next());
            Assert.False(failed);
        }

        [Fact]
        public void EachMessageOnTheGroupReachesEveryHandler()
        {
            Connect("alice");
            var messaging = Subscribe("first", "news");
            messaging.Message += (message, group, id, sender) => _received.Add("second:" + message);
            BusinessMessaging.SendMessage("own", "news", ""); // once back, the server holds the interest
            // Both handlers get the message, in the order they were attached.
            Assert.Equal("first:news:own:1:alice", Next());
            Assert.Equal("second:own", Next());

            _bob.SendMessage("line1\nline2\x01", "news", "", -1, 0, false);
            // Bob's reference of -1 arrives as uint.MaxValue, and the newline and SOH in the text
            // pass through unchanged.
            Assert.Equal("first:news:line1\nline2\x01:" + uint.MaxValue + ":bob", Next());
            Assert.Equal("second:line1\nline2\x01", Next());
        }

        [Fact]
        public void SendReachesTheGroupAndANamedUserOnly()
        {
            var bobGets = new BlockingCollection<string>();
            _bob.SecomMsgEvent += (text, group, id, sender) => bobGets.Add(text + ":" + id + ":" + sender);
            _bob.AddInterest("orders", "", "", null);
            _bob.SendMessage("own", "orders", "bob", 9, 0, false); // once back, the server holds the interest
            // Bob's own message coming back shows the server holds his interest before alice
            // sends.
            Assert.True(bobGets.TryTake(out var own, Wait));
            Connect("alice");

            // The message for carol never reaches bob, but it still takes id 1, so bob's two
            // messages carry ids 2 and 3.
            BusinessMessaging.SendMessage("for carol", "orders", "carol");
            SecomConnection.Instance.SendMessage("for bob", "orders", "bob");
            BusinessMessaging.SendMessage("for all", "orders", "");

            Assert.True(bobGets.TryTake(out var first, Wait));
            Assert.Equal("for bob:2:alice", first);
            Assert.True(bobGets.TryTake(out var second, Wait));
            Assert.Equal("for all:3:alice", second);
        }

        [Fact]
        public void AGroupStaysWhileAnotherPartyRemainsAndGoesWhenDropped()
        {
            Connect("alice");
            var first = Subscribe("first", "news");
            Subscribe("second", "news");
            Subscribe("other", "sport");

            // The second subscriber still holds "news", so the group stays and m1 reaches it.
            first.RemoveInterest("news");
            BusinessMessaging.SendMessage("m1", "news", "");
            Assert.Equal("second:news:m1:1:alice", Next());

            // Removing the interest on the connection drops "news", so m2 is lost; m3 still has id
            // 3 because m2 used id 2.
            SecomConnection.Instance.RemoveInterest("news", "");
            BusinessMessaging.SendMessage("m2", "news", "");
            BusinessMessaging.SendMessage("m3", "sport", "");
            Assert.Equal("other:sport:m3:3:alice", Next());
        }

        [Fact]
        public void ASharedInboxServesSeveralGroups()
        {
            var connection = Connect("alice");
            // Both groups share the inbox "box" and the same handler.
            connection.AddInterest("g1", InterestGroupType.Default, Handler, "box");
            connection.AddInterest("g2", InterestGroupType.Default, Handler, "box");
            connection.SendMessage("a", "g1", "");
            connection.SendMessage("b", "g2", "");
            Assert.Equal("g1:a", Next());
            Assert.Equal("g2:b", Next());

            // A handler added to the box gets messages for every group on it, so "other" also
            // receives g2 below.
            connection.AddInterest("g3", InterestGroupType.Default, (message, group, id, sender) => _received.Add("other:" + group), "box");
            connection.SendMessage("c", "g3", "");
            Assert.Equal("g3:c", Next());
            Assert.Equal("other:g3", Next());

            // Removing g1 with Handler leaves Handler on the box, since g2 still reaches it.
            connection.RemoveInterest("g1", Handler);
            connection.SendMessage("d", "g2", "");
            Assert.Equal("g2:d", Next());
            Assert.Equal("other:g2", Next());
        }

        [Fact]
        public void ALostConnectionIsReportedAndReConnectRestoresTheInterests()
        {
            var errors = new BlockingCollection<int>();
            var reconnected = new ManualResetEventSlim();
            var connection = Connect("alice");
            connection.ErrorMessage += errors.Add;
            connection.ReconnectionAttemptSucceeded += reconnected.Set;
            Subscribe("a", "news");
            connection.SendMessage("before", "news", "");
            Assert.Equal("a:news:before:1:alice", Next());

            var port = _server.Port;
            // Stopping the server is reported through ErrorMessage with Transport_Lost_Connection.
            _server.Dispose();
            Assert.True(errors.TryTake(out var code, Wait));
            Assert.Equal((int) TransportCode.Transport_Lost_Connection, code);

            _server = new SecomServer(port);
            // The interest in "news" is not added again, yet "after" arrives, so ReConnect
            // restores it; the id goes on from 2.
            connection.ReConnect();
            Assert.True(reconnected.Wait(Wait));
            connection.SendMessage("after", "news", "");
            Assert.Equal("a:news:after:2:alice", Next());
        }

        [Fact]
        public void NothingPassesAfterStopAllMessagesAndDestroyGivesANewInstance()
        {
            var connection = Connect("alice");
            Subscribe("a", "news");
            // After StopAllMessages nothing arrives for 500 ms, whether bob or alice sends.
            connection.StopAllMessages();
            _bob.SendMessage("late", "news", "", 1, 0, false);
            connection.SendMessage("late too", "news", "");
            Assert.False(_received.TryTake(out _, 500));

            SecomConnection.DestroyInstance();
            // DestroyInstance makes the next Instance a new object.
            Assert.NotSame(connection, SecomConnection.Instance);
        }

        [Fact]
        public void WithNoServerTheLogonFailsAfterAMinute()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint) listener.LocalEndpoint).Port;
            // The listener is stopped, so the port is free and nothing accepts connections on it.
            listener.Stop();
            var failed = new ManualResetEventSlim();
            var succeeded = false;
            SecomConnection.Instance.ConnectionAttemptFailed += failed.Set;
            SecomConnection.Instance.ConnectionAttemptSucceeded += () => succeeded = true;

            SecomConnection.Instance.Connect("alice", "key", "127.0.0.1", port, 300);

            // The failure must not come within 50 seconds but must come within the next 20, so
            // between 50 and 70 seconds.
            Assert.False(failed.Wait(50000));
            Assert.True(failed.Wait(20000));
            Assert.False(succeeded);
        }
    }
}

/*
 * Runs an in-process server on port 0, so the system picks a free port that Port reads back, and
 * two controls connected to it. Bob subscribes and sends himself an empty data block. Its return
 * shows the server has handled his earlier frames, since one connection's frames are served in
 * order. The test then checks that alice's bytes, group, id and name reach bob, and that bob's
 * acknowledgement reaches alice as the id.
 */
using System;
using System.Collections.Concurrent;
using CALRIRIX.SecomMock.Server;
using Xunit;

namespace CALRIRIX.Messaging.Tests
{
    public class FakeSecomControlTests
    {
        [Fact]
        public void TheControlReRaisesItsClientsDataAndDeliveredEvents()
        {
            // Disposal runs in reverse: bob, then alice, then the server.
            using (var server = new SecomServer(0))
            using (var alice = new FakeSecomControl { strUsername = "alice" })
            using (var bob = new FakeSecomControl { strUsername = "bob" })
            {
                var data = new BlockingCollection<string>();
                var delivered = new BlockingCollection<int>();
                alice.SecomDeliveredEvent += delivered.Add;
                bob.SecomDataEvent += (array, group, id, sender) => data.Add(BitConverter.ToString((byte[]) array) + " " + group + " " + id + " " + sender);
                alice.Connect("127.0.0.1", "SESSION", server.Port, 300, true, true);
                bob.Connect("127.0.0.1", "SESSION", server.Port, 300, true, true);
                bob.AddInterest("files", "", "", null);
                bob.SendData(new byte[0], "files", "bob", 1, 0); // once back, the server holds the interest
                Assert.True(data.TryTake(out var own, 5000));

                alice.SendData(new byte[] { 1, 0, 255 }, "files", "", 42, 0);
                Assert.True(data.TryTake(out var got, 5000));
                // BitConverter.ToString writes hyphen-separated hex. The sender "alice" is the
                // server's record of her logon, since her SendData named no user.
                Assert.Equal("01-00-FF files 42 alice", got);

                bob.Delivered("files", 42, "alice");
                // The DeliveredEvent carries only the id, 42, that bob acknowledged.
                Assert.True(delivered.TryTake(out var id, 5000));
                Assert.Equal(42, id);
            }
        }
    }
}

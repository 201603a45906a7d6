// The example: connects to the message server at host as user, subscribes to group, sends text to
// it and prints the message that comes back.  mono Example.exe host user group text
using System;
using System.Threading;

namespace CALRIRIX.Messaging.Example
{
    /// <summary>
    /// Returns 2 for wrong usage, 1 when the logon fails or nothing comes back within the wait, and
    /// 0 when the text is received.
    /// </summary>
    internal static class Program
    {
        private static int Main(string[] args)
        {
            if (args.Length != 4)
            {
                Console.WriteLine("usage: mono Example.exe host user group text");
                return 2;
            }
            string host = args[0], user = args[1], group = args[2], text = args[3];

            // The logon result arrives as an event. Both handlers are subscribed before Connect,
            // so neither outcome can be missed. Either handler releases the wait, and only the
            // success handler sets connected, which tells the two apart.
            var logon = new ManualResetEvent(false);
            bool connected = false;
            SecomConnection.Instance.ConnectionAttemptSucceeded += () => { connected = true; logon.Set(); };
            SecomConnection.Instance.ConnectionAttemptFailed += () => logon.Set();
            Console.WriteLine("Connecting to {0} as {1}...", host, user);
            SecomConnection.Instance.Connect(user, "", host);
            logon.WaitOne();
            if (!connected)
            {
                Console.WriteLine("Connection attempt failed");
                // The connection is torn down on each exit path once Connect has been called.
                SecomConnection.DestroyInstance();
                return 1;
            }

            var received = new ManualResetEvent(false);
            // The callback runs whenever a message arrives for an interest of this instance. It
            // prints the message and releases the wait below.
            var messaging = new BusinessMessaging((message, fromGroup, messageId, sender) =>
            {
                Console.WriteLine("Received on {0}, id {1}, from {2}: {3}", fromGroup, messageId, sender, message);
                received.Set();
            });
            // The interest is added before the send, so the text, addressed to the group, can come
            // back to this user.
            messaging.AddInterest(group, InterestGroupType.Default);
            BusinessMessaging.SendMessage(text, group, "");
            // The wait lasts 10000 ms (ten seconds); answered decides the exit code.
            bool answered = received.WaitOne(10000);
            if (!answered)
                Console.WriteLine("No message came back");

            SecomConnection.DestroyInstance();
            return answered ? 0 : 1;
        }
    }
}

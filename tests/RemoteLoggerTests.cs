/*
 * Tests RemoteLogger against a SecomServer started for each test. The constructor logs the
 * SecomConnection singleton on as UsrManager, waits for success, and subscribes a
 * BusinessMessaging handler to the Management group that puts each message's text into _received.
 * Next takes one message or fails after 5 seconds. Each test sets ServerConnected itself, and
 * Dispose turns it off again and destroys the singleton, because xUnit builds a new instance for
 * every test while RemoteLogger.Instance lives on.
 */
using System;
using System.Collections.Concurrent;
using System.Threading;
using CALRIRIX.Messaging.RemoteLogging;
using CALRIRIX.SecomMock.Server;
using L2.GeneralFunctionLibrary.LocalConfig;
using Xunit;

namespace CALRIRIX.Messaging.Tests
{
    /// <summary>
    /// The connection logs on as UsrManager with interest in the management group, so it receives
    /// what the remote logger sends.
    /// </summary>
    public class RemoteLoggerTests : IDisposable
    {
        /// <summary>
        /// Port 0 lets the server pick a free port, read back through Port.
        /// </summary>
        private readonly SecomServer _server = new SecomServer(0);
        private readonly BlockingCollection<string> _received = new BlockingCollection<string>();

        public RemoteLoggerTests()
        {
            var connected = new ManualResetEventSlim();
            // The handler is attached before Connect so a fast logon is not missed.
            SecomConnection.Instance.ConnectionAttemptSucceeded += connected.Set;
            SecomConnection.Instance.Connect("UsrManager", "key", "127.0.0.1", _server.Port, 300);
            Assert.True(connected.Wait(5000));
            // The handler keeps only the message text; group, id and sender are ignored.
            new BusinessMessaging((message, group, id, sender) => _received.Add(message)).AddInterest(InterestGroupName.Management, "");
        }

        public void Dispose()
        {
            // RemoteLogger.Instance outlives this test object, so its flag is reset here.
            RemoteLogger.Instance.ServerConnected = false;
            SecomConnection.DestroyInstance();
            _server.Dispose();
        }

        private string Next()
        {
            Assert.True(_received.TryTake(out var message, 5000), "nothing received");
            return message;
        }

        [Fact]
        public void LogPerformanceSendsAFixUserMessageToTheManagementGroup()
        {
            RemoteLogger.Instance.ServerConnected = true;
            RemoteLogger.Instance.LogPerformance("ACC1", "took 5 ms");
            // Each field is tag=value ended by SOH (\x01); 35=UMSG marks a user message, and 5005
            // carries the L2 version from local config.
            Assert.Equal("35=UMSG\x01" + "1=ACC1\x01" + "5001=Exception\x01" + "5002=Performance Tracker\x01" +
                         "5003=Remote log message\x01" + "5004=took 5 ms\x01" + "5005=" + LocalConfigAccess.L2Version + "\x01", Next());
        }

        [Fact]
        public void LogSendsAtMostOnceIn30SecondsWhileTheOthersSendEachTime()
        {
            RemoteLogger.Instance.ServerConnected = true;
            // The exception text follows the message after a newline in field 5004.
            RemoteLogger.Instance.Log("ACC1", "first", MessageType.Inconsistency, typeof(RemoteLoggerTests), new InvalidOperationException("boom"));
            // By the test's name this second Log call falls inside the 30-second window, so only
            // two service-details messages follow it.
            RemoteLogger.Instance.Log("ACC1", "second", MessageType.Info, typeof(RemoteLoggerTests), null);
            RemoteLogger.Instance.LogClientDetailsService("ACC1", "details");
            // The third argument replaces the default "Client Details" in field 5002.
            RemoteLogger.Instance.LogClientDetailsService("ACC1", "details again", "Client");

            var first = Next();
            Assert.Contains("5001=Inconsistency\x01" + "5002=CALRIRIX.Messaging.Tests.RemoteLoggerTests\x01", first);
            Assert.Contains("5004=first\nSystem.InvalidOperationException: boom\x01", first);
            Assert.Contains("5002=Client Details\x01" + "5003=Remote log message\x01" + "5004=details\x01", Next());
            Assert.Contains("5002=Client\x01", Next());
        }

        [Fact]
        public void NothingIsSentWhileTheServerIsNotConnected()
        {
            RemoteLogger.Instance.ServerConnected = false;
            // These calls send nothing while ServerConnected is false, so the first message taken
            // is "shown".
            RemoteLogger.Instance.LogPerformance("ACC1", "hidden");
            RemoteLogger.Instance.LogClientDetailsService("ACC1", "hidden");
            RemoteLogger.Instance.ServerConnected = true;
            RemoteLogger.Instance.LogPerformance("ACC1", "shown");
            Assert.Contains("5004=shown\x01", Next());
        }
    }
}

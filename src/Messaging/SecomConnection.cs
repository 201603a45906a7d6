/*
 * Keeps one process-wide connection to a messaging control, logs on in the background and routes
 * each incoming message by group to a channel inbox. Connect stores the URL, port and timeout,
 * wires the control's events and starts a BackgroundWorker. That worker retries the logon once a
 * second for up to a minute and raises a success or failure event. ReConnect runs the same loop
 * and, on success, re-adds every interest kept in the recovery list. AddInterest and
 * RemoveInterest keep the callback table, recovery list and interest counter in step under a lock
 * on the table. StopAllMessages sets a flag that turns later sends, interest changes and incoming
 * messages into no-ops until the next logon.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;
using SECOMCONTROLBLUELib;
using L2.GeneralFunctionLibrary.LocalConfig;
using System.Globalization;
using System.Linq;
using L2.GeneralFunctionLibrary.Logger;

namespace CALRIRIX.Messaging
{
    /// <summary>
    /// Shared signature for the control's message event, the UDP listener's event and the callbacks
    /// held by channel inboxes.
    /// </summary>
    public delegate void DataMessageDelegate(string strMsgText, string strGroupID, int dwMsgRefNum, string fromUser);

    /// <summary>
    /// Receives only the error number; the control's error text is logged and not passed on.
    /// </summary>
    public delegate void ErrorMessageDelegate(int errorCode);

    public sealed partial class SecomConnection : IDisposable
    {
        #region Members

        private static readonly Logger _logger = new Logger(typeof(SecomConnection));
        /// <summary>
        /// Volatile so the double-checked lock in Instance never hands out a reference before the
        /// constructor has finished.
        /// </summary>
        private static volatile SecomConnection _instance;
        /// <summary>
        /// Guards both lazy creation in Instance and teardown in DestroyInstance.
        /// </summary>
        private static readonly object _singletonPadlock = new object();
        /// <summary>
        /// Stored by Connect and reused by every logon attempt, including retries and ReConnect.
        /// </summary>
        private int _timeout;
        private int _port;
        private string _url = string.Empty;
        /// <summary>
        /// Reference number passed with each send. It starts at 1 and advances after every
        /// SendMessage call, except a call made while connected but stopped.
        /// </summary>
        private int _messageCount = 1;
        /// <summary>
        /// Set together with _secomMsg to the same control object in Connect: this view is used for
        /// calls, the other for event subscriptions.
        /// </summary>
        private ISecomControl _secomCtrl;
        private ISecomMsgEvent_Event _secomMsg;
        /// <summary>
        /// Number of groups in the callback table; StopAllMessages skips RemoveAllInterests when it
        /// is zero.
        /// </summary>
        private long _interestCounter;
        /// <summary>
        /// Set by the logon worker once the control's Connect returns, and reset by each
        /// ConnectRetry. It ends the retry loop and gates SendMessage, both RemoveInterest
        /// overloads and StopAllMessages.
        /// </summary>
        private bool _alreadyConnected;

        /// <summary>
        /// Maps a group to the inbox that receives its messages; several groups may point at one
        /// shared inbox. The dictionary itself is the lock for all interest changes and lookups.
        /// </summary>
        private readonly Dictionary<string, SECOMChannelInbox> _interestCallbackTable =
            new Dictionary<string, SECOMChannelInbox>();

        /// <summary>
        /// Group to interest type, replayed by ReestablishInterests after a reconnect.
        /// </summary>
        private readonly Dictionary<string, string> _recoveryListOfInterests = new Dictionary<string, string>();
        private readonly object _reconnectPadlock = new object();

        /// <summary>
        /// Worker of the most recent logon attempt; replaced on every ConnectRetry.
        /// </summary>
        private BackgroundWorker _worker;
        /// <summary>
        /// Set by StopAllMessages and cleared by ConnectRetry.
        /// </summary>
        private bool _stopMessages;
        /// <summary>
        /// Stays null when no UDP port is configured.
        /// </summary>
        private UDPMessageListener _udpChannel = null;
        /// <summary>
        /// Inboxes keyed by box name, so different groups given the same box name share one inbox.
        /// </summary>
        private Dictionary<string, SECOMChannelInbox> _sharedBoxes = new Dictionary<string, SECOMChannelInbox>();
        /// <summary>
        /// Set by ReConnect; while true, a successful logon takes the reconnection path.
        /// </summary>
        private bool _reconnecting;

        /// <summary>
        /// These events are raised from the logon worker's background thread, not from the thread
        /// that called Connect.
        /// </summary>
        public event ErrorMessageDelegate ErrorMessage;
        public event MethodInvoker ConnectionAttemptFailed;
        public event MethodInvoker ConnectionAttemptSucceeded;
        public event MethodInvoker ReconnectionAttemptSucceeded;

        #endregion

        #region Constructors

        /// <summary>
        /// Double-checked lock: the first access runs the private constructor, which may start the
        /// UDP listener.
        /// </summary>
        public static SecomConnection Instance
        {
            get
            {
                if (_instance == null)
                {
                    lock (_singletonPadlock)
                    {
                        if (_instance == null)
                        {
                            _instance = new SecomConnection();
                        }
                    }
                }

                return _instance;
            }
        }

        /// <summary>
        /// Disposes and clears the instance under the same lock, so the next Instance access builds
        /// a fresh connection.
        /// </summary>
        public static void DestroyInstance()
        {
            lock (_singletonPadlock)
            {
                if (_instance != null)
                {
                    _instance.Dispose();
                    _instance = null;
                }
            }
        }

        /// <summary>
        /// Constructor - start listening for UDP messages if a listener port
        /// has been configured.
        /// </summary>
        private SecomConnection()
        {
            // Returns 0 when the registry value is missing or unreadable, in which case no UDP
            // listener is created.
            int port = UDPMessageListener.GetPortNumber();
            if (port != 0)
            {
                _udpChannel = new UDPMessageListener();
                // UDP messages enter through the same handler as the control's messages, so both
                // are filtered and routed to inboxes in the same way.
                _udpChannel.OnMessageReceived += new DataMessageDelegate(SecomCtrlSecomMsgEvent);
                _udpChannel.Start(port);
            }
        }

        #endregion

        #region Event methods - map the events to the class event
        /// <summary>
        /// SecomCtrlSecomMsgEvent - event to catch an incoming message and
        /// hand it to the channel inbox of its group.
        /// </summary>
        private void SecomCtrlSecomMsgEvent(string strMsgText, string strGroupID, int dwMsgRefNum, string fromUser)
        {
            // After StopAllMessages, incoming messages are dropped before any routing.
            if (_stopMessages)
                return;

            // Forces en-GB for both the current culture and the UI culture on the delivering
            // thread. Anything run from the inbox on that thread then formats and parses with
            // those rules. The culture is only reassigned when its name differs.
            if (System.Threading.Thread.CurrentThread.CurrentCulture.Name != "en-GB")
            {
                //Create the en-GB culture.
                var lv_CurrentCulture = new CultureInfo("en-GB");

                //Sets the culture of current thread.
                System.Threading.Thread.CurrentThread.CurrentUICulture = System.Threading.Thread.CurrentThread.CurrentCulture = lv_CurrentCulture;
            }

            if (Logger.IsDebugEnabled())
                _logger.Debug("SecomConnection::SecomMsgEvent - " + strMsgText + " " + strGroupID + " " + fromUser);
            
            SECOMChannelInbox box;
            // The lookup is locked because interest changes modify the table from other threads.
            // The inbox is called outside the lock, and messages for groups with no inbox are
            // dropped silently.
            lock (_interestCallbackTable)
            {
                _interestCallbackTable.TryGetValue(strGroupID, out box);
            }
            if (box != null)
            {
                box.AddMessage(strMsgText, strGroupID, dwMsgRefNum, fromUser);
            }
        }

        /// <summary>
        /// SecomCtrlSecomErrorEvent - Method to catch any error return from
        /// the other library, and throw the new error event containing the
        /// code
        /// </summary>
        /// <param name="lErrNo">Integer</param>
        /// <param name="strErrMsg">String</param>
        //returns nothing
        private void SecomCtrlSecomErrorEvent(int lErrNo, string strErrMsg)
        {
            _logger.Debug("SecomConnection::m_secomCtrl_SecomErrorEvent - " + strErrMsg);
            // Copying the delegate first means a handler unsubscribing between the null check and
            // the call cannot cause a null invocation.
            var myEvent = ErrorMessage;
            if (myEvent != null)
                myEvent(lErrNo);
        }

        /// <summary>
        /// OnSecomCtrlSecomDataEvent - Method to catch any data coming back,
        /// the data is only logged
        /// </summary>
        /// <param name="dataArray"></param>
        /// <param name="strGroupID"></param>
        /// <param name="dwMsgRefNum"></param>
        /// <param name="fromUser"></param>
        private void OnSecomCtrlSecomDataEvent(object dataArray, string strGroupID, int dwMsgRefNum, string fromUser)
        {
            // Data payloads are not forwarded anywhere; only the group and user are logged.
            _logger.Debug("SecomConnection::OnSecomCtrlSecomDataEvent - " + strGroupID + " " + fromUser);
        }

        /// <summary>
        /// OnSecomCtrlSecomDeliveredEvent - Return event method, when we try
        /// to return a message to a secom box - we don't process these yet!
        /// </summary>
        private void OnSecomCtrlSecomDeliveredEvent(int dwMsgRefNum)
        {
            // Delivery confirmations are logged and otherwise ignored.
            _logger.Debug("SecomConnection::OnSecomCtrlSecomDeliveredEvent");
        }

        #endregion


        #region SecomControlMethods

        /// <summary>
        /// Connect - attempt to connect to a given secom box, with the
        /// predefined server port and timeout values
        /// </summary>
        /// <param name="name">String</param>
        /// <param name="key">String</param>
        /// <param name="url">String</param>
        public void Connect(string name, string key, string url)
        {
           
            // Uses a fixed default port and timeout for the background logon.
            Connect(name, key, url, 2061, 300);
        }

        /// <summary>
        /// Connect - attempt to connect to a given secom box on the given server port, with the
        /// given timeout; the logon goes on in the background
        /// </summary>
        public void Connect(string name, string key, string url, int port, int timeout)
        {
            // Saved for the worker, which reads these on every attempt.
            _url = url;
            _port = port;
            _timeout = timeout;
            // Each Connect call builds a new control object and subscribes this connection's
            // handlers to it.
            var control = new FakeSecomControl();
            control.strUsername = name;
            control.strKey = key;
            _secomCtrl = control;
            _secomMsg = control;
            // Handlers are attached before the logon starts, so events raised during logon are not
            // missed.
            _secomMsg.SecomMsgEvent += SecomCtrlSecomMsgEvent;
            _secomMsg.SecomErrorEvent += SecomCtrlSecomErrorEvent;
            _secomMsg.SecomDataEvent += OnSecomCtrlSecomDataEvent;
            _secomMsg.SecomDeliveredEvent += OnSecomCtrlSecomDeliveredEvent;
            // Starts the logon without touching _reconnecting, so a first connect raises
            // ConnectionAttemptSucceeded.
            Connect();
        }

        private void Connect()
        {
            ConnectRetry();
        }

        /// <summary>
        /// The flag makes a successful logon re-add the saved interests and raise
        /// ReconnectionAttemptSucceeded instead of ConnectionAttemptSucceeded.
        /// </summary>
        public void ReConnect()
        {
            _reconnecting = true;
            ConnectRetry();
        }

        private void ConnectRetry()
        {
            // Clearing both flags lets the loop try again and re-enables message traffic,
            // including after StopAllMessages.
            _alreadyConnected = false;
            _stopMessages = false;
            _worker = new BackgroundWorker();
            _worker.DoWork += LogonWorker;
            _worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(LogonWorker_RunWorkerCompleted);
            // The start time goes in as the worker argument; the loop measures its one-minute
            // budget from it.
            _worker.RunWorkerAsync(DateTime.Now);
        }

        /// <summary>
        /// Runs once DoWork returns, whether it succeeded, gave up or threw.
        /// </summary>
        void LogonWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            Logger.LogDebug("Disposing worker thread");
            _worker.Dispose();
        }

        private void LogonWorker(object sender, DoWorkEventArgs e)
        {
            while (true)
            {
                // Each pass exits at once if already connected, and gives up once a minute has
                // passed since the start time.
                _logger.Debug("SecomConnection.LogonWorker - _alreadyConnected {0}", _alreadyConnected);

                // we are already connected, maybe someone called connect when not previously disconnected!
                if (_alreadyConnected)
                    return;

                // if we tried for a minute, go back without connecting....
                if (((DateTime.Now.Ticks - ((DateTime) e.Argument).Ticks)/TimeSpan.TicksPerMinute) >= 1)
                {
                    //we have waited long enough and failed to connect
                    try
                    {
                        // Reached when the whole minutes since the start time, found by integer
                        // division of ticks, reach 1. For example, 59.9 seconds gives 0 and
                        // another try, while 61 seconds gives 1. With one-second sleeps between
                        // attempts, that is roughly sixty tries.
                        _logger.Error("SecomConnection.LogonWorker - Connection Attempt Failed!");
                        var connectionAttemptFailed = ConnectionAttemptFailed;
                        if (connectionAttemptFailed != null)
                        {
                            // Handler exceptions are caught and logged, so the worker still
                            // finishes normally.
                            connectionAttemptFailed();
                            _logger.Debug("SecomConnection.LogonWorker - ConnectionAttemptFailed delegate called");
                        }
                        else
                        {
                            _logger.Debug("SecomConnection.LogonWorker - ConnectionAttemptFailed delegate is null");
                        }
                    }
                    catch (Exception ex)
                    {
                        _logger.Error("Exception while cleaning up after connection error {0}", ex);
                    }

                    return;
                }

                try
                {
                    // Blocks until the control connects or throws; any throw falls to the catch
                    // below and triggers another try.
                    _secomCtrl.Connect(_url, "SESSION", _port, _timeout, true, true);
                    _alreadyConnected = true;

                    if (!_reconnecting)
                    {
                        _logger.Info("SecomConnection.LogonWorker - Connection Attempt Succeeded");
                        var connectionAttemptSucceeded = ConnectionAttemptSucceeded;
                        if (connectionAttemptSucceeded != null)
                        {
                            connectionAttemptSucceeded();
                            _logger.Debug("SecomConnection.LogonWorker - ConnectionAttemptSucceeded delegate called");
                        }
                        else
                        {
                            _logger.Debug("SecomConnection.LogonWorker - ConnectionAttemptSucceeded delegate is null");
                        }
                    }
                    else
                    {
                        _logger.Info("SecomConnection.LogonWorker - Reconnection Attempt Succeeded");
                        // Interests are restored before ReconnectionAttemptSucceeded fires, so its
                        // handlers see the subscriptions already in place.
                        ReestablishInterests();

                        var reconnectionAttemptSucceeded = ReconnectionAttemptSucceeded;

                        if(reconnectionAttemptSucceeded != null)
                        {
                            reconnectionAttemptSucceeded();
                            _logger.Debug("SecomConnection.LogonWorker - ReconnectionAttemptSucceeded delegate called");
                        }
                        else
                        {
                            _logger.Debug("SecomConnection.LogonWorker - ReconnectionAttemptSucceeded delegate is null");
                        }
                    }

                }
                catch (Exception ex)
                {
                    // This also catches exceptions thrown by the success handlers. Because
                    // _alreadyConnected is already true by then, the next pass returns without
                    // another logon.
                    _logger.Error("SecomConnection::LogonWorker - Exception Thrown{0} {1}{2} URL: {3} Port: {4}", Environment.NewLine, ex, Environment.NewLine, _url, _port);

                    // One second between attempts; the time limit is checked again at the top of
                    // the loop.
                    System.Threading.Thread.Sleep(1000);
                    continue;
                }
                
                // Success ends the worker.
                return;
            }
        }

        /// <summary>
        /// Clears every interest on the control first, ignoring failure, then re-adds each saved
        /// group with its type. A group that fails is logged and stays in both tables. Inboxes are
        /// not touched, so existing callbacks resume once the group is re-added.
        /// </summary>
        private void ReestablishInterests()
        {
            try
            {
                _secomCtrl.RemoveAllInterests();
            }
            catch (Exception ex)
            {
                _logger.Debug("SecomConnection::ReestablishInterests - RemoveAllInterests Exception Thrown\n{0} ", ex);
            }

            // Locking the callback table also guards the recovery list, because AddInterest and
            // RemoveInterest change both under this same lock.
            lock (_interestCallbackTable)
            foreach (var interest  in _recoveryListOfInterests.Keys)
            {
                try
                {
                    _secomCtrl.AddInterest(interest, _recoveryListOfInterests[interest], "", null);
                }
                catch (Exception ex)
                {
                    _logger.Debug("SecomConnection::ReestablishInterests - AddInterest Exception Thrown " + interest + "\n{0}", ex);
                }
                    
            }
        }

        /// <summary>
        /// Disconnect - attempt to disconnect from the secom server
        /// </summary>
        private void Disconnect()
        {
            // Errors from the control are only logged, so StopAllMessages and Dispose carry on.
            try
            {
                _secomCtrl.Disconnect();
            }
            catch (Exception e)
            {
                _logger.Debug("SecomConnection::Disconnect - Exception Thrown\n{0}", e);
            }
        }

        // if we are adding interests, check whether it already exists as a shared box
        // otherwise create it
        public void AddInterest(string interestGroup, string interestType, DataMessageDelegate callback, string boxName)
        {
            // If the group already has an inbox, the callback is added to it without contacting
            // the control. Otherwise the group is subscribed on the control and, only on success,
            // bound to the inbox named boxName. That inbox is created with this callback on first
            // use, or given the callback once if it already exists. A failed subscription records
            // nothing, so a later call tries again.
            if (_stopMessages)
                return;
            
            lock (_interestCallbackTable)
            {
                if (_interestCallbackTable == null)
                    return;

                SECOMChannelInbox box;
                if (_interestCallbackTable.TryGetValue(interestGroup, out box))
                {
                    //we should check to see if we have already created this channel, if we have give it the
                    //new interested party, if we havent then create it
                    box.AddInterestedParty(callback);
                }
                else
                {
                    bool problem = false;

                    try
                    {
                        // The control is called first; if it throws, none of the three tables
                        // change.
                        _secomCtrl.AddInterest(interestGroup, interestType, string.Empty, null);
                    }
                    catch (Exception ex)
                    {
                        _logger.Debug("SecomConnection::AddInterest - Exception Thrown " + interestGroup + "\n{0}", ex);
                        problem = true;
                    }

                    if (!problem)
                    {
                        SECOMChannelInbox newbox;
                        // do we have a shared box ?
                        if (_sharedBoxes.TryGetValue(boxName, out newbox) == false)
                        {
                            newbox = new SECOMChannelInbox(boxName, callback);
                            _sharedBoxes.Add(boxName, newbox);
                        }
                        else
                        {
                            newbox.AddInterestedPartyOnce(callback);
                        }
                        // All three structures change together, keeping the counter equal to the
                        // table size.
                        _interestCallbackTable.Add(interestGroup, newbox);
                        _recoveryListOfInterests.Add(interestGroup, interestType);
                        _interestCounter++;
                    }
                }
            }
        }

        /// <summary>
        /// Same flow as the overload above, except each new group gets its own inbox named after
        /// the group.
        /// </summary>
        public void AddInterest(string interestGroup, string interestType, DataMessageDelegate callback)
        {
            if (_stopMessages)
                return;
            
            lock (_interestCallbackTable)
            {
                if (_interestCallbackTable == null)
                    return;

                SECOMChannelInbox box;
                if (_interestCallbackTable.TryGetValue(interestGroup, out box))
                {
                    //we should check to see if we have already created this channel, if we have give it the
                    //new interested party, if we havent then create it
                    box.AddInterestedParty(callback);
                }
                else
                {
                    bool problem = false;

                    try
                    {
                        _secomCtrl.AddInterest(interestGroup, interestType, string.Empty, null);
                    }
                    catch (Exception ex)
                    {
                        _logger.Debug("SecomConnection::AddInterest - Exception Thrown " + interestGroup + "\n{0}", ex);
                        problem = true;
                    }

                    if (!problem)
                    {
                        _interestCallbackTable.Add(interestGroup, new SECOMChannelInbox(interestGroup, callback));
                        _recoveryListOfInterests.Add(interestGroup, interestType);
                        _interestCounter++;
                    }
                }
            }
        }

        // can only remove an interest of a shard box when there's not going to be any more interested parties left
        // a box that other groups share keeps the party for them and loses this group alone
        public void RemoveInterest(string interestGroup, DataMessageDelegate callback)
        {
            // An inbox shared by more than one group is unsubscribed for this group at once, and
            // the callback stays on it for the others. An unshared inbox loses the callback first,
            // and the group is only unsubscribed when no interested parties remain.
            if (_stopMessages)
                return;
            
            lock (_interestCallbackTable)
            {
                // Nothing is removed while not connected.
                if (_alreadyConnected == false)
                    return;
                
                if (_interestCallbackTable == null)
                    return;

                SECOMChannelInbox box;
                if (_interestCallbackTable.TryGetValue(interestGroup, out box))
                {
                    // Counts table entries that point at this same inbox. For example, X
                    // referenced by groups A and B gives 2, so it is shared.
                    bool shared = _interestCallbackTable.Values.Count(b => b == box) > 1;
                    if (!shared)
                        box.RemoveInterestedParty(callback);
                    if (shared || !box.AnyInterestedParties)
                    {
                        try
                        {
                            _secomCtrl.RemoveInterest(interestGroup);
                        }
                        catch (Exception ex)
                        {

                            _logger.Debug("SecomConnection::RemoveInterest - Exception Thrown " + interestGroup + "\n{0}", ex);
                        }
                        
                        // Tables are updated even if the control's RemoveInterest threw.
                        _interestCallbackTable.Remove(interestGroup);
                        _recoveryListOfInterests.Remove(interestGroup);
                        _interestCounter--;
                    }
                }
            }
        }

        /// <summary>
        /// SendMessage - method to send a string message to a given interest group, 
        /// and optionally, a user name, with a timeout of 10000 - do not want to
        /// return a message delivered value.
        /// </summary>
        /// <param name="message">String</param>
        /// <param name="group">String</param>
        /// <param name="user">String</param>
        public void SendMessage(string message, string group, string user)
        {
            // Sends only while connected and not stopped. A send failure is only logged, so the
            // caller never sees it.
            if (_alreadyConnected)
            {
                if (_stopMessages)
                    return;

                _logger.Debug("SecomConnection::SendMessage - PreSend: " + group + " : " + message + " : " + user);

                try
                {
                    _secomCtrl.SendMessage(message, group, user, _messageCount, 10000, false);
                }
                catch (Exception e)
                {
                    _logger.Debug("SecomConnection::SendMessage - Exception Thrown : " + group + " : " + message + " : " + user + "\n{0}", e);
                }

                _logger.Debug("SecomConnection::SendMessage - PostSend: " + group + " : " + message + " : " + user);
            }
            
            // Runs whether or not a send happened; only the connected-but-stopped return skips it.
            _messageCount++;
        }

        /// <summary>
        /// StopAllMessages - we need to disconnect and cancel
        /// any interests before the server tries to send us data or error messages
        /// which would crash the program.
        /// </summary>                
        public void StopAllMessages()
        {
            // The flag is set first, so incoming messages and interest changes stop before the
            // disconnect starts. Tables and the recovery list are kept, so a later ReConnect can
            // restore the interests.
            _logger.Debug("SecomConnection::StopAllMessages - Stopping All In/Out Messages");
            _stopMessages = true;
            if (_alreadyConnected)
            {
                // Only calls RemoveAllInterests when groups remain registered.
                if (_interestCounter > 0) // if 0,  we have removed them individually
                {
                    _logger.Debug("SecomConnection::StopAllMessages - Removing All Interests");
                    try
                    {
                        _secomCtrl.RemoveAllInterests();
                    }
                    catch (Exception e)
                    {
                        _logger.Debug("SecomConnection::StopAllMessages - m_secomCtrl.RemoveAllInterests Exception Thrown\n{0}", e);
                    }
                    _logger.Debug("SecomConnection::StopAllMessages - Removing All Interests - DONE");
                }
                _logger.Debug("SecomConnection::StopAllMessages - Calling Disconnect");
                Disconnect();
                _logger.Debug("SecomConnection::StopAllMessages - Calling Disconnect - DONE");
            }
        }

        #endregion

        /// <summary>
        /// Dispose - stops all messages, the UDP listener and the control
        /// </summary>
        public void Dispose()
        {
            // Stops messaging and disconnects first, then stops the UDP listener, which waits up
            // to five seconds for its reader thread. Finally it disposes the control if that
            // object supports IDisposable.
            StopAllMessages();
            if (_udpChannel != null)
            {
                _udpChannel.Stop();
                _udpChannel = null;
            }
            var control = _secomCtrl as IDisposable;
            if (control != null)
                control.Dispose();
        }

        /// <summary>
        /// Unlike the callback overload, this drops the group from the control and the tables
        /// regardless of other callbacks on its inbox.
        /// </summary>
        public void RemoveInterest(string interestGroup, string p_2)
        {

            if (_stopMessages)
                return;
            
            lock (_interestCallbackTable)
            {
                if (_alreadyConnected == false)
                    return;
                
                if (_interestCallbackTable == null)
                    return;

                SECOMChannelInbox box;
                if (_interestCallbackTable.TryGetValue(interestGroup, out box))
                {
                    try
                    {
                        _secomCtrl.RemoveInterest(interestGroup);
                    }
                    catch (Exception ex)
                    {
                        _logger.Debug("SecomConnection::RemoveInterest - Exception Thrown " + interestGroup + "\n{0}", ex);
                    }
                    
                    _interestCallbackTable.Remove(interestGroup);
                    _recoveryListOfInterests.Remove(interestGroup);
                    // Decremented only when the group was found, keeping the counter equal to the
                    // table size.
                    _interestCounter--;
                }
            }
        }
    }
}

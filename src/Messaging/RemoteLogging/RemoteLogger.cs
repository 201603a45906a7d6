using System;
using System.Timers;
using L2.GeneralFunctionLibrary.Fix;
using L2.GeneralFunctionLibrary.LocalConfig;
using L2.GeneralFunctionLibrary.Logger;

namespace CALRIRIX.Messaging.RemoteLogging
{
    /// <summary>
    /// Sends log messages to Firm Admin and allows a user to write suggestions.
    /// </summary>
    public class RemoteLogger : IRemoteLogger
    {
        #region Members

        /// <summary>
        /// A static class member to provide access to the sigleton instance.
        /// </summary>
        private static volatile RemoteLogger m_logger;

        /// <summary>
        /// A static member that is used to synchronize the access to static constructor.
        /// </summary>
        private static object m_lock = new object();

        /// <summary>
        /// A member that counts the time between the suggestions/messages sent from the client.
        /// </summary>
        private Timer m_timer;

        /// <summary>
        /// True if connected.
        /// </summary>
        private bool m_serverConn;

        #endregion
        #region Constructors

        /// <summary>
        /// Gets access to the singleton instance.
        /// </summary>
        public static RemoteLogger Instance
        {
            // Double-checked locking. The volatile field makes the second null test see a fully
            // built instance from another thread.
            get
            {
                if (m_logger == null)
                {
                    lock (m_lock)
                    {
                        if (m_logger == null)
                        {
                            m_logger = new RemoteLogger();
                        }
                    }
                }
                return m_logger;
            }
        }

        /// <summary>
        /// Initializes a new instance of the RemoteLogger class.
        /// </summary>
        private RemoteLogger()
        {
            // One-shot 30-second window. With AutoReset false the timer disables itself after one
            // elapse, which lets Log send its next message.
            m_timer = new Timer(30000);
            m_timer.AutoReset = false;
        }

        /// <summary>
        /// Sets ServerConnected property.
        /// </summary>
        public bool ServerConnected  
        {  
            set
            {
                lock (m_lock)
                {
                    // m_lock also guards instance creation and every send, so setting this waits
                    // for any send in progress.
                    m_serverConn = value;
                }
            }
        }

        #endregion

        /// <summary>
        /// Writes the 'Suggestion' with the specified arguments.
        /// </summary>
        /// <param name="account">The account that user is logged in.</param>
        /// <param name="message">The message to be written.</param>
        /// <param name="messageType">The type of the message.</param>
        /// <param name="component">The type of the component that the message has origined.</param>
        /// <param name="exception">An exception if the message is about an exception.</param>
        public void Log(string account, string message, MessageType messageType, Type component, Exception exception)
        {
            lock (m_lock)
            {
                // Until ServerConnected is set true, all three log methods drop messages silently.
                if (!m_serverConn) return;

                // Only the first Log call in each 30 s window is sent; the rest are only noted at
                // debug level.
                if (!m_timer.Enabled)
                {
                    FixMessage msg = new FixMessage();
                    msg.Set(FixTag.MsgType, "UMSG");
                    msg.Set(FixTag.Account, account);
                    msg.Set(FixTag.MessageType, messageType.ToString());
                    // component must not be null, because ToString on it would throw while the
                    // lock is held.
                    msg.Set(FixTag.ComponentName, component.ToString());
                    msg.Set(FixTag.MessageTitle, "Remote log message");
                    string messageToSend = message;

                    if (exception != null)
                    {
                        // Appends the exception's full text on a new line after the message.
                        messageToSend += string.Format("\n{0}", exception);
                    }

                    msg.Set(FixTag.MessageText, messageToSend);
                    msg.Set(FixTag.Version, LocalConfigAccess.L2Version);
                    string strMsg = msg.ToString();

                    try
                    {
                        // Send failures are logged locally only; callers never see them.
                        SecomConnection.Instance.SendMessage(strMsg, InterestGroupName.Management, "UsrManager");
                    }
                    catch (Exception ex)
                    {
                        Logger.LogError(string.Format("Remote logging failed.\nThe original message:\n{0}", strMsg),
                                        new Exception("Error at BusinessMessages.SendMessage.", ex));
                    }
                    
                    // The window starts even when the send above failed.
                    m_timer.Enabled = true;
                }
                else
                {
                    if (Logger.IsDebugEnabled())
                        Logger.LogDebug("A remote log message was ignored, because only 1 message per 30 seconds is allowed.");
                }
            }
        }

        /// <summary>
        /// Not throttled: every call is sent while connected, always tagged with
        /// MessageType.Exception.
        /// </summary>
        public void LogPerformance(string account, string message, string component = "Performance Tracker")
        {
            lock (m_lock)
            {
                if (!m_serverConn) return;

                // send message
                FixMessage msg = new FixMessage();
                msg.Set(FixTag.MsgType, "UMSG");
                msg.Set(FixTag.Account, account);
                msg.Set(FixTag.MessageType, MessageType.Exception.ToString());
                msg.Set(FixTag.ComponentName, component);
                msg.Set(FixTag.MessageTitle, "Remote log message");
                msg.Set(FixTag.MessageText, message);
                msg.Set(FixTag.Version, LocalConfigAccess.L2Version);
                string strMsg = msg.ToString();

                try
                {
                    SecomConnection.Instance.SendMessage(strMsg, InterestGroupName.Management, "UsrManager");
                }
                catch (Exception ex)
                {
                    Logger.LogError(string.Format("Remote logging failed.\nThe original message:\n{0}", strMsg),    
                                    new Exception("Error at BusinessMessages.SendMessage.", ex));
                }
            }
        }

        /// <summary>
        /// Same as LogPerformance except for the default component name.
        /// </summary>
        public void LogClientDetailsService(string account, string message, string component = "Client Details")
        {
            lock (m_lock)
            {
                if (!m_serverConn) return;

                // send message
                FixMessage msg = new FixMessage();
                msg.Set(FixTag.MsgType, "UMSG");
                msg.Set(FixTag.Account, account);
                msg.Set(FixTag.MessageType, MessageType.Exception.ToString());
                msg.Set(FixTag.ComponentName, component);
                msg.Set(FixTag.MessageTitle, "Remote log message");
                msg.Set(FixTag.MessageText, message);
                msg.Set(FixTag.Version, LocalConfigAccess.L2Version);
                string strMsg = msg.ToString();

                try
                {
                    SecomConnection.Instance.SendMessage(strMsg, InterestGroupName.Management, "UsrManager");
                }
                catch (Exception ex)
                {
                    Logger.LogError(string.Format("Remote logging failed.\nThe original message:\n{0}", strMsg),
                                    new Exception("Error at BusinessMessages.SendMessage.", ex));
                }
            }
        }
    }
}

using System;

namespace CALRIRIX.Messaging.RemoteLogging
{
    #region Enums

    /// <summary>
    /// This enum used for determining the type of a remote message.
    /// </summary>
    public enum MessageType
    {
        /// <summary>
        /// RemoteLogger sends these names as text via ToString, so renaming a member changes what
        /// receivers see.
        /// </summary>
        Exception,
        UserSuggestion,
        Inconsistency,
        Info
    }

    #endregion

    /// <summary>
    /// Interface for the remote loggers.
    /// </summary>
    public interface IRemoteLogger
    {
        #region methods

        /// <summary>
        /// Logs the specified message.
        /// </summary>
        /// <param name="account">The account.</param>
        /// <param name="message">The message.</param>
        /// <param name="messageType">Type of the message.</param>
        /// <param name="component">The component.</param>
        /// <param name="exception">The exception.</param>
        void Log(string account, string message, MessageType messageType, Type component, Exception exception);

        /// <summary>
        /// The default component names the source when callers give none; LogClientDetailsService
        /// differs only in this default.
        /// </summary>
        void LogPerformance(string account, string message, string component = "Performance Tracker");

        void LogClientDetailsService(string account, string message, string component = "Client Details");

        #endregion

    }
}

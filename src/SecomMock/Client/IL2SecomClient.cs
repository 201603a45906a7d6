/*
 * A client contract for the message server that FakeSecomControl forwards to. It has the same four
 * events, methods and properties as ISecomControl, minus the three Reserved members and
 * SetAlternatePort, plus IDisposable so the control can release its client.
 */
using System;
using SECOMCONTROLBLUELib;

namespace CALRIRIX.SecomMock.Client
{
    /// <summary>
    /// A client of the message server, behind FakeSecomControl: the control forwards every call and
    /// property to it and re-raises its events.
    /// </summary>
    public interface IL2SecomClient : IDisposable
    {
        event ISecomMsgEvent_SecomMsgEventEventHandler SecomMsgEvent;
        event ISecomMsgEvent_SecomErrorEventEventHandler SecomErrorEvent;
        event ISecomMsgEvent_SecomDeliveredEventEventHandler SecomDeliveredEvent;
        event ISecomMsgEvent_SecomDataEventEventHandler SecomDataEvent;

        void AddInterest(string strGroupID, string strType, string strHow, object vDetails);
        void RemoveInterest(string strGroupID);
        void RemoveAllInterests();
        void Disconnect();
        void Delivered(string strGroupID, int lMsgID, string userName);
        /// <summary>
        /// L2SecomClient reads vExtraData as the server's port and ignores strProtocol, the timeout
        /// and both flags.
        /// </summary>
        void Connect(string strWhere, string strProtocol, object vExtraData, int lTimeout, bool bAsynchronous, bool bUseMarshaledCallbacks);
        void SendMessage(string strMessage, string strGroupID, string strUsername, int lMsgID, int lTimeToLive, bool bIsImage);
        void SendData(object DataArray, string strGroupID, string strUsername, int lMsgID, int lTimeToLive);

        /// <summary>
        /// strUsername and strKey are read at logon, so they must be set before Connect.
        /// </summary>
        string strUsername { get; set; }
        string strKey { get; set; }
        bool bIsServerSide { get; set; }
        string strVersion { get; }
        bool bIsLogToCurrentDirectory { get; set; }
    }
}

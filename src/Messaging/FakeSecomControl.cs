/*
 * Stands in for the SECOM control by implementing its ISecomControl and event interfaces on top of
 * an L2SecomClient. Calls such as connect, interest, send and delivery acknowledgement go straight
 * to the client. The client's four events are raised again as this object's own events with
 * unchanged arguments, so code written against the control can run against the client. The four
 * reserved-style members have no backing and throw. Disposing releases the client and leaves the
 * field null.
 */
using System;
using SECOMCONTROLBLUELib;
using CALRIRIX.SecomMock.Client;

namespace CALRIRIX.Messaging
{
    public partial class FakeSecomControl : ISecomControl, ISecomMsgEvent_Event, IDisposable
    {
        /// <summary>
        /// Created once in the constructor and set to null by Dispose. Every method and property
        /// reads it without a null check, so any use after Dispose throws NullReferenceException.
        /// </summary>
        private IL2SecomClient _client;

        public FakeSecomControl()
        {
            _client = new L2SecomClient();
            // The handlers are wired before the constructor returns, so events from the client
            // reach this object's subscribers from the first call on.
            _client.SecomMsgEvent += _client_SecomMsgEvent;
            _client.SecomErrorEvent += _client_SecomErrorEvent;
            _client.SecomDeliveredEvent += _client_SecomDeliveredEvent;
            _client.SecomDataEvent += _client_SecomDataEvent;
        }

        #region Implementation of ISecomControl events

        /// <summary>
        /// Raised only from the matching _client_ handlers below. When there is no subscriber, a
        /// client event is dropped, not queued.
        /// </summary>
        public event ISecomMsgEvent_SecomMsgEventEventHandler SecomMsgEvent;
        public event ISecomMsgEvent_SecomErrorEventEventHandler SecomErrorEvent;
        public event ISecomMsgEvent_SecomDeliveredEventEventHandler SecomDeliveredEvent;
        public event ISecomMsgEvent_SecomDataEventEventHandler SecomDataEvent;

        private void _client_SecomDataEvent(object DataArray, string strGroupID, int dwMsgRefNum, string fromUser)
        {
            // The null check skips raising when nothing is subscribed, since invoking a null event
            // would throw NullReferenceException.
            if (SecomDataEvent != null) SecomDataEvent(DataArray, strGroupID, dwMsgRefNum, fromUser);
        }

        private void _client_SecomDeliveredEvent(int dwMsgRefNum)
        {
            if (SecomDeliveredEvent != null) SecomDeliveredEvent(dwMsgRefNum);
        }

        private void _client_SecomErrorEvent(int lErrNo, string strErrMsg)
        {
            if (SecomErrorEvent != null) SecomErrorEvent(lErrNo, strErrMsg);
        }

        private void _client_SecomMsgEvent(string strMsgText, string strGroupID, int dwMsgRefNum, string fromUser)
        {
            if (SecomMsgEvent != null) SecomMsgEvent(strMsgText, strGroupID, dwMsgRefNum, fromUser);
        }

        #endregion

        #region ISecomControl functions


        public void AddInterest(string strGroupID, string strType, string strHow, object vDetails)
        {
            _client.AddInterest(strGroupID, strType, strHow, vDetails);
        }
        public void RemoveInterest(string strGroupID)
        {
            _client.RemoveInterest(strGroupID);
        }
        public void Disconnect()
        {
            _client.Disconnect();
        }
        public void Delivered(string strGroupID, int lMsgID, string userName)
        {
            _client.Delivered(strGroupID, lMsgID, userName);
        }
        public void Connect(string strWhere, string strProtocol, object vExtraData, int lTimeout, bool bAsynchronous, bool bUseMarshaledCallbacks)
        {
            _client.Connect(strWhere, strProtocol, vExtraData, lTimeout, bAsynchronous, bUseMarshaledCallbacks);
        }
        public void SendMessage(string strMessage, string strGroupID, string strUsername, int lMsgID, int lTimeToLive, bool bIsImage)
        {
            _client.SendMessage(strMessage, strGroupID, strUsername, lMsgID, lTimeToLive, bIsImage);
        }
        public void SendData(object DataArray, string strGroupID, string strUsername, int lMsgID, int lTimeToLive)
        {
            _client.SendData(DataArray, strGroupID, strUsername, lMsgID, lTimeToLive);
        }
        public void RemoveAllInterests()
        {
            _client.RemoveAllInterests();
        }

        /// <summary>
        /// These members have no client counterpart here, so calling them throws
        /// NotSupportedException.
        /// </summary>
        public void Reserved(bool bReserved1, bool bReserved2, bool bReserved3, bool bReserved4)
        {
            throw new NotSupportedException();
        }

        public void Reserved2(bool bReserved1, bool bReserved2)
        {
            throw new NotSupportedException();
        }

        public void SetAlternatePort(object vExtraData)
        {
            throw new NotSupportedException();
        }

        public void Reserved3(bool bReserved)
        {
            throw new NotSupportedException();
        }

        #endregion

        #region ISecomControl Properties

        /// <summary>
        /// Each property reads and writes the client's property of the same name, so the values
        /// live in the client and no copy is kept here.
        /// </summary>
        public string strUsername
        {
            get { return _client.strUsername; }
            set { _client.strUsername = value; }
        }
        public string strKey
        {
            get { return _client.strKey; }
            set { _client.strKey = value; }
        }
        public bool bIsServerSide
        {
            get { return _client.bIsServerSide; }
            set { _client.bIsServerSide = value; }
        }
        /// <summary>
        /// Read-only, returning the client's version value.
        /// </summary>
        public string strVersion
        {
            get { return _client.strVersion; }
        }
        public bool bIsLogToCurrentDirectory
        {
            get { return _client.bIsLogToCurrentDirectory; }
            set { _client.bIsLogToCurrentDirectory = value; }
        }


        #endregion

        #region IDisposable Implementation

        /// <summary>
        /// To detect redundant calls
        /// </summary>
        private bool disposedValue;

        /// <summary>
        /// Releases the client; the control is of no further use after it.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                // Dispose(false) only drops the reference without disposing the client, because
                // other managed objects must not be touched on that path.
                if (disposing && _client != null)
                    _client.Dispose();
                _client = null;
                // Set last, so a second call does nothing.
                disposedValue = true;
            }
        }

        #endregion

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}

// Stand-in for the interop types of the vendor's SECOM COM control (outside code). It declares only
// the members that CALRIRIX.Messaging implements and calls; the control itself is not rebuilt.
namespace SECOMCONTROLBLUELib
{
    public delegate void ISecomMsgEvent_SecomMsgEventEventHandler(string strMsgText, string strGroupID, int dwMsgRefNum, string fromUser);

    public delegate void ISecomMsgEvent_SecomErrorEventEventHandler(int lErrNo, string strErrMsg);

    public delegate void ISecomMsgEvent_SecomDeliveredEventEventHandler(int dwMsgRefNum);

    public delegate void ISecomMsgEvent_SecomDataEventEventHandler(object DataArray, string strGroupID, int dwMsgRefNum, string fromUser);

    public interface ISecomMsgEvent_Event
    {
        event ISecomMsgEvent_SecomMsgEventEventHandler SecomMsgEvent;
        event ISecomMsgEvent_SecomErrorEventEventHandler SecomErrorEvent;
        event ISecomMsgEvent_SecomDeliveredEventEventHandler SecomDeliveredEvent;
        event ISecomMsgEvent_SecomDataEventEventHandler SecomDataEvent;
    }

    public interface ISecomControl
    {
        void AddInterest(string strGroupID, string strType, string strHow, object vDetails);
        void RemoveInterest(string strGroupID);
        void Disconnect();
        void Delivered(string strGroupID, int lMsgID, string userName);
        void Connect(string strWhere, string strProtocol, object vExtraData, int lTimeout, bool bAsynchronous, bool bUseMarshaledCallbacks);
        void SendMessage(string strMessage, string strGroupID, string strUsername, int lMsgID, int lTimeToLive, bool bIsImage);
        void SendData(object DataArray, string strGroupID, string strUsername, int lMsgID, int lTimeToLive);
        void RemoveAllInterests();
        void Reserved(bool bReserved1, bool bReserved2, bool bReserved3, bool bReserved4);
        void Reserved2(bool bReserved1, bool bReserved2);
        void SetAlternatePort(object vExtraData);
        void Reserved3(bool bReserved);

        string strUsername { get; set; }
        string strKey { get; set; }
        bool bIsServerSide { get; set; }
        string strVersion { get; }
        bool bIsLogToCurrentDirectory { get; set; }
    }
}

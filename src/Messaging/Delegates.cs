/*
 * Declares connection and transport status codes and the callback signatures for business and
 * local messages.
 */
namespace CALRIRIX.Messaging
{
    public enum TransportCode
    {
        Socket_Disconnected=-1,
        Socket_Disconnecting=10,
        Socket_Connecting=20,
        Socket_Connected=0,
        Socket_Lost_Connection=-404,
        Transport_Disconnected=1000,
        Transport_Logout_Request=1010,
        Transport_Lost_Connection=1020,
        Transport_Bounced=1031,
        Transport_Alternate_Logon=1032,
        Transport_Login_Request=1050,
        Transport_Login_Reject=1075,
        Transport_Connected=1100,
        Reconnect_Start=2000,
        Reconnect_Attempt=2100,
        Reconnect_Failed=2200
    }
}

namespace CALRIRIX.Messaging.Delegates
{
    /// <summary>
    /// Carries a group and an unsigned message id, unlike DataMessageDelegate's signed reference
    /// number and sending user.
    /// </summary>
    public delegate void NewBusinessMessageDelegate(string message, string group, uint messageId, string server);

    public delegate void NewLocalMessageDelegate(string message, string source, string subsource);
}

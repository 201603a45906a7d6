/*
 * Registers callbacks for named interest groups on SecomConnection.Instance and passes each
 * incoming message on to every handler of the Message event. The constructor adds one handler.
 * AddInterest and RemoveInterest hand the same OnBusinessMessage method to the connection.
 * SendMessage is static, so it needs no instance.
 */
using CALRIRIX.Messaging.Delegates;

namespace CALRIRIX.Messaging
{
    public sealed class BusinessMessaging
    {
        public BusinessMessaging(NewBusinessMessageDelegate newMessageDel)
        {
            SetMessageDelegate(newMessageDel);
        }

        public event NewBusinessMessageDelegate Message;

        public static void SendMessage(string message, string group, string server)
        {
            SecomConnection.Instance.SendMessage(message, group, server);
        }

        /// <summary>
        /// AddInterest
        /// </summary>
        /// <param name="interestGroup">L2OrderHandling.Group, "BlotterOrders"</param>
        /// <param name="interestType">InterestGroupType, ""</param>
        public void AddInterest(string interestGroup, string interestType)
        {
            // RemoveInterest passes this same instance method, so the callback is identical in
            // both calls.
            SecomConnection.Instance.AddInterest(interestGroup, interestType, OnBusinessMessage);
        }

        /// <summary>
        /// RemoveInterest
        /// </summary>
        /// <param name="interestGroup">L2OrderHandling.Group, "BlotterOrders"</param>
        public void RemoveInterest(string interestGroup)
        {
            SecomConnection.Instance.RemoveInterest(interestGroup, OnBusinessMessage);
        }

        private void SetMessageDelegate(NewBusinessMessageDelegate newMessageDel)
        {
            Message += newMessageDel;
        }

        private void OnBusinessMessage(string message, string group, int messageId, string server)
        {
            // The cast is unchecked by default, so a negative id wraps: -1 becomes 4294967295.
            HandleMessage(message, group, (uint) messageId, server);
        }

        private void HandleMessage(string message, string group, uint messageId, string server)
        {
            // Handlers run one at a time in subscription order, and an exception from one stops
            // the rest for that message.
            var toForward = Message.GetInvocationList();
            foreach (NewBusinessMessageDelegate d in toForward)
            {
                //this should be calls of NewMessageDelegates
                d(message, group, messageId, server);
            }
        }
    }
}

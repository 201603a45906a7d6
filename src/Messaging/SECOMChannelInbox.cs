using System;
using L2.GeneralFunctionLibrary.Logger;

namespace CALRIRIX.Messaging
{
    /// <summary>
    /// The inbox of one or more interest groups: each message added to it is handed, in arrival
    /// order, to every interested party.
    /// </summary>
    public sealed class SECOMChannelInbox
    {
        private readonly string _name;
        private readonly object _partiesPadlock = new object();
        private readonly object _deliveryPadlock = new object();
        private volatile DataMessageDelegate _parties;

        public SECOMChannelInbox(string name, DataMessageDelegate callback)
        {
            _name = name;
            _parties = callback;
        }

        public bool AnyInterestedParties
        {
            get { return _parties != null; }
        }

        public void AddInterestedParty(DataMessageDelegate callback)
        {
            lock (_partiesPadlock)
                _parties += callback;
        }

        /// <summary>
        /// Adds the party unless the inbox has it already, as when one party puts several groups
        /// into a shared inbox.
        /// </summary>
        public void AddInterestedPartyOnce(DataMessageDelegate callback)
        {
            lock (_partiesPadlock)
                if (_parties == null || Array.IndexOf(_parties.GetInvocationList(), callback) < 0)
                    _parties += callback;
        }

        public void RemoveInterestedParty(DataMessageDelegate callback)
        {
            lock (_partiesPadlock)
                _parties -= callback;
        }

        /// <summary>
        /// Delivers on the calling thread; one party's exception is logged and the others still get
        /// the message.
        /// </summary>
        public void AddMessage(string strMsgText, string strGroupID, int dwMsgRefNum, string fromUser)
        {
            lock (_deliveryPadlock)
            {
                var parties = _parties;
                if (parties == null)
                    return;
                foreach (DataMessageDelegate party in parties.GetInvocationList())
                {
                    try
                    {
                        party(strMsgText, strGroupID, dwMsgRefNum, fromUser);
                    }
                    catch (Exception ex)
                    {
                        Logger.LogError("SECOMChannelInbox " + _name + " - a party failed on a message of " + strGroupID, ex);
                    }
                }
            }
        }
    }
}

/*
 * Holds the group names and interest type codes that callers pass as plain strings when
 * registering for or sending to SECOM groups.
 */
namespace CALRIRIX.Messaging
{
    public class InterestGroupName
    {
        /// <summary>
        /// These are public static fields, not constants or readonly, so any code that assigns one
        /// changes the name that every later caller uses.
        /// </summary>
        public static string Transactional = "transactional";
        public static string InstrumentData = "instrument_data";
        public static string PositionKeeperAnnounce = "L2PositionKeeperAnnounce";
        public static string EventAudit = "event_audit";
        public static string BlotterOrders = "blotterOrders";
        public static string AllBlotterOrders = "AllBlotterUpdates";
        public static string Blotter = "blotter";
        public static string Pram = "pram";
        public static string PramNotification = "pram_notification";
        public static string TradesSnapshotResponse = "TradeSnapshot";
        public static string PricingSnapshotResponse = "SnapshotResponse";
        public static string InstrumentData2 = "InstrumentData2";
        public static string ExchangeDownloadResponse = "ExchangeDownloadResponse";
        public static string Management = "management";
        public static string ExposureBroadcast = "expbrdcst";
        public static string ExposureAutohedge = "ExposureAutohedge";
        public static string AccountUpdate = "L2AccountUpdates.Client.FIX";

        public static string ManualOrdersSnapshot = "manualOrdersSnapshot";
        public static string ManualOrders = "manualOrders";
    }

    //SECOM group interest type
    public class InterestGroupType
    {
        /// <summary>
        /// These codes go in as the interestType argument of BusinessMessaging.AddInterest,
        /// alongside a group name from InterestGroupName.
        /// </summary>
        public static string Default = "";
        /// <summary>
        /// This shares a field name with InterestGroupName.Transactional but sits in a different
        /// class with a different value, so the two are not interchangeable.
        /// </summary>
        public static string Transactional = "T";
        //for transactional group - receives and replies to transactions
        public static string TX = "TX";
        //for transactional group - just receives transactions
        public static string X = "X";

    }
}

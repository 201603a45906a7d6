/*
 * Defines the protobuf-net wire contract for a trade capture report. Each property is tied to a
 * fixed field number, so serialized data stays compatible only while those numbers are left
 * unchanged. Nested messages and the Side enum are serialized through their own contracts.
 */
using ProtoBuf;
using System.ComponentModel;

namespace CALRIRIX.Protobuf.Models
{
    [ProtoContract()]
    public class TradeCaptureReport : IExtensible
    {
        /// <summary>
        /// Keeps wire fields that have no matching member, so they survive a read-then-write round
        /// trip. GetExtensionObject creates it lazily.
        /// </summary>
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// Because DefaultValue matches the empty initializer, protobuf-net skips empty strings
        /// when writing and leaves "" when the field is absent. The same applies to every string
        /// member here.
        /// </summary>
        [ProtoMember(1, Name = @"trade_report_id")]
        [DefaultValue("")]
        public string TradeReportId { get; set; } = "";

        [ProtoMember(2, Name = @"account_details")]
        public Account AccountDetails { get; set; }

        [ProtoMember(3, Name = @"symbol")]
        [DefaultValue("")]
        public string Symbol { get; set; } = "";

        /// <summary>
        /// Stored as text, so serialization itself never rounds the price.
        /// </summary>
        [ProtoMember(4, Name = @"price")]
        [DefaultValue("")]
        public string Price { get; set; } = "";

        [ProtoMember(5, Name = @"quantity")]
        public uint Quantity { get; set; }

        [ProtoMember(6, Name = @"counterparty")]
        public Counterparty Counterparty { get; set; }

        [ProtoMember(7, Name = @"side")]
        public Side Side { get; set; }

        [ProtoMember(8, Name = @"trade_type")]
        [DefaultValue("")]
        public string TradeType { get; set; } = "";

        [ProtoMember(9, Name = @"trade_date")]
        [DefaultValue("")]
        public string TradeDate { get; set; } = "";

        /// <summary>
        /// Negative offsets are allowed, but with no zigzag format set each one is encoded as a
        /// ten-byte varint.
        /// </summary>
        [ProtoMember(10, Name = @"settlement_offset_days")]
        public int SettlementOffsetDays { get; set; }

        [ProtoMember(11, Name = @"commission")]
        public Commission Commission { get; set; }

        /// <summary>
        /// Boolean flags default to false and are omitted when false, so an absent flag and a false
        /// flag read back the same.
        /// </summary>
        [ProtoMember(12, Name = @"is_master")]
        public bool IsMaster { get; set; }

        [ProtoMember(13, Name = @"is_local")]
        public bool IsLocal { get; set; }

        [ProtoMember(14, Name = @"is_swap")]
        public bool IsSwap { get; set; }

        [ProtoMember(15, Name = @"is_bed_isa")]
        public bool IsBedIsa { get; set; }

        [ProtoMember(16, Name = @"is_directed_order")]
        public bool IsDirectedOrder { get; set; }

        [ProtoMember(17, Name = @"not_contributing_to_price_discovery")]
        public bool NotContributingToPriceDiscovery { get; set; }

        [ProtoMember(18, Name = @"l2_username")]
        [DefaultValue("")]
        public string L2Username { get; set; } = "";

        [ProtoMember(19, Name = @"sender_location_id")]
        [DefaultValue("")]
        public string SenderLocationId { get; set; } = "";
    }
}

/*
 * Defines the protobuf-net message contracts for trade capture reports, the accept and reject
 * replies to them, instrument definitions and two general-purpose container types. Each class maps
 * its properties to wire field numbers through ProtoMember attributes, and protobuf-net reads and
 * writes them by reflection and naming conventions, not through calls between these classes. Data
 * nests downward: a BulkInstrumentDefinitionResponse holds definitions, each pairing two
 * Instrument objects, and each Instrument carries an identifier plus at most one detail block,
 * either IgInstrumentDetails or DmaInstrumentDetails. Every class implements IExtensible, so
 * fields these contracts do not declare are kept in a per-object extension store and survive a
 * read followed by a write.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
using Google.Protobuf.WellKnownTypes;

namespace CALRIRIX.Protobuf.Models
{
    /// <summary>
    /// Trade report message built from plain auto-properties that start as empty strings, so unlike
    /// the accept and reject replies it cannot tell an unset field from one set to empty.
    /// protobuf-net skips writing a string that equals its DefaultValue of "". Prices travel as
    /// text and are not parsed or checked here.
    /// </summary>
    [ProtoContract]
    public class ClientTradeCaptureReport : IExtensible
    {
        [ProtoMember(1, Name = @"trade_report_id"), DefaultValue("")]
        public string TradeReportId { get; set; } = "";
        /// <summary>
        /// Nested message that stays null until it is assigned or read from the wire; protobuf-net
        /// writes nothing for it while it is null.
        /// </summary>
        [ProtoMember(2, Name = @"account_details")]
        public Account AccountDetails { get; set; }
        [ProtoMember(3, Name = @"symbol"), DefaultValue("")]
        public string Symbol { get; set; } = "";
        [ProtoMember(4, Name = @"price"), DefaultValue("")]
        public string Price { get; set; } = "";
        [ProtoMember(5, Name = @"last_price"), DefaultValue("")]
        public string LastPrice { get; set; } = "";
        [ProtoMember(6, Name = @"bid_price"), DefaultValue("")]
        public string BidPrice { get; set; } = "";
        [ProtoMember(7, Name = @"ask_price"), DefaultValue("")]
        public string AskPrice { get; set; } = "";
        /// <summary>
        /// Unsigned, so a negative quantity cannot be held. Zero is the implicit default and is not
        /// written.
        /// </summary>
        [ProtoMember(8, Name = @"quantity")]
        public uint Quantity { get; set; }
        [ProtoMember(9, Name = @"side")]
        public Side Side { get; set; }
        [ProtoMember(10, Name = @"trade_date"), DefaultValue("")]
        public string TradeDate { get; set; } = "";
        /// <summary>
        /// Signed, unlike Quantity, so negative values can be carried. Zero is the implicit default
        /// and is left off the wire.
        /// </summary>
        [ProtoMember(11, Name = @"settlement_offset_days")]
        public int SettlementOffsetDays { get; set; }
        [ProtoMember(12, Name = @"l2_username"), DefaultValue("")]
        public string L2Username { get; set; } = "";
        [ProtoMember(13, Name = @"sender_location_id"), DefaultValue("")]
        public string SenderLocationId { get; set; } = "";
        [ProtoMember(14, Name = @"comment"), DefaultValue("")]
        public string Comment { get; set; } = "";
        /// <summary>
        /// Store for unknown fields. protobuf-net creates it only when it asks with createIfMissing
        /// true, so a message without unknown fields never allocates it.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// Explicit interface implementation, so the extension store is reached only through
        /// IExtensible and is not a public member of the message.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
          return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Reply accepting a trade report. Each field lives in a nullable backing field where null
    /// means "not set". The getter hides this by returning "" or the enum's zero value,
    /// ShouldSerialize* reports presence to protobuf-net, and Reset* puts the field back to unset
    /// rather than to empty.
    /// </summary>
    [ProtoContract]
    public class ClientTradeCaptureAccept : IExtensible
    {
        private string __pbn__TradeReportId;
        private string __pbn__L2Username;
        private string __pbn__senderLocationId;
        /// <summary>
        /// Nullable so that an unset fill type differs from one set explicitly to the enum's zero
        /// member, which a plain enum field could not show.
        /// </summary>
        private FillType? __pbn__FillType;

        [ProtoMember(1, IsRequired = false, Name=@"trade_report_id", DataFormat = DataFormat.Default), DefaultValue("")]
        public string TradeReportId
        {
          // Example: on a fresh message this returns "" while ShouldSerializeTradeReportId returns
          // false. Assigning "" keeps the getter at "" but makes ShouldSerializeTradeReportId
          // return true.
          get => __pbn__TradeReportId ?? "";
          set => __pbn__TradeReportId = value;
        }
        /// <summary>
        /// protobuf-net finds this method by name, in the form ShouldSerialize followed by the
        /// exact property name. Renaming either side without the other breaks the link.
        /// </summary>
        public bool ShouldSerializeTradeReportId() => __pbn__TradeReportId != null;
        /// <summary>
        /// protobuf-net also finds this by naming convention. It clears the field to null, so later
        /// reads return "" and presence reports false.
        /// </summary>
        public void ResetTradeReportId() => __pbn__TradeReportId = null;

        [ProtoMember(2, IsRequired = false, Name=@"l2_username", DataFormat = DataFormat.Default), DefaultValue("")]
        public string L2Username
        {
          get => __pbn__L2Username ?? "";
          set => __pbn__L2Username = value;
        }
        public bool ShouldSerializeL2Username() => __pbn__L2Username != null; 
        public void ResetL2Username() => __pbn__L2Username = null;

        /// <summary>
        /// The wire name is camelCase, unlike the other fields. The ShouldSerialize and Reset
        /// methods below repeat the lower-case property name exactly, as the convention needs.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name=@"senderLocationId", DataFormat = DataFormat.Default), DefaultValue("")]
        public string senderLocationId
        {
          get => __pbn__senderLocationId ?? "";
          set => __pbn__senderLocationId = value;
        }
        public bool ShouldSerializesenderLocationId() => __pbn__senderLocationId != null; 
        public void ResetsenderLocationId() => __pbn__senderLocationId = null;

        [ProtoMember(4, IsRequired = false, Name=@"fill_type", DataFormat = DataFormat.TwosComplement)]
        public FillType FillType
        {
          // Returns the enum's zero value when unset. Only ShouldSerializeFillType can tell that
          // case apart from an explicit zero.
          get => __pbn__FillType ?? default;
          set => __pbn__FillType = value;
        }
        public bool ShouldSerializeFillType() => __pbn__FillType != null;
        public void ResetFillType() => __pbn__FillType = null;

        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    }

    /// <summary>
    /// Reply rejecting a trade report. It uses the same presence pattern as the accept message:
    /// nullable backing strings, getters that fall back to "", and ShouldSerialize/Reset pairs
    /// keyed on null.
    /// </summary>
    [ProtoContract]
    public class ClientTradeCaptureReject : IExtensible
    {
        private string __pbn__TradeReportId;
        private string __pbn__L2Username;
        private string __pbn__Reason;
        private string __pbn__RejectTradeReportId;

        [ProtoMember(1, IsRequired = false, Name = @"trade_report_id", DataFormat = DataFormat.Default), DefaultValue("")]
        public string TradeReportId
        {
          get => __pbn__TradeReportId ?? "";
          set => __pbn__TradeReportId = value;
        }
        public bool ShouldSerializeTradeReportId() => __pbn__TradeReportId != null;
        public void ResetTradeReportId() => __pbn__TradeReportId = null;

        [ProtoMember(2, IsRequired = false, Name = @"l2_username", DataFormat = DataFormat.Default), DefaultValue("")]
        public string L2Username
        {
          get => __pbn__L2Username ?? "";
          set => __pbn__L2Username = value;
        }
        public bool ShouldSerializeL2Username() => __pbn__L2Username != null;
        public void ResetL2Username() => __pbn__L2Username = null;

        [ProtoMember(3, IsRequired = false, Name = @"reason", DataFormat = DataFormat.Default), DefaultValue("")]
        public string Reason
        {
            get => __pbn__Reason ?? "";
            set => __pbn__Reason = value;
        }
        /// <summary>
        /// True as soon as any value, "" included, has been assigned, and false again after
        /// ResetReason.
        /// </summary>
        public bool ShouldSerializeReason() => __pbn__Reason != null;
        public void ResetReason() => __pbn__Reason = null;

        [ProtoMember(4, IsRequired = false, Name = @"reject_trade_report_id", DataFormat = DataFormat.Default), DefaultValue("")]
        public string RejectTradeReportId
        {
            get => __pbn__RejectTradeReportId ?? "";
            set => __pbn__RejectTradeReportId = value;
        }
        /// <summary>
        /// Tracks field 4 on its own. Setting or resetting TradeReportId at field 1 leaves this
        /// presence flag unchanged.
        /// </summary>
        public bool ShouldSerializeRejectTradeReportId() => __pbn__RejectTradeReportId != null;
        public void ResetRejectTradeReportId() => __pbn__RejectTradeReportId = null;

        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    }


    /// <summary>
    /// Tick size given as a fraction. Numerator and denominator are held as strings and are not
    /// converted or checked here, so a zero or non-numeric denominator passes through unchanged.
    /// </summary>
    [ProtoContract]
    public class Tick : IExtensible
    {
        [ProtoMember(1, IsRequired = false, Name = @"numerator", DataFormat = DataFormat.Default), DefaultValue("")]
        public string Numerator { get; set; } = "";

        [ProtoMember(2, IsRequired = false, Name = @"denominator", DataFormat = DataFormat.Default), DefaultValue("")]
        public string Denominator { get; set; } = "";

        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    }
    

    /// <summary>
    /// Instrument identifier made of a text value plus the kind of identifier it is. The same Value
    /// under two different Types counts as two different identifiers in CompareTo.
    /// </summary>
    [ProtoContract]
    public class InstrumentIdentifier : IExtensible, IComparable<InstrumentIdentifier>
    {

        /// <summary>
        /// Zero is the unknown member, so an identifier decoded without a type field reads back as
        /// UnknownIdentifierType.
        /// </summary>
        [ProtoContract]
        public enum IdentifierType
        {
            [ProtoEnum(Name = @"UNKNOWN_IDENTIFIER_TYPE")]
            UnknownIdentifierType = 0,
            [ProtoEnum(Name = @"L2SYMBOL")]
            L2symbol = 1,
            [ProtoEnum(Name = @"EPIC")]
            Epic = 2
        }

        [ProtoMember(1, IsRequired = false, Name = @"value", DataFormat = DataFormat.Default), DefaultValue("")]
        public string Value { get; set; } = "";

        [ProtoMember(2, IsRequired = false, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        public IdentifierType Type { get; set; }

        /// <summary>
        /// Tests only for a match. It returns 0 when Value (ordinal, case-sensitive string Equals)
        /// and Type are both equal, and -1 otherwise, never 1. Example: {"ABC", Epic} against
        /// {"ABC", L2symbol} gives -1, and swapping the two sides also gives -1.
        /// </summary>
        public int CompareTo(InstrumentIdentifier other)
        {
            // A null argument counts as a mismatch and returns -1 rather than throwing.
            if (other == null) return -1;
            
            if (this.Value.Equals(other.Value) && this.Type == other.Type) return 0;

            return -1;
        }

        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    }

    /// <summary>
    /// Carries many instrument definitions in one message.
    /// </summary>
    [ProtoContract]
    public class BulkInstrumentDefinitionResponse : IExtensible
    {
        /// <summary>
        /// Get-only and created up front, so it is never null. When reading, protobuf-net adds
        /// decoded definitions to this same list; an empty list writes no field 1 entries.
        /// </summary>
        [ProtoMember(1, Name = @"definitions")]
        public List<InstrumentProtobufDefinition> Definitions { get; } = new List<InstrumentProtobufDefinition>();

        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    }

    /// <summary>
    /// Pairs a main instrument with an alternate one. Either property is null when its field is
    /// absent from the message.
    /// </summary>
    [ProtoContract]
    public class InstrumentProtobufDefinition : IExtensible
    {
        [ProtoMember(1, Name = @"main_instrument")]
        public Instrument MainInstrument { get; set; }

        [ProtoMember(2, Name = @"alternate_instrument")]
        public Instrument AlternateInstrument { get; set; }

        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    }

    /// <summary>
    /// Instrument description. DmaDetails (field 101) and IgDetails (field 102) form a one-of that
    /// shares the single __pbn__details slot: assigning either one replaces the other, and each
    /// getter returns null unless the slot holds its own field number.
    /// </summary>
    [ProtoContract]
    public class Instrument : IExtensible
    {

        /// <summary>
        /// Zero is the unknown member, so a missing field 2 reads back as UnknownSecurityType.
        /// </summary>
        [ProtoContract]
        public enum SecurityType
        {
            [ProtoEnum(Name = @"UNKNOWN_SECURITY_TYPE")]
            UnknownSecurityType = 0,
            [ProtoEnum(Name = @"COMMON_STOCK")]
            CommonStock = 1,
            [ProtoEnum(Name = @"FUTURE")]
            Future = 2,
            [ProtoEnum(Name = @"FOREIGN_EXCHANGE_CONTRACT")]
            ForeignExchangeContract = 3,
            [ProtoEnum(Name = @"OPTION")]
            Option = 4,
            [ProtoEnum(Name = @"MULTI_LEG")]
            MultiLeg = 5,
            [ProtoEnum(Name = @"WARRANT")]
            Warrant = 6,
            [ProtoEnum(Name = @"L2_XCON")]
            L2Xcon = 7
        }

        [ProtoContract]
        public enum InstrumentStatus
        {
            [ProtoEnum(Name = @"UNKNOWN_INSTRUMENT_STATUS")]
            UnknownInstrumentStatus = 0,
            [ProtoEnum(Name = @"LIVE")]
            Live = 1,
            [ProtoEnum(Name = @"EXPIRED")]
            Expired = 2,
            [ProtoEnum(Name = @"DEAD")]
            Dead = 3
        }

        [ProtoMember(1, Name = @"identifier")]
        public InstrumentIdentifier Identifier { get; set; }

        /// <summary>
        /// No Name is given, so protobuf-net uses the member name security_type as the field name.
        /// Encoding depends only on number 2.
        /// </summary>
        [ProtoMember(2)]
        public SecurityType security_type { get; set; }

        [ProtoMember(101, Name = @"dma_details")]
        public DmaInstrumentDetails DmaDetails
        {
          // Example: after IgDetails is assigned, the slot holds 102, so Is(101) is false and this
          // getter returns null.
          get => __pbn__details.Is(101) ? ((global::CALRIRIX.Protobuf.Models.DmaInstrumentDetails)__pbn__details.Object) : null;
          // Replaces the whole slot, so any IgDetails held before is dropped.
          set => __pbn__details = new global::ProtoBuf.DiscriminatedUnionObject(101, value);
        }
        public bool ShouldSerializeDmaDetails() => __pbn__details.Is(101);
        /// <summary>
        /// Clears the slot only if it currently holds field 101. Called while IgDetails is set, it
        /// leaves IgDetails untouched.
        /// </summary>
        public void ResetDmaDetails() => global::ProtoBuf.DiscriminatedUnionObject.Reset(ref this.__pbn__details, 101);

        [ProtoMember(3, IsRequired = false, Name=@"security_id", DataFormat = DataFormat.Default), DefaultValue("")]
        public string SecurityId { get; set; } = "";

        [ProtoMember(4, IsRequired = false, Name=@"symbol_sfx", DataFormat = DataFormat.Default), DefaultValue("")]
        public string SymbolSfx { get; set; } = "";

        [ProtoMember(5, IsRequired = false, Name=@"security_description", DataFormat = DataFormat.Default), DefaultValue("")]
        public string SecurityDescription { get; set; } = "";

        [ProtoMember(6, IsRequired = false, Name=@"site_type", DataFormat = DataFormat.Default), DefaultValue("")]
        public string SiteType { get; set; } = "";

        [ProtoMember(7, IsRequired = false, Name=@"instrument_type", DataFormat = DataFormat.Default), DefaultValue("")]
        public string InstrumentType { get; set; } = "";

        /// <summary>
        /// Zero maps to UnknownInstrumentStatus, so an instrument without field 8 reads back as
        /// unknown rather than live.
        /// </summary>
        [ProtoMember(8)]
        public InstrumentStatus instrument_status { get; set; }

        [ProtoMember(9, IsRequired = false, Name=@"security_exchange", DataFormat = DataFormat.Default), DefaultValue("")]
        public string SecurityExchange { get; set; } = "";

        [ProtoMember(10, IsRequired = false, Name=@"text", DataFormat = DataFormat.Default), DefaultValue("")]
        public string Text { get; set; } = "";

        [ProtoMember(11, IsRequired = false, Name=@"kiid_doc_available", DataFormat = DataFormat.Default)]
        public bool KiidDocAvailable { get; set; }

        [ProtoMember(12, IsRequired = false, Name=@"currency", DataFormat = DataFormat.Default), DefaultValue("")]
        public string Currency { get; set; } = "";

        /// <summary>
        /// No Name is given, so the field name falls back to the member name currencyBase.
        /// </summary>
        [ProtoMember(13), DefaultValue("")]
        public string currencyBase { get; set; } = "";

        [ProtoMember(14, IsRequired = false, Name=@"l2_exchange_code", DataFormat = DataFormat.Default), DefaultValue("")]
        public string L2ExchangeCode { get; set; } = "";

        /// <summary>
        /// Signed 64-bit varint. Zero is the implicit default and is not written.
        /// </summary>
        [ProtoMember(15, IsRequired = false, Name=@"version_number", DataFormat = DataFormat.TwosComplement)]
        public long VersionNumber { get; set; }

        [ProtoMember(16, IsRequired = false, Name=@"ig_instrument_id", DataFormat = DataFormat.Default), DefaultValue("")]
        public string IgInstrumentId { get; set; } = "";

        /// <summary>
        /// Placed after the numbered fields, but it shares the one-of slot with DmaDetails at field
        /// 101.
        /// </summary>
        [ProtoMember(102, Name = @"ig_details")]
        public IgInstrumentDetails IgDetails
        {
          get => __pbn__details.Is(102) ? ((global::CALRIRIX.Protobuf.Models.IgInstrumentDetails)__pbn__details.Object) : null;
          set => __pbn__details = new global::ProtoBuf.DiscriminatedUnionObject(102, value);
        }
        /// <summary>
        /// Presence comes from the slot's field number, not from the object, so this is false
        /// whenever DmaDetails was the last case assigned.
        /// </summary>
        public bool ShouldSerializeIgDetails() => __pbn__details.Is(102);
        public void ResetIgDetails() => global::ProtoBuf.DiscriminatedUnionObject.Reset(ref this.__pbn__details, 102);

        /// <summary>
        /// Holds whichever of fields 101 or 102 was assigned last, as a field number paired with an
        /// object. Its default value means neither case is set.
        /// </summary>
        private ProtoBuf.DiscriminatedUnionObject __pbn__details;
        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    }

    /// <summary>
    /// Detail block carried in Instrument's field 102. Its fields are flat, with prices and dates
    /// as text and sizes as non-nullable unsigned integers, so a decoded zero cannot be told apart
    /// from an absent field.
    /// </summary>
    [ProtoContract]
    public class IgInstrumentDetails : IExtensible
    {
        [ProtoMember(1, IsRequired = false, Name=@"epic", DataFormat = DataFormat.Default), DefaultValue("")]
        public string Epic { get; set; } = "";

        [ProtoMember(2, IsRequired = false, Name=@"market_order_allowed", DataFormat = DataFormat.Default)]
        public bool MarketOrderAllowed { get; set; }

        [ProtoMember(3, IsRequired = false, Name=@"trailing_stop_allowed", DataFormat = DataFormat.Default)]
        public bool TrailingStopAllowed { get; set; }

        [ProtoMember(4, IsRequired = false, Name=@"min_order_size_agency", DataFormat = DataFormat.TwosComplement)]
        public uint MinOrderSizeAgency { get; set; }

        [ProtoMember(5, IsRequired = false, Name=@"min_order_size_principle", DataFormat = DataFormat.TwosComplement)]
        public uint MinOrderSizePrinciple { get; set; }

        [ProtoMember(6, IsRequired = false, Name=@"min_lot_size", DataFormat = DataFormat.TwosComplement)]
        public uint MinLotSize { get; set; }

        [ProtoMember(7, IsRequired = false, Name=@"ann_indicator", DataFormat = DataFormat.Default), DefaultValue("")]
        public string AnnIndicator { get; set; } = "";

        [ProtoMember(8, IsRequired = false, Name=@"period_name", DataFormat = DataFormat.Default), DefaultValue("")]
        public string PeriodName { get; set; } = "";

        [ProtoMember(9, IsRequired = false, Name=@"country", DataFormat = DataFormat.Default), DefaultValue("")]
        public string Country { get; set; } = "";

        [ProtoMember(10, IsRequired = false, Name=@"scaling_factor", DataFormat = DataFormat.TwosComplement)]
        public uint ScalingFactor { get; set; }

        [ProtoMember(11, IsRequired = false, Name=@"ex_markers", DataFormat = DataFormat.Default), DefaultValue("")]
        public string ExMarkers { get; set; } = "";

        [ProtoMember(12, IsRequired = false, Name=@"crest_or_residual", DataFormat = DataFormat.Default), DefaultValue("")]
        public string CrestOrResidual { get; set; } = "";

        [ProtoMember(13, IsRequired = false, Name=@"expiry_date", DataFormat = DataFormat.Default), DefaultValue("")]
        public string ExpiryDate { get; set; } = "";

        [ProtoMember(14, IsRequired = false, Name=@"strike_price", DataFormat = DataFormat.Default), DefaultValue("")]
        public string StrikePrice { get; set; } = "";

        [ProtoMember(15, IsRequired = false, Name=@"barrier_price", DataFormat = DataFormat.Default), DefaultValue("")]
        public string BarrierPrice { get; set; } = "";

        /// <summary>
        /// Nested message, null when absent from the wire.
        /// </summary>
        [ProtoMember(16, IsRequired = false, Name=@"limited_risk_premium", DataFormat = DataFormat.Default)]
        public LimitedRiskPremium LimitedRiskPremium { get; set; }

        [ProtoMember(17, IsRequired = false, Name=@"lot_size", DataFormat = DataFormat.TwosComplement)]
        public uint LotSize { get; set; }

        /// <summary>
        /// Nested message, null when absent; a null value is not written.
        /// </summary>
        [ProtoMember(18, IsRequired = false, Name=@"strategy_description", DataFormat = DataFormat.Default)]
        public StrategyDescription StrategyDescription { get; set; }

        [ProtoMember(19, IsRequired = false, Name=@"synthetic", DataFormat = DataFormat.Default)]
        public bool Synthetic { get; set; }

        [ProtoMember(20, IsRequired = false, Name=@"published", DataFormat = DataFormat.Default)]
        public bool Published { get; set; }

        /// <summary>
        /// Signed 64-bit varint like Instrument.VersionNumber, but a separate field of this block.
        /// </summary>
        [ProtoMember(21, IsRequired = false, Name=@"xcon_stock_version_number", DataFormat = DataFormat.TwosComplement)]
        public long XconStockVersionNumber { get; set; }

        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    }

    /// <summary>
    /// Detail block carried in Instrument's field 101. Alongside three symbol strings it holds a
    /// seven-way one-of, fields 101 to 107, in the single __pbn__security_type_details slot.
    /// Assigning any of the seven replaces the one before it, and the getters for the other six
    /// then return null.
    /// </summary>
    [ProtoContract]
    public class DmaInstrumentDetails : IExtensible
    {
        [ProtoMember(1, IsRequired = false, Name=@"l2_symbol", DataFormat = DataFormat.Default), DefaultValue("")]
        public string L2Symbol { get; set; } = "";

        [ProtoMember(2, IsRequired = false, Name=@"trading_symbol", DataFormat = DataFormat.Default), DefaultValue("")]
        public string TradingSymbol { get; set; } = "";

        [ProtoMember(3, IsRequired = false, Name=@"epic", DataFormat = DataFormat.Default), DefaultValue("")]
        public string Epic { get; set; } = "";

        [ProtoMember(101, Name = @"option_instrument")]
        public OptionInstrument OptionInstrument
        {
          // Field number 101 is scoped to this message and has no link to Instrument's DmaDetails
          // field 101.
          get => __pbn__security_type_details.Is(101) ? ((global::CALRIRIX.Protobuf.Models.OptionInstrument)__pbn__security_type_details.Object) : null;
          set => __pbn__security_type_details = new global::ProtoBuf.DiscriminatedUnionObject(101, value);
        }
        public bool ShouldSerializeOptionInstrument() => __pbn__security_type_details.Is(101);
        /// <summary>
        /// Clears the slot only when it holds 101. Any other instrument case already set stays in
        /// place.
        /// </summary>
        public void ResetOptionInstrument() => global::ProtoBuf.DiscriminatedUnionObject.Reset(ref this.__pbn__security_type_details, 101);

        [ProtoMember(102, Name = @"forex_instrument")]
        public ForexInstrument ForexInstrument
        {
          get => __pbn__security_type_details.Is(102) ? ((global::CALRIRIX.Protobuf.Models.ForexInstrument)__pbn__security_type_details.Object) : null;
          set => __pbn__security_type_details = new global::ProtoBuf.DiscriminatedUnionObject(102, value);
        }
        public bool ShouldSerializeForexInstrument() => __pbn__security_type_details.Is(102);
        public void ResetForexInstrument() => global::ProtoBuf.DiscriminatedUnionObject.Reset(ref this.__pbn__security_type_details, 102);

        [ProtoMember(103, Name = @"stock_instrument")]
        public StockInstrument StockInstrument
        {
          get => __pbn__security_type_details.Is(103) ? ((global::CALRIRIX.Protobuf.Models.StockInstrument)__pbn__security_type_details.Object) : null;
          // Example: assigning StockInstrument after OptionInstrument leaves the slot at 103, so
          // OptionInstrument then reads null.
          set => __pbn__security_type_details = new global::ProtoBuf.DiscriminatedUnionObject(103, value);
        }
        public bool ShouldSerializeStockInstrument() => __pbn__security_type_details.Is(103);
        public void ResetStockInstrument() => global::ProtoBuf.DiscriminatedUnionObject.Reset(ref this.__pbn__security_type_details, 103);

        [ProtoMember(104, Name = @"future_instrument")]
        public FutureInstrument FutureInstrument
        {
          get => __pbn__security_type_details.Is(104) ? ((global::CALRIRIX.Protobuf.Models.FutureInstrument)__pbn__security_type_details.Object) : null;
          set => __pbn__security_type_details = new global::ProtoBuf.DiscriminatedUnionObject(104, value);
        }
        public bool ShouldSerializeFutureInstrument() => __pbn__security_type_details.Is(104);
        public void ResetFutureInstrument() => global::ProtoBuf.DiscriminatedUnionObject.Reset(ref this.__pbn__security_type_details, 104);

        [ProtoMember(105, Name = @"multileg_instrument")]
        public MultilegInstrument MultilegInstrument
        {
          get => __pbn__security_type_details.Is(105) ? ((global::CALRIRIX.Protobuf.Models.MultilegInstrument)__pbn__security_type_details.Object) : null;
          set => __pbn__security_type_details = new global::ProtoBuf.DiscriminatedUnionObject(105, value);
        }
        public bool ShouldSerializeMultilegInstrument() => __pbn__security_type_details.Is(105);
        public void ResetMultilegInstrument() => global::ProtoBuf.DiscriminatedUnionObject.Reset(ref this.__pbn__security_type_details, 105);

        [ProtoMember(106, Name = @"constant_leverage_instrument")]
        public ConstantLeverageInstrument ConstantLeverageInstrument
        {
          get => __pbn__security_type_details.Is(106) ? ((global::CALRIRIX.Protobuf.Models.ConstantLeverageInstrument)__pbn__security_type_details.Object) : null;
          set => __pbn__security_type_details = new global::ProtoBuf.DiscriminatedUnionObject(106, value);
        }
        public bool ShouldSerializeConstantLeverageInstrument() => __pbn__security_type_details.Is(106);
        public void ResetConstantLeverageInstrument() => global::ProtoBuf.DiscriminatedUnionObject.Reset(ref this.__pbn__security_type_details, 106);

        [ProtoMember(107, Name = @"covered_warrant_instrument")]
        public CoveredWarrantInstrument CoveredWarrantInstrument
        {
          get => __pbn__security_type_details.Is(107) ? ((global::CALRIRIX.Protobuf.Models.CoveredWarrantInstrument)__pbn__security_type_details.Object) : null;
          set => __pbn__security_type_details = new global::ProtoBuf.DiscriminatedUnionObject(107, value);
        }
        public bool ShouldSerializeCoveredWarrantInstrument() => __pbn__security_type_details.Is(107);
        public void ResetCoveredWarrantInstrument() => global::ProtoBuf.DiscriminatedUnionObject.Reset(ref this.__pbn__security_type_details, 107);

        /// <summary>
        /// Holds the one security-type case assigned last, as a field number and object. Its
        /// default value means none of fields 101 to 107 is present.
        /// </summary>
        private ProtoBuf.DiscriminatedUnionObject __pbn__security_type_details;
        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    }
}

namespace Google.Protobuf.WellKnownTypes
{
    /// <summary>
    /// Map from string keys to Value messages, declared under the Google.Protobuf.WellKnownTypes
    /// namespace that this file imports.
    /// </summary>
    [ProtoContract]
    public class Struct : IExtensible
    {
        /// <summary>
        /// ProtoMap tells protobuf-net to encode the dictionary as a protobuf map, with each entry
        /// written as a key/value pair under field 1. The dictionary is get-only and created up
        /// front, so it is never null and is filled in place when read.
        /// </summary>
        [ProtoMember(1, Name = @"fields")]
        [ProtoMap]
        public Dictionary<string, Value> Fields { get; } = new Dictionary<string,Value>();
        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    }

    /// <summary>
    /// Ordered sequence of Value messages.
    /// </summary>
    [ProtoContract]
    public class ListValue : IExtensible
    {
        /// <summary>
        /// Repeated field 1. It is get-only and created up front, so decoding appends to this
        /// instance and the list keeps the order of the wire.
        /// </summary>
        [ProtoMember(1, Name = @"values")]
        public List<Value> Values { get; } = new List<Value>();
        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    }
}

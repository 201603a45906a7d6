/*
 * Declares protobuf-net message contracts for instrument details, search results, hierarchy
 * projections and problem reports. The classes only carry data and have no behaviour beyond
 * serialization. They nest through message-typed members: IgEpic is reused by the forex, stock and
 * future classes, and Tick by future, multileg and search-result records. InstrumentSearchResponse
 * and HierarchyProjections wrap repeated lists of their item types. Problems holds a list of
 * Problem, and each Problem keeps one of two problem kinds in a shared union field. Every class
 * implements IExtensible, so fields this model does not declare are kept from the read payload and
 * written back out.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CALRIRIX.Protobuf.Models;

/// <summary>
/// Option instrument details.
/// </summary>
[ProtoContract]
public class OptionInstrument : IExtensible
{
    /// <summary>
    /// Holds wire fields that match no declared ProtoMember, so a decode followed by a re-encode
    /// keeps them; it stays null until the library asks for it with createIfMissing set.
    /// </summary>
    private IExtension __pbn__extensionData;
    /// <summary>
    /// Explicit interface implementation, used by protobuf-net rather than by callers.
    /// Extensible.GetExtensionObject allocates storage into the ref field only when createIfMissing
    /// is true; otherwise it returns whatever is already there.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    /// <summary>
    /// The number in ProtoMember is the wire tag. Renumbering a member makes existing payloads
    /// decode into the wrong property or into extension data. Changing Name alters only the
    /// schema-level field name.
    /// </summary>
    [ProtoMember(1, Name = @"put_or_call")]
    public PutOrCall PutOrCall { get; set; }

    /// <summary>
    /// DefaultValue("") matches the initializer, so protobuf-net skips writing an empty string. A
    /// missing field then reads back as "" rather than null.
    /// </summary>
    [ProtoMember(2, Name = @"option_type")]
    [DefaultValue("")]
    public string OptionType { get; set; } = "";

    [ProtoMember(3, Name = @"trading_symbol")]
    [DefaultValue("")]
    public string TradingSymbol { get; set; } = "";

    [ProtoMember(4, Name = @"ticker")]
    [DefaultValue("")]
    public string Ticker { get; set; } = "";

    [ProtoMember(5, Name = @"epic")]
    [DefaultValue("")]
    public string Epic { get; set; } = "";
}

/// <summary>
/// Constant leverage instrument details.
/// </summary>
[ProtoContract]
public class ConstantLeverageInstrument : IExtensible
{
    private IExtension __pbn__extensionData;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    /// <summary>
    /// Fields 1 and 3 to 5 carry the same tags and names as OptionInstrument. Only tag 2 differs,
    /// holding instrument_type instead of option_type.
    /// </summary>
    [ProtoMember(1, Name = @"put_or_call")]
    public PutOrCall PutOrCall { get; set; }

    [ProtoMember(2, Name = @"instrument_type")]
    [DefaultValue("")]
    public string InstrumentType { get; set; } = "";

    [ProtoMember(3, Name = @"trading_symbol")]
    [DefaultValue("")]
    public string TradingSymbol { get; set; } = "";

    [ProtoMember(4, Name = @"ticker")]
    [DefaultValue("")]
    public string Ticker { get; set; } = "";

    [ProtoMember(5, Name = @"epic")]
    [DefaultValue("")]
    public string Epic { get; set; } = "";
}

/// <summary>
/// Covered warrant instrument details.
/// </summary>
[ProtoContract]
public class CoveredWarrantInstrument : IExtensible
{
    private IExtension __pbn__extensionData;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    /// <summary>
    /// Tags 1 to 5 repeat ConstantLeverageInstrument's layout; tags 6 to 11 add the
    /// warrant-specific fields.
    /// </summary>
    [ProtoMember(1, Name = @"put_or_call")]
    public PutOrCall PutOrCall { get; set; }

    [ProtoMember(2, Name = @"instrument_type")]
    [DefaultValue("")]
    public string InstrumentType { get; set; } = "";

    [ProtoMember(3, Name = @"trading_symbol")]
    [DefaultValue("")]
    public string TradingSymbol { get; set; } = "";

    [ProtoMember(4, Name = @"ticker")]
    [DefaultValue("")]
    public string Ticker { get; set; } = "";

    [ProtoMember(5, Name = @"epic")]
    [DefaultValue("")]
    public string Epic { get; set; } = "";

    /// <summary>
    /// Kept as raw text; nothing here parses or validates the date format.
    /// </summary>
    [ProtoMember(6, Name = @"expiry_date")]
    [DefaultValue("")]
    public string ExpiryDate { get; set; } = "";

    /// <summary>
    /// The strike is a string, so any numeric conversion, and any handling of an empty value, is
    /// left to callers.
    /// </summary>
    [ProtoMember(7, Name = @"strike_price")]
    [DefaultValue("")]
    public string StrikePrice { get; set; } = "";

    [ProtoMember(8, Name = @"issuer_lei")]
    [DefaultValue("")]
    public string IssuerLei { get; set; } = "";

    [ProtoMember(9, Name = @"issuer_name")]
    [DefaultValue("")]
    public string IssuerName { get; set; } = "";

    [ProtoMember(10, Name = @"underlying_name")]
    [DefaultValue("")]
    public string UnderlyingName { get; set; } = "";

    [ProtoMember(11, Name = @"trading_product_code")]
    [DefaultValue("")]
    public string TradingProductCode { get; set; } = "";
}

/// <summary>
/// Forex instrument details.
/// </summary>
[ProtoContract]
public class ForexInstrument : IExtensible
{
    private IExtension __pbn__extensionData;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    /// <summary>
    /// A uint with no DefaultValue. Under protobuf-net's implicit zero default, 0 is not written
    /// and an absent field reads as 0.
    /// </summary>
    [ProtoMember(1, Name = @"lot_size")]
    public uint LotSize { get; set; }

    /// <summary>
    /// Message-typed and with no initializer, so this is null whenever the payload omits tag 2;
    /// callers must null-check it.
    /// </summary>
    [ProtoMember(2, Name = @"dated_epic")]
    public IgEpic DatedEpic { get; set; }

    /// <summary>
    /// Same IgEpic type as the dated epic but a separate tag. Either one can be present without the
    /// other.
    /// </summary>
    [ProtoMember(3, Name = @"undated_epic")]
    public IgEpic UndatedEpic { get; set; }

    [ProtoMember(4, Name = @"scaling_factor")]
    public uint ScalingFactor { get; set; }
}

/// <summary>
/// Stock instrument details.
/// </summary>
[ProtoContract]
public class StockInstrument : IExtensible
{
    private IExtension __pbn__extensionData;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    [ProtoMember(1, Name = @"security_exchange")]
    [DefaultValue("")]
    public string SecurityExchange { get; set; } = "";

    [ProtoMember(2, Name = @"security_id")]
    [DefaultValue("")]
    public string SecurityId { get; set; } = "";

    /// <summary>
    /// Here the epic is an IgEpic message paired with a currency, not the plain string used by the
    /// option and warrant classes.
    /// </summary>
    [ProtoMember(3, Name = @"epic")]
    public IgEpic Epic { get; set; }

    /// <summary>
    /// false is the implicit default and is not written, so an absent flag and an explicit false
    /// decode the same way.
    /// </summary>
    [ProtoMember(4, Name = @"enabled_for_rsp")]
    public bool EnabledForRsp { get; set; }

    [ProtoMember(5, Name = @"ems")]
    [DefaultValue("")]
    public string Ems { get; set; } = "";

    [ProtoMember(6, Name = @"has_order_book")]
    public bool HasOrderBook { get; set; }

    [ProtoMember(7, Name = @"has_quote_book")]
    public bool HasQuoteBook { get; set; }

    /// <summary>
    /// Amounts and sizes in this class are strings, so "" means absent and no numeric range is
    /// enforced.
    /// </summary>
    [ProtoMember(8, Name = @"min_reserve_order_value")]
    [DefaultValue("")]
    public string MinReserveOrderValue { get; set; } = "";

    [ProtoMember(9, Name = @"average_daily_turnover")]
    [DefaultValue("")]
    public string AverageDailyTurnover { get; set; } = "";

    [ProtoMember(10, Name = @"country_of_register")]
    [DefaultValue("")]
    public string CountryOfRegister { get; set; } = "";

    [ProtoMember(11, Name = @"tick_table")]
    [DefaultValue("")]
    public string TickTable { get; set; } = "";

    [ProtoMember(12, Name = @"min_iceberg_tranche_size")]
    [DefaultValue("")]
    public string MinIcebergTrancheSize { get; set; } = "";

    [ProtoMember(13, Name = @"exchange_name")]
    [DefaultValue("")]
    public string ExchangeName { get; set; } = "";
}

/// <summary>
/// Future instrument details.
/// </summary>
[ProtoContract]
public class FutureInstrument : IExtensible
{
    private IExtension __pbn__extensionData;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    [ProtoMember(1, Name = @"epic")]
    public IgEpic Epic { get; set; }

    [ProtoMember(2, Name = @"ric")]
    [DefaultValue("")]
    public string Ric { get; set; } = "";

    /// <summary>
    /// Tick is another message type, null when tag 3 is absent.
    /// </summary>
    [ProtoMember(3, Name = @"tick")]
    public Tick Tick { get; set; }

    [ProtoMember(4, Name = @"native_symbol")]
    [DefaultValue("")]
    public string NativeSymbol { get; set; } = "";

    [ProtoMember(5, Name = @"product_category")]
    [DefaultValue("")]
    public string ProductCategory { get; set; } = "";

    [ProtoMember(6, Name = @"exchange_name")]
    [DefaultValue("")]
    public string ExchangeName { get; set; } = "";

    /// <summary>
    /// A single contract month as text. MultilegInstrument carries two of these, one per leg.
    /// </summary>
    [ProtoMember(7, Name = @"contract_year_month")]
    [DefaultValue("")]
    public string ContractYearMonth { get; set; } = "";
}

/// <summary>
/// Multileg instrument details.
/// </summary>
[ProtoContract]
public class MultilegInstrument : IExtensible
{
    private IExtension __pbn__extensionData;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    /// <summary>
    /// Mirrors FutureInstrument without an epic, so every shared field sits one tag lower. For
    /// example, ric is tag 1 here but tag 2 there, so the two payloads are not interchangeable.
    /// </summary>
    [ProtoMember(1, Name = @"ric")]
    [DefaultValue("")]
    public string Ric { get; set; } = "";

    [ProtoMember(2, Name = @"tick")]
    public Tick Tick { get; set; }

    [ProtoMember(3, Name = @"native_symbol")]
    [DefaultValue("")]
    public string NativeSymbol { get; set; } = "";

    [ProtoMember(4, Name = @"product_category")]
    [DefaultValue("")]
    public string ProductCategory { get; set; } = "";

    [ProtoMember(5, Name = @"exchange_name")]
    [DefaultValue("")]
    public string ExchangeName { get; set; } = "";

    [ProtoMember(6, Name = @"leg1_contract_year_month")]
    [DefaultValue("")]
    public string Leg1ContractYearMonth { get; set; } = "";

    [ProtoMember(7, Name = @"leg2_contract_year_month")]
    [DefaultValue("")]
    public string Leg2ContractYearMonth { get; set; } = "";
}

/// <summary>
/// Epic identifier for an instrument.
/// </summary>
[ProtoContract]
public class IgEpic : IExtensible
{
    private IExtension __pbn__extensionData;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    /// <summary>
    /// The epic string paired with its currency; both default to "" when absent.
    /// </summary>
    [ProtoMember(1, Name = @"epic")]
    [DefaultValue("")]
    public string Epic { get; set; } = "";

    [ProtoMember(2, Name = @"currency")]
    [DefaultValue("")]
    public string Currency { get; set; } = "";
}

/// <summary>
/// Limited risk premium details.
/// </summary>
[ProtoContract]
public class LimitedRiskPremium : IExtensible
{
    private IExtension __pbn__extensionData;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    [ProtoMember(1, Name = @"value")]
    [DefaultValue("")]
    public string Value { get; set; } = "";

    /// <summary>
    /// No Name is given, so the schema field name is taken from the member name, unit.
    /// </summary>
    [ProtoMember(2)]
    public Unit unit { get; set; }

    /// <summary>
    /// Nested enum; values decode by number, so renumbering breaks existing payloads.
    /// </summary>
    [ProtoContract]
    public enum Unit
    {
        /// <summary>
        /// Zero is the default: an unset unit reads as UnknownUnit and is not written.
        /// </summary>
        [ProtoEnum(Name = @"UNKNOWN_UNIT")]
        UnknownUnit = 0,
        [ProtoEnum(Name = @"POINTS")]
        Points = 1,
        [ProtoEnum(Name = @"PERCENTAGE")]
        Percentage = 2,
    }
}

/// <summary>
/// Strategy description details.
/// </summary>
[ProtoContract]
public class StrategyDescription : IExtensible
{
    private IExtension __pbn__extensionData;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    [ProtoMember(1, Name = @"value")]
    [DefaultValue("")]
    public string Value { get; set; } = "";

    /// <summary>
    /// Getter-only list: protobuf-net appends each repeated entry to this instance during decode,
    /// so it is never null and keeps wire order.
    /// </summary>
    [ProtoMember(2, Name = @"nodes")]
    public List<string> Nodes { get; } = new List<string>();
}

/// <summary>
/// Collection of problems encountered.
/// </summary>
[ProtoContract]
public class Problems : IExtensible
{
    private IExtension __pbn__extensionData;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    [ProtoMember(1, Name = @"summary")]
    [DefaultValue("")]
    public string Summary { get; set; } = "";

    /// <summary>
    /// Repeated Problem entries, appended in wire order. Like unit above, this member has no Name
    /// and takes its schema name from the member.
    /// </summary>
    [ProtoMember(2)]
    public List<Problem> problems { get; } = new List<Problem>();
}

/// <summary>
/// Individual problem encountered.
/// </summary>
[ProtoContract]
public class Problem : IExtensible
{
    private IExtension __pbn__extensionData;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    /// <summary>
    /// Tags 1 and 2 form a one-of union stored in __pbn__details, so at most one of these two
    /// properties holds a value at a time.
    /// </summary>
    [ProtoMember(1, Name = @"invalid_input_parameter")]
    public InvalidInputParameterProblem InvalidInputParameter
    {
        // Returns the stored object only when the union's discriminator is 1; if the union holds
        // tag 2, this reads as null.
        get => __pbn__details.Is(1) ? (InvalidInputParameterProblem)__pbn__details.Object : null;
        // Replaces the whole union, so setting this discards any UnexpectedError value stored
        // before.
        set => __pbn__details = new ProtoBuf.DiscriminatedUnionObject(1, value);
    }
        
    /// <summary>
    /// protobuf-net calls this to decide whether to write tag 1, so only the active union member is
    /// serialized.
    /// </summary>
    public bool ShouldSerializeInvalidInputParameter() => __pbn__details.Is(1);
    /// <summary>
    /// Clears the union only if tag 1 is the active member; an UnexpectedError value is left
    /// untouched.
    /// </summary>
    public void ResetInvalidInputParameter() => ProtoBuf.DiscriminatedUnionObject.Reset(ref __pbn__details, 1);

    [ProtoMember(2, Name = @"unexpected_error")]
    public UnexpectedErrorProblem UnexpectedError
    {
        get => __pbn__details.Is(2) ? (UnexpectedErrorProblem)__pbn__details.Object : null;
        set => __pbn__details = new ProtoBuf.DiscriminatedUnionObject(2, value);
    }
        
    public bool ShouldSerializeUnexpectedError() => __pbn__details.Is(2);
    public void ResetUnexpectedError() => ProtoBuf.DiscriminatedUnionObject.Reset(ref __pbn__details, 2);

    /// <summary>
    /// The single backing store shared by both union properties. Its default value has no
    /// discriminator set, so both getters return null.
    /// </summary>
    private ProtoBuf.DiscriminatedUnionObject __pbn__details;
}

/// <summary>
/// Invalid input parameter problem.
/// </summary>
[ProtoContract]
public class InvalidInputParameterProblem : IExtensible
{
    private IExtension __pbn__extensionData;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    [ProtoMember(1, Name = @"param_name")]
    [DefaultValue("")]
    public string ParamName { get; set; } = "";

    [ProtoMember(2, Name = @"validation_message")]
    [DefaultValue("")]
    public string ValidationMessage { get; set; } = "";
}

/// <summary>
/// Unexpected error problem.
/// </summary>
[ProtoContract]
public class UnexpectedErrorProblem : IExtensible
{
    private IExtension __pbn__extensionData;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    /// <summary>
    /// A long with an implicit zero default; 0 is not written and an absent field reads as 0.
    /// </summary>
    [ProtoMember(1, Name = @"occurrence_timestamp")]
    public long OccurrenceTimestamp { get; set; }
}

/// <summary>
/// Hierarchical tree structure.
/// </summary>
[ProtoContract]
public class HierarchyTree : IExtensible
{
    private IExtension __pbn__extensionData;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    /// <summary>
    /// Typed as Google.Protobuf's well-known Struct, a map of string keys to dynamically typed
    /// values, so the tree's shape is not fixed by this contract.
    /// </summary>
    [ProtoMember(1, Name = @"tree")]
    public Google.Protobuf.WellKnownTypes.Struct Tree { get; set; }
}

/// <summary>
/// Collection of hierarchy projections.
/// </summary>
[ProtoContract]
public class HierarchyProjections : IExtensible
{
    private IExtension __pbn__extensionData;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    /// <summary>
    /// Getter-only repeated list, filled by appending during decode and never null.
    /// </summary>
    [ProtoMember(1, Name = @"items")]
    public List<HierarchyProjection> Items { get; } = new List<HierarchyProjection>();
}

/// <summary>
/// Individual hierarchy projection.
/// </summary>
[ProtoContract]
public class HierarchyProjection : IExtensible
{
    private IExtension __pbn__extensionData;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    /// <summary>
    /// The only member; null when tag 1 is absent.
    /// </summary>
    [ProtoMember(1, Name = @"etds_projection")]
    public ETDsProjection EtdsProjection { get; set; }
}

/// <summary>
/// ETD (Exchange Traded Derivatives) projection information.
/// </summary>
[ProtoContract]
public class ETDsProjection : IExtensible
{
    private IExtension __pbn__extensionData;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    /// <summary>
    /// Message-typed identifier, null if the payload omits it; its contents are defined by
    /// InstrumentIdentifier.
    /// </summary>
    [ProtoMember(1, Name = @"instrument_identifier")]
    public InstrumentIdentifier InstrumentIdentifier { get; set; }

    [ProtoMember(2, Name = @"isin")]
    [DefaultValue("")]
    public string Isin { get; set; } = "";

    [ProtoMember(3, Name = @"name")]
    [DefaultValue("")]
    public string Name { get; set; } = "";

    [ProtoMember(4, Name = @"currency")]
    [DefaultValue("")]
    public string Currency { get; set; } = "";

    [ProtoMember(5, Name = @"exchange")]
    [DefaultValue("")]
    public string Exchange { get; set; } = "";

    [ProtoMember(6, Name = @"expiry_date")]
    [DefaultValue("")]
    public string ExpiryDate { get; set; } = "";
}

/// <summary>
/// Response containing instrument search results.
/// </summary>
[ProtoContract]
public class InstrumentSearchResponse : IExtensible
{
    private IExtension __pbn__extensionData;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    /// <summary>
    /// Results are appended in the order they appear on the wire. An empty response leaves the list
    /// empty, not null.
    /// </summary>
    [ProtoMember(1, Name = @"instruments")]
    public List<InstrumentSearchResult> Instruments { get; } = new List<InstrumentSearchResult>();
}

/// <summary>
/// Individual instrument search result.
/// </summary>
[ProtoContract]
public class InstrumentSearchResult : IExtensible
{
    private IExtension __pbn__extensionData;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    [ProtoMember(1, Name = @"identifier")]
    public InstrumentIdentifier Identifier { get; set; }

    [ProtoMember(2, Name = @"currency")]
    [DefaultValue("")]
    public string Currency { get; set; } = "";

    [ProtoMember(3, Name = @"isin")]
    [DefaultValue("")]
    public string Isin { get; set; } = "";

    [ProtoMember(4, Name = @"l2_symbol")]
    [DefaultValue("")]
    public string L2Symbol { get; set; } = "";

    [ProtoMember(5, Name = @"symbol_sfx")]
    [DefaultValue("")]
    public string SymbolSfx { get; set; } = "";

    [ProtoMember(6, Name = @"security_description")]
    [DefaultValue("")]
    public string SecurityDescription { get; set; } = "";

    [ProtoMember(7, Name = @"site_type")]
    [DefaultValue("")]
    public string SiteType { get; set; } = "";

    [ProtoMember(8, Name = @"instrument_type")]
    [DefaultValue("")]
    public string InstrumentType { get; set; } = "";

    [ProtoMember(9, Name = @"ig_instrument_id")]
    [DefaultValue("")]
    public string IgInstrumentId { get; set; } = "";

    /// <summary>
    /// Numerator and denominator are separate strings, so any ratio must be parsed by callers.
    /// Either one may be "".
    /// </summary>
    [ProtoMember(10, Name = @"tick_numerator")]
    [DefaultValue("")]
    public string TickNumerator { get; set; } = "";

    [ProtoMember(11, Name = @"tick_denominator")]
    [DefaultValue("")]
    public string TickDenominator { get; set; } = "";

    [ProtoMember(12, Name = @"trading_symbol")]
    [DefaultValue("")]
    public string TradingSymbol { get; set; } = "";

    /// <summary>
    /// 0 is the implicit default and is not written, so an unset scaling factor reads as 0.
    /// </summary>
    [ProtoMember(13, Name = @"scaling_factor")]
    public uint ScalingFactor { get; set; }

    [ProtoMember(14, Name = @"tick")]
    public Tick Tick { get; set; }

    /// <summary>
    /// A plain string here, not the StrategyDescription message class declared above, despite the
    /// shared name.
    /// </summary>
    [ProtoMember(15, Name = @"strategy_description")]
    [DefaultValue("")]
    public string StrategyDescription { get; set; } = "";

    /// <summary>
    /// A plain string epic, unlike the IgEpic message used by the stock, future and forex classes.
    /// </summary>
    [ProtoMember(16, Name = @"epic")]
    [DefaultValue("")]
    public string Epic { get; set; } = "";

    [ProtoMember(17, Name = @"exchange")]
    [DefaultValue("")]
    public string Exchange { get; set; } = "";

    [ProtoMember(18, Name = @"expiry_date")]
    [DefaultValue("")]
    public string ExpiryDate { get; set; } = "";
}

/*
 * Tests of the generic ProtobufSerializer and the protobuf model classes: round trips of single
 * items, lists and other types, malformed input, extension and unknown fields, explicit presence
 * of default values, oneof cases, Struct and Value trees, and InstrumentIdentifier comparison.
 * RoundTrip serializes and reads back through one serializer. Bytes serializes through
 * ProtobufSerializer<object> so tests can compare raw wire bytes. The assembly attribute turns off
 * parallel runs for every test class here, so tests that share the SecomConnection singleton or
 * the registry key do not overlap.
 */
using System.Collections.Generic;
using System.IO;
using CALRIRIX.Messaging.Protobuf_Services.Utilities;
using CALRIRIX.Protobuf.Models;
using Google.Protobuf.WellKnownTypes;
using ProtoBuf;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CALRIRIX.Messaging.Tests
{
    public class ProtobufTests
    {
        /// <summary>
        /// Serializes to a byte array, then reads one item back from a new MemoryStream positioned
        /// at the start.
        /// </summary>
        private static T RoundTrip<T>(T item)
        {
            var serializer = new ProtobufSerializer<T>();
            return serializer.DeserializeItem(new MemoryStream(serializer.Serialize(item)));
        }

        /// <summary>
        /// Expected byte arrays and the Tick read-back in the first test show that this writes the
        /// fields of the item's runtime type, not of object.
        /// </summary>
        private static byte[] Bytes(object item) => new ProtobufSerializer<object>().Serialize(item);

        [Fact]
        public void SerializerReadsBackAnItemAListAndAnotherType()
        {
            var serializer = new ProtobufSerializer<InstrumentIdentifier>();
            var id = new InstrumentIdentifier { Value = "VOD.L", Type = InstrumentIdentifier.IdentifierType.L2symbol };

            // CompareTo returning 0 means Value and Type both match, as the last test checks.
            Assert.Equal(0, serializer.DeserializeItem(new MemoryStream(serializer.Serialize(id))).CompareTo(id));

            // A list written by Serialize comes back from Deserialize in order; the second item
            // has no Type set.
            var list = serializer.Deserialize(new MemoryStream(serializer.Serialize(new List<InstrumentIdentifier> { id, new InstrumentIdentifier { Value = "X" } })));
            Assert.Equal(new[] { "VOD.L", "X" }, new[] { list[0].Value, list[1].Value });

            // Deserialize<Tick> reads a type other than the serializer's own T from the same kind
            // of stream.
            var tick = serializer.Deserialize<Tick>(new MemoryStream(Bytes(new Tick { Numerator = "1", Denominator = "4" })));
            Assert.Equal("1/4", tick.Numerator + "/" + tick.Denominator);
        }

        [Fact]
        public void MalformedInputIsLoggedAndGivesNullOrDefault()
        {
            var serializer = new ProtobufSerializer<InstrumentIdentifier>();
            var bad = new byte[] { 0x0F, 0x01 }; // field 1 with the invalid wire type 7
            // Each read gets its own stream, so each one starts at the bad bytes.
            using (var log = new LogCapture())
            {
                Assert.Null(serializer.DeserializeItem(new MemoryStream(bad)));
                Assert.Null(serializer.Deserialize(new MemoryStream(bad)));
                Assert.Null(serializer.Deserialize<Tick>(new MemoryStream(bad)));
                // With a value type T the failure gives default(int), 0, instead of null.
                Assert.Equal(0, new ProtobufSerializer<int>().Deserialize<int>(new MemoryStream(bad)));
                // Only one matching ERROR line is required, not one for each failed call.
                Assert.True(log.Has("ERROR ProtobufSerializer - There is issue with serialization"));
            }
        }

        [Fact]
        public void TradeCaptureReportKeepsItsFieldsAndWhatPeersSendInItsParts()
        {
            // SettlementOffsetDays of -2 checks that a negative signed value survives the round
            // trip.
            var report = new TradeCaptureReport { TradeReportId = "T1", Quantity = 5, Side = Side.Sell, SettlementOffsetDays = -2, IsSwap = true, AccountDetails = new Account() };
            // Stores "ACC-9" as extension data under field number 7 of Account, which the round
            // trip must carry through.
            Extensible.AppendValue(report.AccountDetails, 7, "ACC-9");

            var back = RoundTrip(report);

            Assert.Equal(("T1", 5u, Side.Sell, -2, true), (back.TradeReportId, back.Quantity, back.Side, back.SettlementOffsetDays, back.IsSwap));
            Assert.Equal("ACC-9", Extensible.GetValue<string>(back.AccountDetails, 7));
            // An unset message field comes back null, while the unset string Symbol comes back as
            // "" on the next line.
            Assert.Null(back.Counterparty);
            Assert.Equal("", back.Symbol);
        }

        [Fact]
        public void UnknownFieldsSurviveARoundTrip()
        {
            var update = new InstrumentUpdate { Group = "G", UpdateType = InstrumentUpdate.InstrumentUpdateType.Removed };
            var newer = new MemoryStream();
            // The serialized update goes first, so the unknown field follows the known fields in
            // the stream.
            newer.Write(Bytes(update), 0, Bytes(update).Length);
            newer.Write(new byte[] { 0xA2, 0x06, 0x02, 0x68, 0x69 }, 0, 5); // field 100 = "hi", unknown here

            var read = new ProtobufSerializer<InstrumentUpdate>().DeserializeItem(new MemoryStream(newer.ToArray()));

            // Re-serializing the read item must give the exact input bytes, so the unknown field
            // is kept and written back after the known ones.
            Assert.Equal(newer.ToArray(), Bytes(read));
            Assert.Equal(InstrumentUpdate.InstrumentUpdateType.Removed, read.UpdateType);
        }

        [Fact]
        public void AcceptAndRejectSendAnExplicitEmptyStringButNotAnUnsetField()
        {
            // An object with nothing set serializes to no bytes at all.
            Assert.Empty(Bytes(new ClientTradeCaptureAccept()));
            // 0x0A is field 1 with wire type 2 and 0x00 a zero length: an explicitly set empty
            // string is still written.
            Assert.Equal(new byte[] { 0x0A, 0x00 }, Bytes(new ClientTradeCaptureAccept { TradeReportId = "" }));
            // 0x20 is field 4 as a varint with value 0: an explicitly set default enum is written
            // too.
            Assert.Equal(new byte[] { 0x20, 0x00 }, Bytes(new ClientTradeCaptureAccept { FillType = FillType.UnknownFillType }));

            var reject = RoundTrip(new ClientTradeCaptureReject { Reason = "", RejectTradeReportId = "R7" });
            // Reason was set to "" before the round trip, so it still counts as set; TradeReportId
            // was never set.
            Assert.True(reject.ShouldSerializeReason());
            Assert.False(reject.ShouldSerializeTradeReportId());
            Assert.Equal("R7", reject.RejectTradeReportId);
            reject.ResetReason();
            // After ResetReason only RejectTradeReportId is left: tag 0x22 is field 4,
            // length-delimited, followed by length 2 and the two bytes of "R7".
            Assert.Equal(new byte[] { 0x22, 0x02, 0x52, 0x37 }, Bytes(reject));
        }

        [Fact]
        public void InstrumentDetailsOneofsKeepOnlyTheCaseSetLast()
        {
            var dma = new DmaInstrumentDetails { L2Symbol = "VOD", OptionInstrument = new OptionInstrument() };
            // Setting StockInstrument picks the other case of the same oneof and clears
            // OptionInstrument.
            dma.StockInstrument = new StockInstrument { Epic = new IgEpic { Epic = "EP", Currency = "GBP" }, HasOrderBook = true };
            var instrument = new Instrument { IgDetails = new IgInstrumentDetails { Epic = "IG" } };
            // DmaDetails shares a oneof with IgDetails, so this assignment drops IgDetails.
            instrument.DmaDetails = dma;

            Assert.Null(instrument.IgDetails);
            Assert.Null(dma.OptionInstrument);
            instrument.ResetIgDetails(); // not the active case: leaves DmaDetails alone

            // The instrument is wrapped in InstrumentProtobufDefinition so the oneofs are checked
            // inside a nested message.
            var back = RoundTrip(new InstrumentProtobufDefinition { MainInstrument = instrument }).MainInstrument;

            Assert.Null(back.IgDetails);
            Assert.Null(back.DmaDetails.OptionInstrument);
            Assert.Equal(("VOD", "EP", "GBP", true), (back.DmaDetails.L2Symbol, back.DmaDetails.StockInstrument.Epic.Epic, back.DmaDetails.StockInstrument.Epic.Currency, back.DmaDetails.StockInstrument.HasOrderBook));

            var problem = new Problem { UnexpectedError = new UnexpectedErrorProblem { OccurrenceTimestamp = 9 } };
            // The later InvalidInputParameter case replaces UnexpectedError, so the round trip has
            // no UnexpectedError.
            problem.InvalidInputParameter = new InvalidInputParameterProblem { ParamName = "p" };
            Assert.Null(RoundTrip(problem).UnexpectedError);
        }

        [Fact]
        public void InstrumentUpdateAndSearchResultsRoundTrip()
        {
            // Checks a nested message, a 64-bit VersionNumber and a string field in a single round
            // trip.
            var update = RoundTrip(new InstrumentUpdate { Instrument = new Instrument { Identifier = new InstrumentIdentifier { Value = "E1", Type = InstrumentIdentifier.IdentifierType.Epic }, VersionNumber = 3 }, HierarchyPath = "a/b" });
            Assert.Equal(("E1", 3L, "a/b"), (update.Instrument.Identifier.Value, update.Instrument.VersionNumber, update.HierarchyPath));

            var response = new InstrumentSearchResponse();
            response.Instruments.Add(new InstrumentSearchResult { Isin = "GB1", Tick = new Tick { Numerator = "1" }, ScalingFactor = 100 });
            // The second result sets only Isin, so the repeated field mixes a full element and a
            // sparse one.
            response.Instruments.Add(new InstrumentSearchResult { Isin = "GB2" });
            var results = RoundTrip(response).Instruments;
            Assert.Equal(new[] { "GB1", "GB2" }, new[] { results[0].Isin, results[1].Isin });
            Assert.Equal((100u, "1"), (results[0].ScalingFactor, results[0].Tick.Numerator));
        }

        [Fact]
        public void StructHoldsNestedValuesAndListsAndAValueHoldsOneKind()
        {
            // Builds a Struct holding a nested Struct and a list with number, empty-string and
            // null values.
            var inner = new Struct();
            inner.Fields["flag"] = new Value { BoolValue = true };
            var list = new ListValue();
            list.Values.Add(new Value { NumberValue = 1.5 });
            list.Values.Add(new Value { StringValue = "" });
            list.Values.Add(new Value { NullValue = NullValue.NullValue });
            var tree = new Struct();
            tree.Fields["inner"] = new Value { StructValue = inner };
            tree.Fields["list"] = new Value { ListValue = list };

            var back = RoundTrip(new HierarchyTree { Tree = tree }).Tree;

            Assert.True(back.Fields["inner"].StructValue.Fields["flag"].BoolValue);
            var values = back.Fields["list"].ListValue.Values;
            Assert.Equal(1.5, values[0].NumberValue);
            // An empty string and NullValue still count as the set case of Value after the round
            // trip.
            Assert.True(values[1].ShouldSerializeStringValue());
            Assert.True(values[2].ShouldSerializeNullValue());
            // Only the set case is reported; NumberValue is not.
            Assert.False(values[2].ShouldSerializeNumberValue());

            var value = new Value { StringValue = "s" };
            // Setting NumberValue replaces StringValue, which then reads as "".
            value.NumberValue = 2;
            Assert.Equal(("", 2.0), (value.StringValue, value.NumberValue));
            // Resetting a case that is not active leaves NumberValue alone.
            value.ResetStringValue();
            Assert.Equal(2.0, value.NumberValue);
        }

        [Fact]
        public void InstrumentIdentifierComparesEqualOnlyOnValueAndType()
        {
            var id = new InstrumentIdentifier { Value = "A", Type = InstrumentIdentifier.IdentifierType.Epic };
            // Matching Value and Type gives 0.
            Assert.Equal(0, id.CompareTo(new InstrumentIdentifier { Value = "A", Type = InstrumentIdentifier.IdentifierType.Epic }));
            // The mismatches checked here (other Type, other letter case, null) all give -1.
            Assert.Equal(-1, id.CompareTo(new InstrumentIdentifier { Value = "A", Type = InstrumentIdentifier.IdentifierType.L2symbol }));
            Assert.Equal(-1, id.CompareTo(new InstrumentIdentifier { Value = "a", Type = InstrumentIdentifier.IdentifierType.Epic }));
            Assert.Equal(-1, id.CompareTo(null));
        }
    }
}

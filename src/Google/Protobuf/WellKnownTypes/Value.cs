/*
 * A protobuf-net contract for a dynamically typed value. Six properties share one
 * discriminated-union field. Each getter returns its case's value only while the union's
 * discriminator equals that property's field number, and a default otherwise. Each setter replaces
 * the whole union, so setting one case clears any other. The ShouldSerialize methods let
 * protobuf-net write only the case that is set, and each Reset method clears the union only when
 * its own case is the current one. Fields that are not known are kept in the extension store.
 */
namespace Google.Protobuf.WellKnownTypes
{
    /// <summary>
    /// A dynamically typed value: exactly one case of the "kind" oneof is set, and setting one
    /// replaces whichever case the union held.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class Value : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension __pbn__extensionData;
        /// <summary>
        /// protobuf-net calls this to reach the extension store, which is created lazily only when
        /// createIfMissing is true.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [global::ProtoBuf.ProtoMember(1, Name = @"null_value")]
        public NullValue NullValue
        {
            // The enum is held in the union's Int32 slot, so reading it after another case was set
            // gives the default rather than a reinterpreted value.
            get => __pbn__kind.Is(1) ? (NullValue)__pbn__kind.Int32 : default;
            set => __pbn__kind = new global::ProtoBuf.DiscriminatedUnion64Object(1, (int)value);
        }
        /// <summary>
        /// protobuf-net asks this before writing the member, so at most one of the six cases is
        /// ever written.
        /// </summary>
        public bool ShouldSerializeNullValue() => __pbn__kind.Is(1);
        public void ResetNullValue() => global::ProtoBuf.DiscriminatedUnion64Object.Reset(ref __pbn__kind, 1);

        [global::ProtoBuf.ProtoMember(2, Name = @"number_value")]
        public double NumberValue
        {
            get => __pbn__kind.Is(2) ? __pbn__kind.Double : default;
            // For example, setting NumberValue to 2.5 and then BoolValue to true leaves Is(2)
            // false, and NumberValue then reads 0.
            set => __pbn__kind = new global::ProtoBuf.DiscriminatedUnion64Object(2, value);
        }
        public bool ShouldSerializeNumberValue() => __pbn__kind.Is(2);
        public void ResetNumberValue() => global::ProtoBuf.DiscriminatedUnion64Object.Reset(ref __pbn__kind, 2);

        [global::ProtoBuf.ProtoMember(3, Name = @"string_value")]
        public string StringValue
        {
            // The string case reads as an empty string, not null, when another case or none is
            // set.
            get => __pbn__kind.Is(3) ? (string)__pbn__kind.Object : "";
            set => __pbn__kind = new global::ProtoBuf.DiscriminatedUnion64Object(3, value);
        }
        public bool ShouldSerializeStringValue() => __pbn__kind.Is(3);
        public void ResetStringValue() => global::ProtoBuf.DiscriminatedUnion64Object.Reset(ref __pbn__kind, 3);

        [global::ProtoBuf.ProtoMember(4, Name = @"bool_value")]
        public bool BoolValue
        {
            get => __pbn__kind.Is(4) ? __pbn__kind.Boolean : default;
            set => __pbn__kind = new global::ProtoBuf.DiscriminatedUnion64Object(4, value);
        }
        public bool ShouldSerializeBoolValue() => __pbn__kind.Is(4);
        public void ResetBoolValue() => global::ProtoBuf.DiscriminatedUnion64Object.Reset(ref __pbn__kind, 4);

        [global::ProtoBuf.ProtoMember(5, Name = @"struct_value")]
        public Struct StructValue
        {
            // Unlike the string case, Struct and ListValue read as null when their case is not the
            // current one.
            get => __pbn__kind.Is(5) ? (Struct)__pbn__kind.Object : null;
            set => __pbn__kind = new global::ProtoBuf.DiscriminatedUnion64Object(5, value);
        }
        public bool ShouldSerializeStructValue() => __pbn__kind.Is(5);
        public void ResetStructValue() => global::ProtoBuf.DiscriminatedUnion64Object.Reset(ref __pbn__kind, 5);

        [global::ProtoBuf.ProtoMember(6, Name = @"list_value")]
        public ListValue ListValue
        {
            get => __pbn__kind.Is(6) ? (ListValue)__pbn__kind.Object : null;
            set => __pbn__kind = new global::ProtoBuf.DiscriminatedUnion64Object(6, value);
        }
        public bool ShouldSerializeListValue() => __pbn__kind.Is(6);
        public void ResetListValue() => global::ProtoBuf.DiscriminatedUnion64Object.Reset(ref __pbn__kind, 6);

        /// <summary>
        /// Backing store for the "kind" oneof, cases 1 to 6; a new Value holds none.
        /// </summary>
        private global::ProtoBuf.DiscriminatedUnion64Object __pbn__kind;
    }
}

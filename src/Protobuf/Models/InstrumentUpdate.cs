/*
 * Declares the protobuf-net contract for an instrument change message: the instrument, the kind of
 * change, hierarchy paths and a group. Warnings about missing docs and naming are suppressed
 * within this file.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace CALRIRIX.Protobuf.Models
{

    [global::ProtoBuf.ProtoContract()]
    public class InstrumentUpdate : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Keeps fields whose tags are not declared here, so they survive reading and writing the
        /// message again.
        /// </summary>
        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// Tag numbers, not property names, identify fields on the wire, so renaming a property
        /// keeps the format but changing a number breaks existing data.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name = @"instrument")]
        public Instrument Instrument { get; set; }

        [global::ProtoBuf.ProtoMember(2, Name = @"update_type")]
        public InstrumentUpdateType UpdateType { get; set; }

        /// <summary>
        /// DefaultValue matches the initializer, so an empty path is left out when writing and a
        /// missing field reads back as empty.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, Name = @"hierarchy_path")]
        [global::System.ComponentModel.DefaultValue("")]
        public string HierarchyPath { get; set; } = "";

        [global::ProtoBuf.ProtoMember(4, Name = @"group")]
        [global::System.ComponentModel.DefaultValue("")]
        public string Group { get; set; } = "";

        [global::ProtoBuf.ProtoMember(5, Name = @"old_hierarchy_path")]
        [global::System.ComponentModel.DefaultValue("")]
        public string OldHierarchyPath { get; set; } = "";

        [global::ProtoBuf.ProtoContract()]
        public enum InstrumentUpdateType
        {
            /// <summary>
            /// UpdateType holds this zero value when the field is absent.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name = @"UNKNOWN_INSTRUMENT_UPDATE_TYPE")]
            UnknownInstrumentUpdateType = 0,
            [global::ProtoBuf.ProtoEnum(Name = @"ADDED")]
            Added = 1,
            [global::ProtoBuf.ProtoEnum(Name = @"UPDATED")]
            Updated = 2,
            [global::ProtoBuf.ProtoEnum(Name = @"REMOVED")]
            Removed = 3,
        }

    }
}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006

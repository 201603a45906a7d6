using ProtoBuf;

namespace CALRIRIX.Protobuf.Models
{
    /// <summary>
    /// Wire values are fixed by the schema. An unset field decodes to UnknownPutOrCall (0).
    /// </summary>
    [ProtoContract]
    public enum PutOrCall {
      /// <summary>
      /// Required since the first enum value must be default.
      /// </summary>
      [ProtoEnum(Name = "UNKNOWN_PUT_OR_CALL")] UnknownPutOrCall = 0,
      /// <summary>
      /// Indicates the putOrCall leg sent the message as a Put.
      /// </summary>
      [ProtoEnum(Name = "PUT")] Put = 1,
      /// <summary>
      /// Indicates the putOrCall leg sent the message as a Call.
      /// </summary>
      [ProtoEnum(Name = "CALL")] Call = 2,
    }
}

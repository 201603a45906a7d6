/*
 * Protobuf contract enum whose single zero member maps to NULL_VALUE.
 */
namespace Google.Protobuf.WellKnownTypes {
  [global::ProtoBuf.ProtoContract()]
  public enum NullValue
  {
    
    [global::ProtoBuf.ProtoEnum(Name=@"NULL_VALUE")]
    NullValue = 0,
  }

}

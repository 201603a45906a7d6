using ProtoBuf;

namespace CALRIRIX.Protobuf.Models
{
    /// <summary>
    /// An unset field decodes to UnknownFillType (0). Manual 1 and Auto 2 are fixed wire numbers.
    /// </summary>
    [ProtoContract]
    public enum FillType {
      /// <summary>
      /// Required since the first enum value must be default.
      /// </summary>
      [ProtoEnum(Name = "UNKNOWN_FILL_TYPE")] UnknownFillType = 0,
      /// <summary>
      /// Represents an execution that resulted from an action of a trader.
      /// </summary>
      [ProtoEnum(Name = "MANUAL")] Manual = 1,
      /// <summary>
      /// Represents an execution that was automatically generated with the processing of an order.
      /// </summary>
      [ProtoEnum(Name = "AUTO")] Auto = 2,
    }
}

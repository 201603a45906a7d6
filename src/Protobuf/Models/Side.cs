using ProtoBuf;

namespace CALRIRIX.Protobuf.Models
{
    /// <summary>
    /// Numbers are the wire encoding. Reordering members is harmless, but renumbering them breaks
    /// existing messages.
    /// </summary>
    [ProtoContract]
    public enum Side {
      /// <summary>
      /// Required since the first enum value must be default.
      /// </summary>
      [ProtoEnum(Name = "UNKNOWN_SIDE")] UnknownSide = 0,
      /// <summary>
      /// Indicates the client putting on a long position or taking back order is the active
      /// participant of the execution.
      /// </summary>
      [ProtoEnum(Name = "BUY")] Buy = 1,
      /// <summary>
      /// Indicates the client putting on a short position or pushing out an order is the active
      /// participant of the execution.
      /// </summary>
      [ProtoEnum(Name = "SELL")] Sell = 2,
    }
}

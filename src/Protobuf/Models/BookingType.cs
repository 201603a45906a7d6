using ProtoBuf;

namespace CALRIRIX.Protobuf.Models
{
    /// <summary>
    /// Numbers are fixed wire values. 0 is what an absent field decodes to, so it must stay the
    /// unknown value.
    /// </summary>
    [ProtoContract]
    public enum BookingType {
      /// <summary>
      /// Required since the first enum value must be default.
      /// </summary>
      [ProtoEnum(Name = "UNKNOWN_BOOKING_TYPE")] UnknownBookingType = 0,
      /// <summary>
      /// The execution settles to an open position in both the market maker and the client account.
      /// </summary>
      [ProtoEnum(Name = "CFD")] Cfd = 1,
      /// <summary>
      /// The execution settles to a closed position in the market maker account and an open position
      /// in the client account.
      /// </summary>
      [ProtoEnum(Name = "PHYSICAL")] Physical = 2,
    }
}

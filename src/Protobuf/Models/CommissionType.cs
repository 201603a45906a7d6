using ProtoBuf;

namespace CALRIRIX.Protobuf.Models
{
    /// <summary>
    /// Numbers are the wire values and must not be renumbered; an unset field decodes as
    /// UnknownCommissionType (0). OverrideAmount and OverrideCommissionAndCharges have nearly the
    /// same description but are distinct values on the wire.
    /// </summary>
    [ProtoContract]
    public enum CommissionType {
      /// <summary>
      /// Required since the first enum value must be default.
      /// </summary>
      [ProtoEnum(Name = "UNKNOWN_COMMISSION_TYPE")] UnknownCommissionType = 0,
      /// <summary>
      /// There should be no Commission or charges for the generated executions.
      /// </summary>
      [ProtoEnum(Name = "NO_OVERRIDE")] NoOverride = 1,
      /// <summary>
      /// Commission or charges should be specified by the override amount specified on the
      /// commission_charge_template_override.
      /// </summary>
      [ProtoEnum(Name = "OVERRIDE_AMOUNT")] OverrideAmount = 2,
      /// <summary>
      /// Commission or charges should be calculated based on the fill fractions and Commission and
      /// charges should be reported in basis points.
      /// </summary>
      [ProtoEnum(Name = "BASIS_POINTS")] BasisPoints = 3,
      /// <summary>
      /// Commission or charges should be determined by the requirements outlined by the
      /// commission_charge_electronic_commission_or_charges that will be created.
      /// </summary>
      [ProtoEnum(Name = "ELECTRONIC_TEMPLATE")] ElectronicTemplate = 4,
      /// <summary>
      /// Commission or charges should be reported as the amount found in the related
      /// commission_charge_template_commission_or_charges_override.
      /// </summary>
      [ProtoEnum(Name = "OVERRIDE_COMMISSION")] OverrideCommission = 5,
      /// <summary>
      /// Commission and charges should be specified by the override amount specified on the
      /// commission_charge_template_override.
      /// </summary>
      [ProtoEnum(Name = "OVERRIDE_COMMISSION_AND_CHARGES")] OverrideCommissionAndCharges = 6,
    }
}

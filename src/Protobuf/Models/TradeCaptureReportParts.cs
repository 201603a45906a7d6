using ProtoBuf;

namespace CALRIRIX.Protobuf.Models
{
    // The account, counterparty and commission of a trade capture report. No field of them is read
    // here: what a peer sends in them is kept in the extension store, so it survives a round trip.
    [ProtoContract]
    public class Account : IExtensible
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    }

    [ProtoContract]
    public class Counterparty : IExtensible
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    }

    [ProtoContract]
    public class Commission : IExtensible
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    }
}

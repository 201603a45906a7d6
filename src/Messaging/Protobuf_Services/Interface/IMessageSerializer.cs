using System.Collections.Generic;
using System.IO;

namespace CALRIRIX.Messaging.Protobuf_Services.Interface
{
    /// <summary>
    /// Contract for turning T payloads into bytes and back. ContentType names the wire format for
    /// callers that tag the payload.
    /// </summary>
    public interface IMessageSerializer<T>
    {
        /// <summary>
        /// Settable, so an implementation's default can be replaced per instance.
        /// </summary>
        string ContentType { get; set; }

        /// <summary>
        /// Deserialize the message from a list of [T] type objects.
        /// </summary>
        /// <param name="streamMsg">MemoryStream as the response of the Service that contains the payload.</param>
        /// <returns>Strongly-typed IList of builder</returns>
        IList<T> Deserialize(MemoryStream streamMsg);

        /// <summary>
        /// Deserialize the message to a single [T] type object.
        /// </summary>
        /// <param name="streamMsg">MemoryStream as the response of the Service that contains the payload.</param>
        /// <returns>Strongly-typed item</returns>
        T DeserializeItem(MemoryStream streamMsg);

        /// <summary>
        /// Deserialize the message to a [K] type object.
        /// </summary>
        /// <param name="streamMsg">MemoryStream as the response of the Service that contains the payload.</param>
        /// <returns>Strongly-typed item</returns>
        K Deserialize<K>(MemoryStream streamMsg);

        /// <summary>
        /// Serialize the message object to a stream of bytes
        /// </summary>
        /// <param name="obj">Object that is contributing as the payload.</param>
        /// <returns>Serialized message object as a stream of bytes</returns>
        byte[] Serialize(object obj);
    }
}

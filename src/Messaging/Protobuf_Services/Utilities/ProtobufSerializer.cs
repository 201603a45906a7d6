using System;
using System.Collections.Generic;
using System.IO;
using L2.GeneralFunctionLibrary.Logger;
using CALRIRIX.Messaging.Protobuf_Services.Interface;
using ProtoBuf;

namespace CALRIRIX.Messaging.Protobuf_Services.Utilities
{
    /// <summary>
    /// Serializes the object and gives back a stream of bytes.
    /// </summary>
    public class ProtobufSerializer<T> : IMessageSerializer<T> 
    {
        /// <summary>
        /// Deserialize the message from a list of [T] type objects.
        /// </summary>
        /// <param name="streamMsg">MemoryStream as the response of the Service that contains the payload.</param>
        /// <returns>Strongly-typed IList of builder</returns>
        public IList<T> Deserialize(MemoryStream streamMsg)
        {
            // Only ProtoException is caught and turned into null; any other exception reaches the
            // caller. Reading starts at the stream's current position, so a stream that was just
            // written must be rewound first.
            try
            {
                return Serializer.Deserialize<IList<T>>(streamMsg);
            }
            catch (ProtoException ex)
            {
                Logger.LogError("There is issue with serialization of " + ToString(), ex);
                return null;
            }
        }

        /// <summary>
        /// Reads any K, whatever T is. On a protobuf error the caller gets default(K) instead of an
        /// exception: null for reference types, zero for value types.
        /// </summary>
        public K Deserialize<K>(MemoryStream streamMsg)
        {
            try
            {
                return Serializer.Deserialize<K>(streamMsg);
            }
            catch (ProtoException ex)
            {
                Logger.LogError("There is issue with serialization of " + ToString(), ex);
                return default(K);
            }
        }

        /// <summary>
        /// Deserialize the message.
        /// </summary>
        /// <param name="streamMsg">MemoryStream as the response of the Service that contains the payload.</param>
        /// <returns>Strongly-typed item</returns>
        public T DeserializeItem(MemoryStream streamMsg)
        {
            // On failure this returns default(T), so a failed read looks the same as a default
            // item.
            try
            {
                return Serializer.Deserialize<T>(streamMsg);
            }
            catch (ProtoException ex)
            {
                Logger.LogError("There is issue with serialization: " + ToString(), ex);
                return default(T);
            }
        }

        /// <summary>
        /// Serialize the message object to a stream of bytes
        /// </summary>
        /// <param name="obj">Object that is contributing as the payload.</param>
        /// <returns>Serialized message object as a stream of bytes</returns>
        public byte[] Serialize(object obj)
        {
            byte[] buffer;
            // ToArray copies the contents before the stream is disposed, so the returned array
            // stays valid after the using block ends.
            using (MemoryStream memoryStream = new MemoryStream())
            {
                Serializer.Serialize(memoryStream, obj);
                buffer = memoryStream.ToArray();
            }
            return buffer;
        }

        /// <summary>
        /// The stream content type as application/x-protobuf.
        /// </summary>
        public string ContentType { get; set; } = "application/x-protobuf";
    }
}

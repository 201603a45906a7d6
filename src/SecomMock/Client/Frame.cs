using System.IO;
using System.Text;

namespace CALRIRIX.SecomMock.Client
{
    /// <summary>
    /// A frame between a client and the message server: its number of fields, then each field as
    /// a length-prefixed UTF-8 string, so a text may hold newlines and the FIX separator. The first
    /// field names the frame.
    /// </summary>
    internal static class Frame
    {
        public static void Write(Stream stream, params string[] fields)
        {
            var buffer = new MemoryStream();
            var writer = new BinaryWriter(buffer, Encoding.UTF8);
            writer.Write(fields.Length);
            foreach (var field in fields)
                writer.Write(field ?? "");
            stream.Write(buffer.GetBuffer(), 0, (int) buffer.Length);
        }

        public static string[] Read(BinaryReader reader)
        {
            var fields = new string[reader.ReadInt32()];
            for (int i = 0; i < fields.Length; i++)
                fields[i] = reader.ReadString();
            return fields;
        }
    }
}

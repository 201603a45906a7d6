using System.Collections.Generic;
using System.Text;

namespace L2.GeneralFunctionLibrary.Fix
{
    /// <summary>
    /// FIX tag numbers: the standard numbers where FIX has the field, numbers from the user-defined
    /// range (5000-9999) for the rest.
    /// </summary>
    public enum FixTag
    {
        Account = 1,
        MsgType = 35,
        MessageType = 5001,
        ComponentName = 5002,
        MessageTitle = 5003,
        MessageText = 5004,
        Version = 5005
    }

    public class FixMessage
    {
        private const char Separator = '\x01';

        private readonly List<KeyValuePair<FixTag, string>> _fields = new List<KeyValuePair<FixTag, string>>();

        /// <summary>
        /// Sets a field; a field set again keeps its first place.
        /// </summary>
        public void Set(FixTag tag, string value)
        {
            int index = _fields.FindIndex(f => f.Key == tag);
            if (index < 0)
                _fields.Add(new KeyValuePair<FixTag, string>(tag, value));
            else
                _fields[index] = new KeyValuePair<FixTag, string>(tag, value);
        }

        /// <summary>
        /// The fields as tag=value, each ended by the separator, in the order first set.
        /// </summary>
        public override string ToString()
        {
            var text = new StringBuilder();
            foreach (var field in _fields)
                text.Append((int) field.Key).Append('=').Append(field.Value).Append(Separator);
            return text.ToString();
        }
    }
}

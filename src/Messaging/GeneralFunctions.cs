using System;
using System.Text;

namespace CALRIRIX.Messaging
{
    public static class GeneralFunctions
    {
        #region STRING FUNCTIONS

        public static string UnicodeStringToASCII(string inputUnicodeString)
        {
            //Unicode to ASCII
            byte[] unicodeBytes = Encoding.Unicode.GetBytes(inputUnicodeString);
            // Bytes above 0x7F decode as '?'.
            string slStr = Encoding.ASCII.GetString(unicodeBytes);

            // Everything from the first NUL on is dropped. With no NUL the whole string is
            // returned.
            int end = slStr.IndexOf('\0'); // cut off 00's 
            if (end == -1) return slStr;
            return slStr.Substring(0, end);
        }
        public static string ASCIIStringToUnicode(string inputASCIIString)
        {
            // ASCII to Unicode
            byte[] b = Encoding.ASCII.GetBytes(inputASCIIString);

            //if length of array is odd number then leaving last index will give 0 value
            //so add one more value i.e. 0 extra to make array even
            if (b.Length % 2 != 0)
            {
                // A trailing zero byte completes the last UTF-16 unit, e.g. 3 bytes become 4 and
                // decode to 2 characters.
                byte[] temp = new byte[b.Length + 1];
                b.CopyTo(temp, 0);
                b = temp;
            }

            string unicoded = Encoding.Unicode.GetString(b);
            return (unicoded);
        }

        #endregion
    }
}

/*
 * Stand-in for the BACnet library: the tag encoding of BACnet APDUs (ASHRAE 135 clause 20.2) that
 * the client needs to write its requests and read application-tagged values back.
 */
using System.Collections.Generic;
using System.Text;

namespace System.IO.BACnet
{
    /// <summary>
    /// Encoders append tag headers and big-endian content octets to the caller's byte list.
    /// Decoders read a byte array from a position they move past each item. DecodeReadPropertyAck
    /// skips context-tagged header items up to opening tag 3, then collects application values
    /// until closing tag 3.
    /// </summary>
    internal static class Asn
    {
        private static void EncodeTag(List<byte> b, byte tagNumber, bool context, int length)
        {
            byte first = (byte)((tagNumber <= 14 ? tagNumber << 4 : 0xF0) | (context ? 0x08 : 0) | (length <= 4 ? length : 5));
            b.Add(first);
            if (tagNumber > 14)
                b.Add(tagNumber);
            if (length > 4)
            {
                if (length < 254)
                    b.Add((byte)length);
                else
                {
                    b.Add(254);
                    b.Add((byte)(length >> 8));
                    b.Add((byte)length);
                }
            }
        }

        internal static void EncodeContextUnsigned(List<byte> b, byte tagNumber, uint value)
        {
            int length = value < 0x100 ? 1 : value < 0x10000 ? 2 : value < 0x1000000 ? 3 : 4;
            EncodeTag(b, tagNumber, true, length);
            for (int i = length - 1; i >= 0; i--)
                b.Add((byte)(value >> (8 * i)));
        }

        internal static void EncodeContextObjectId(List<byte> b, byte tagNumber, BacnetObjectId id)
        {
            uint value = ((uint)id.type << 22) | (id.instance & 0x3FFFFF);
            EncodeTag(b, tagNumber, true, 4);
            for (int i = 3; i >= 0; i--)
                b.Add((byte)(value >> (8 * i)));
        }

        /// <summary>
        /// Reads a tag's header and returns its length; lvt is 6 for an opening and 7 for a
        /// closing tag, and for an application BOOLEAN it holds the value itself.
        /// </summary>
        private static int DecodeTag(byte[] buf, ref int pos, out byte tagNumber, out bool context, out int lvt)
        {
            byte b = buf[pos++];
            tagNumber = (byte)(b >> 4);
            if (tagNumber == 15)
                tagNumber = buf[pos++];
            context = (b & 0x08) != 0;
            lvt = b & 0x07;
            if (lvt != 5)
                return (context && lvt >= 6) || (!context && tagNumber == 1) ? 0 : lvt;

            int length = buf[pos++];
            if (length == 254)
            {
                length = (int)ReadUnsigned(buf, pos, 2);
                pos += 2;
            }
            else if (length == 255)
            {
                length = (int)ReadUnsigned(buf, pos, 4);
                pos += 4;
            }
            return length;
        }

        private static ulong ReadUnsigned(byte[] buf, int pos, int length)
        {
            ulong value = 0;
            for (int i = 0; i < length; i++)
                value = (value << 8) | buf[pos + i];
            return value;
        }

        private static byte[] Slice(byte[] buf, int pos, int length)
        {
            var result = new byte[length];
            Array.Copy(buf, pos, result, 0, length);
            return result;
        }

        /// <summary>
        /// One application-tagged value. A context-tagged item (primitive or constructed) is kept
        /// as its raw bytes, tag included.
        /// </summary>
        internal static BacnetValue DecodeApplicationValue(byte[] buf, ref int pos)
        {
            int start = pos;
            int length = DecodeTag(buf, ref pos, out byte tag, out bool context, out int lvt);
            if (context)
            {
                int depth = lvt == 6 ? 1 : 0;
                pos += length;
                while (depth > 0)
                {
                    int l = DecodeTag(buf, ref pos, out _, out bool c, out int v);
                    if (c && v == 6) depth++;
                    else if (c && v == 7) depth--;
                    pos += l;
                }
                return new BacnetValue(BacnetApplicationTags.CONTEXT_SPECIFIC_ENCODED, Slice(buf, start, pos - start));
            }

            var type = (BacnetApplicationTags)tag;
            object value;
            switch (type)
            {
                case BacnetApplicationTags.NULL:
                    value = null;
                    break;
                case BacnetApplicationTags.BOOLEAN:
                    value = lvt != 0;
                    break;
                case BacnetApplicationTags.UNSIGNED_INT:
                case BacnetApplicationTags.ENUMERATED:
                    ulong u = ReadUnsigned(buf, pos, length);
                    value = length <= 4 ? (object)(uint)u : u;
                    break;
                case BacnetApplicationTags.SIGNED_INT:
                    long s = (long)ReadUnsigned(buf, pos, length);
                    if (length > 0 && length < 8 && (buf[pos] & 0x80) != 0)
                        s -= 1L << (8 * length);
                    value = length <= 4 ? (object)(int)s : s;
                    break;
                case BacnetApplicationTags.REAL:
                    value = BitConverter.ToSingle(BitConverter.GetBytes((uint)ReadUnsigned(buf, pos, 4)), 0);
                    break;
                case BacnetApplicationTags.DOUBLE:
                    value = BitConverter.Int64BitsToDouble((long)ReadUnsigned(buf, pos, 8));
                    break;
                case BacnetApplicationTags.CHARACTER_STRING:
                    value = DecodeString(buf, pos, length);
                    break;
                case BacnetApplicationTags.DATE:
                    // year - 1900, month, day, weekday; 255 is "unspecified"
                    value = buf[pos] == 255 || buf[pos + 1] > 12 || buf[pos + 2] > 31 ? DateTime.MinValue
                        : new DateTime(1900 + buf[pos], buf[pos + 1], buf[pos + 2]);
                    break;
                case BacnetApplicationTags.TIME:
                    value = new DateTime(1, 1, 1, buf[pos] % 255, buf[pos + 1] % 255, buf[pos + 2] % 255, buf[pos + 3] % 255 * 10);
                    break;
                case BacnetApplicationTags.OBJECT_ID:
                    uint id = (uint)ReadUnsigned(buf, pos, 4);
                    value = new BacnetObjectId((BacnetObjectTypes)(id >> 22), id & 0x3FFFFF);
                    break;
                default:
                    // OCTET_STRING, BIT_STRING and reserved tags keep their content octets.
                    value = Slice(buf, pos, length);
                    break;
            }
            pos += length;
            return new BacnetValue(type, value);
        }

        private static string DecodeString(byte[] buf, int pos, int length)
        {
            if (length < 1)
                return string.Empty;
            Encoding encoding;
            switch (buf[pos])
            {
                case 4: encoding = Encoding.BigEndianUnicode; break; // UCS-2
                case 5: encoding = Encoding.GetEncoding(28591); break; // ISO 8859-1
                default: encoding = Encoding.UTF8; break; // 0: ANSI X3.4 / UTF-8
            }
            return encoding.GetString(buf, pos + 1, length - 1);
        }

        /// <summary>
        /// The service data of a ReadProperty Complex-ACK: object id [0], property id [1], an
        /// optional array index [2], then the values between opening and closing tag [3].
        /// </summary>
        internal static IList<BacnetValue> DecodeReadPropertyAck(byte[] buf, int pos)
        {
            var values = new List<BacnetValue>();
            while (true)
            {
                int length = DecodeTag(buf, ref pos, out byte tag, out bool context, out int lvt);
                if (!context)
                    throw new ArgumentException("Malformed ReadProperty acknowledgement");
                if (tag == 3 && lvt == 6)
                    break;
                pos += length;
            }

            while (pos < buf.Length)
            {
                int save = pos;
                DecodeTag(buf, ref pos, out byte tag, out bool context, out int lvt);
                if (context && tag == 3 && lvt == 7)
                    return values;
                pos = save;
                values.Add(DecodeApplicationValue(buf, ref pos));
            }
            throw new ArgumentException("ReadProperty acknowledgement without closing tag");
        }
    }
}

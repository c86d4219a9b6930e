/*
 * Stand-in for the BACnet library: the value types and enumerations of System.IO.BACnet that the
 * BACnet/IP driver uses. Numeric values are the ones the BACnet standard puts on the wire.
 */
using System.Net;

namespace System.IO.BACnet
{
    /// <summary>
    /// Where a device answered from: its UDP end point, plus the network number and MAC address
    /// from the NPDU when it sits behind a router. Compared by reference.
    /// </summary>
    public class BacnetAddress
    {
        internal IPEndPoint EndPoint;
        internal ushort Net;
        internal byte[] Adr;

        internal BacnetAddress(IPEndPoint endPoint, ushort net = 0, byte[] adr = null)
        {
            EndPoint = endPoint;
            Net = net;
            Adr = adr ?? new byte[0];
        }

        public override string ToString()
        {
            if (Net == 0)
                return EndPoint.ToString();
            return string.Format("{0} ({1}:{2})", EndPoint, Net, BitConverter.ToString(Adr).Replace("-", ""));
        }
    }

    public struct BacnetObjectId
    {
        public BacnetObjectTypes type;
        public uint instance;

        public BacnetObjectId(BacnetObjectTypes type, uint instance)
        {
            this.type = type;
            this.instance = instance;
        }

        public override string ToString()
        {
            return type + ":" + instance;
        }
    }

    public struct BacnetValue
    {
        public BacnetApplicationTags Tag;
        public object Value;

        public BacnetValue(object value)
            : this(value == null ? BacnetApplicationTags.NULL
                  : value is string ? BacnetApplicationTags.CHARACTER_STRING
                  : value is float ? BacnetApplicationTags.REAL
                  : value is double ? BacnetApplicationTags.DOUBLE
                  : value is bool ? BacnetApplicationTags.BOOLEAN
                  : value is int ? BacnetApplicationTags.SIGNED_INT
                  : value is uint ? BacnetApplicationTags.UNSIGNED_INT
                  : value is BacnetObjectId ? BacnetApplicationTags.OBJECT_ID
                  : BacnetApplicationTags.CONTEXT_SPECIFIC_ENCODED, value)
        {
        }

        internal BacnetValue(BacnetApplicationTags tag, object value)
        {
            Tag = tag;
            Value = value;
        }

        public override string ToString()
        {
            return Value == null ? string.Empty : Value.ToString();
        }
    }

    public struct BacnetBitString
    {
    }

    public struct BacnetError
    {
    }

    public struct BacnetDeviceObjectPropertyReference
    {
    }

    /// <summary>
    /// Application tag numbers 0..12 as on the wire; the members after them name value kinds
    /// that have no application tag of their own.
    /// </summary>
    public enum BacnetApplicationTags
    {
        NULL = 0,
        BOOLEAN = 1,
        UNSIGNED_INT = 2,
        SIGNED_INT = 3,
        REAL = 4,
        DOUBLE = 5,
        OCTET_STRING = 6,
        CHARACTER_STRING = 7,
        BIT_STRING = 8,
        ENUMERATED = 9,
        DATE = 10,
        TIME = 11,
        OBJECT_ID = 12,
        DATETIME = 16,
        TIMESTAMP = 17,
        OBJECT_PROPERTY_REFERENCE = 18,
        ERROR = 19,
        CONTEXT_SPECIFIC_ENCODED = 20
    }

    public enum BacnetObjectTypes : uint
    {
        OBJECT_ANALOG_INPUT = 0,
        OBJECT_ANALOG_OUTPUT = 1,
        OBJECT_ANALOG_VALUE = 2,
        OBJECT_BINARY_INPUT = 3,
        OBJECT_BINARY_OUTPUT = 4,
        OBJECT_BINARY_VALUE = 5,
        OBJECT_DEVICE = 8,
        OBJECT_MULTI_STATE_INPUT = 13,
        OBJECT_MULTI_STATE_OUTPUT = 14,
        OBJECT_MULTI_STATE_VALUE = 19
    }

    public enum BacnetPropertyIds : uint
    {
        PROP_OBJECT_LIST = 76,
        PROP_OBJECT_NAME = 77,
        PROP_PRESENT_VALUE = 85
    }

    [Flags]
    public enum BacnetStatusFlags
    {
        STATUS_FLAG_IN_ALARM = 1,
        STATUS_FLAG_FAULT = 2,
        STATUS_FLAG_OVERRIDDEN = 4,
        STATUS_FLAG_OUT_OF_SERVICE = 8
    }

    /// <summary>
    /// The maximum-segments-accepted code, already shifted into bits 4..6 of the second octet of
    /// a confirmed request.
    /// </summary>
    public enum BacnetMaxSegments : byte
    {
        MAX_SEG0 = 0x00,
        MAX_SEG2 = 0x10,
        MAX_SEG4 = 0x20,
        MAX_SEG8 = 0x30,
        MAX_SEG16 = 0x40,
        MAX_SEG32 = 0x50,
        MAX_SEG64 = 0x60,
        MAX_SEG65 = 0x70
    }

    public enum BacnetSegmentations
    {
        SEGMENTATION_BOTH = 0,
        SEGMENTATION_TRANSMIT = 1,
        SEGMENTATION_RECEIVE = 2,
        SEGMENTATION_NONE = 3
    }

    /// <summary>
    /// The PDU type in the upper four bits of an APDU's first octet.
    /// </summary>
    public enum BacnetPduTypes : byte
    {
        PDU_TYPE_CONFIRMED_SERVICE_REQUEST = 0x00,
        PDU_TYPE_UNCONFIRMED_SERVICE_REQUEST = 0x10,
        PDU_TYPE_SIMPLE_ACK = 0x20,
        PDU_TYPE_COMPLEX_ACK = 0x30,
        PDU_TYPE_SEGMENT_ACK = 0x40,
        PDU_TYPE_ERROR = 0x50,
        PDU_TYPE_REJECT = 0x60,
        PDU_TYPE_ABORT = 0x70
    }

    public enum BacnetUnconfirmedServices : byte
    {
        SERVICE_UNCONFIRMED_I_AM = 0,
        SERVICE_UNCONFIRMED_I_HAVE = 1,
        SERVICE_UNCONFIRMED_COV_NOTIFICATION = 2,
        SERVICE_UNCONFIRMED_EVENT_NOTIFICATION = 3,
        SERVICE_UNCONFIRMED_PRIVATE_TRANSFER = 4,
        SERVICE_UNCONFIRMED_TEXT_MESSAGE = 5,
        SERVICE_UNCONFIRMED_TIME_SYNCHRONIZATION = 6,
        SERVICE_UNCONFIRMED_WHO_HAS = 7,
        SERVICE_UNCONFIRMED_WHO_IS = 8,
        SERVICE_UNCONFIRMED_UTC_TIME_SYNCHRONIZATION = 9,
        SERVICE_UNCONFIRMED_WRITE_GROUP = 10
    }
}

/*
 * Builds an XML request asking the controller for its whole device tree and turns the XML reply
 * into nested objects. GetRequest fills a Request with a fixed Header and a TreeInfoEx whose range
 * is all, then hands it to Helper.ObjToXml. GetResponse passes the reply text to Helper.XmlToObj
 * and casts the result to Response. The nested classes hold only XML name mappings. Header is
 * shared by request and reply, while the reply's tree holds one wrapper per device kind, each
 * wrapping a list of devices whose attributes all stay strings.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Renmevik.Drivers.Samsung
{
    public class Tracking
    {
        /// <summary>
        /// Builds a fresh request on every call. Only the dateTime attribute differs between calls,
        /// since it is stamped from the local clock at that moment.
        /// </summary>
        public static String GetRequest()
        {
            

           // Source, destination, message type and control mode are fixed literals. The date
           // format gives a 24-hour clock with seconds and no time-zone offset, so the peer
           // receives local time exactly as written.
           var request = new Request
            {
                Header = new Header
                {
                    Sa = "mfc",
                    Da = "dms",
                    MessageType = "request",
                    Datetime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                    DvmControlMode = "individual"
                },
                TreeInfoEx = new TreeInfoEx
                {
                    Range = "all"
                }
            };

            try
            {
                // Any exception from Helper.ObjToXml is rethrown with a bare throw, so the caller
                // gets it with its original stack trace.
                return Helper.ObjToXml(request);
            }
            catch (Exception e)
            {
                throw;
            }
        }

        public static Response GetResponse(string xmlText)
        {
            try
            {
                // The as cast returns null instead of throwing when Helper.XmlToObj yields
                // anything that is not a Response, so callers must check for null. Exceptions
                // raised inside Helper.XmlToObj still reach the caller through the rethrow.
                return Helper.XmlToObj(xmlText, typeof(Response)) as Response;
            }
            catch (Exception e)
            {
                throw;
            }
        }

        /// <summary>
        /// Serves as the header element of both Request and Response. Every value is an attribute,
        /// so a reply's header attributes land in the same properties the request writes from.
        /// </summary>
        [XmlRoot(ElementName = "header")]
        public class Header
        {
            [XmlAttribute(AttributeName = "sa")]
            public string Sa { get; set; }
            [XmlAttribute(AttributeName = "da")]
            public string Da { get; set; }
            [XmlAttribute(AttributeName = "messageType")]
            public string MessageType { get; set; }
            [XmlAttribute(AttributeName = "dateTime")]
            public string Datetime { get; set; }
            [XmlAttribute(AttributeName = "dvmControlMode")]
            public string DvmControlMode { get; set; }
        }

        [XmlRoot(ElementName = "treeInfoEx")]
        public class TreeInfoEx
        {
            [XmlAttribute(AttributeName = "range")]
            public string Range { get; set; }
        }

        /// <summary>
        /// The root name and the element names on its properties fix the wire layout: a root
        /// element holding header, then treeInfoEx, written in declaration order.
        /// </summary>
        [XmlRoot(ElementName = "root")]
        public class Request
        {
            [XmlElement(ElementName = "header")]
            public Header Header { get; set; }
            [XmlElement(ElementName = "treeInfoEx")]
            public TreeInfoEx TreeInfoEx { get; set; }
        }

        /// <summary>
        /// IsVirtual is kept as the raw attribute text rather than a bool, so callers compare or
        /// parse it themselves; a missing attribute leaves it null.
        /// </summary>
        [XmlRoot(ElementName = "cpp")]
        public class Cpp
        {
            [XmlAttribute(AttributeName = "addr")]
            public string Addr { get; set; }
            [XmlAttribute(AttributeName = "name")]
            public string Name { get; set; }
            [XmlAttribute(AttributeName = "deviceType")]
            public string DeviceType { get; set; }
            [XmlAttribute(AttributeName = "modelCode")]
            public string ModelCode { get; set; }
            [XmlAttribute(AttributeName = "isVirtual")]
            public string IsVirtual { get; set; }
        }

        [XmlRoot(ElementName = "cppList")]
        public class CppList
        {
            /// <summary>
            /// XmlElement on a list puts each cpp child directly under cppList with no extra
            /// wrapper element. Every list class below follows the same pattern.
            /// </summary>
            [XmlElement(ElementName = "cpp")]
            public List<Cpp> Cpp { get; set; }
        }

        [XmlRoot(ElementName = "ddc")]
        public class Ddc
        {
            [XmlAttribute(AttributeName = "addr")]
            public string Addr { get; set; }
            [XmlAttribute(AttributeName = "name")]
            public string Name { get; set; }
            [XmlAttribute(AttributeName = "modelCode")]
            public string ModelCode { get; set; }
        }

        [XmlRoot(ElementName = "ddcList")]
        public class DdcList
        {
            [XmlElement(ElementName = "ddc")]
            public List<Ddc> Ddc { get; set; }
        }

        [XmlRoot(ElementName = "port")]
        public class Port
        {
            [XmlAttribute(AttributeName = "addr")]
            public string Addr { get; set; }
            [XmlAttribute(AttributeName = "name")]
            public string Name { get; set; }
            [XmlAttribute(AttributeName = "modelCode")]
            public string ModelCode { get; set; }
        }

        [XmlRoot(ElementName = "portList")]
        public class PortList
        {
            [XmlElement(ElementName = "port")]
            public List<Port> Port { get; set; }
        }

        [XmlRoot(ElementName = "outdoor")]
        public class Outdoor
        {
            [XmlAttribute(AttributeName = "addr")]
            public string Addr { get; set; }
            [XmlAttribute(AttributeName = "name")]
            public string Name { get; set; }
            [XmlAttribute(AttributeName = "modelCode")]
            public string ModelCode { get; set; }
            [XmlAttribute(AttributeName = "version")]
            public string Version { get; set; }
        }

        [XmlRoot(ElementName = "outdoorList")]
        public class OutdoorList
        {
            [XmlElement(ElementName = "outdoor")]
            public List<Outdoor> Outdoor { get; set; }
        }

        /// <summary>
        /// Kept apart from Outdoor because it maps a different element name and carries the extra
        /// DBCode attribute.
        /// </summary>
        [XmlRoot(ElementName = "outdoorUnit")]
        public class OutdoorUnit
        {
            [XmlAttribute(AttributeName = "addr")]
            public string Addr { get; set; }
            [XmlAttribute(AttributeName = "name")]
            public string Name { get; set; }
            [XmlAttribute(AttributeName = "modelCode")]
            public string ModelCode { get; set; }
            [XmlAttribute(AttributeName = "DBCode")]
            public string DBCode { get; set; }
            [XmlAttribute(AttributeName = "version")]
            public string Version { get; set; }
        }

        [XmlRoot(ElementName = "outdoorUnitList")]
        public class OutdoorUnitList
        {
            [XmlElement(ElementName = "outdoorUnit")]
            public List<OutdoorUnit> OutdoorUnit { get; set; }
        }

        /// <summary>
        /// The only device type with rmcAddr, indoorType and mcuInfo. Like the others, each is a
        /// string and stays null when its attribute is absent.
        /// </summary>
        [XmlRoot(ElementName = "indoor")]
        public class Indoor
        {
            [XmlAttribute(AttributeName = "addr")]
            public string Addr { get; set; }
            [XmlAttribute(AttributeName = "rmcAddr")]
            public string RmcAddr { get; set; }
            [XmlAttribute(AttributeName = "modelCode")]
            public string ModelCode { get; set; }
            [XmlAttribute(AttributeName = "indoorType")]
            public string IndoorType { get; set; }
            [XmlAttribute(AttributeName = "version")]
            public string Version { get; set; }
            [XmlAttribute(AttributeName = "mcuInfo")]
            public string McuInfo { get; set; }
            [XmlAttribute(AttributeName = "name")]
            public string Name { get; set; }
        }

        [XmlRoot(ElementName = "indoorList")]
        public class IndoorList
        {
            [XmlElement(ElementName = "indoor")]
            public List<Indoor> Indoor { get; set; }
        }

        [XmlRoot(ElementName = "point")]
        public class Point
        {
            [XmlAttribute(AttributeName = "addr")]
            public string Addr { get; set; }
            [XmlAttribute(AttributeName = "name")]
            public string Name { get; set; }
            [XmlAttribute(AttributeName = "deviceType")]
            public string DeviceType { get; set; }
            [XmlAttribute(AttributeName = "modelCode")]
            public string ModelCode { get; set; }
        }

        [XmlRoot(ElementName = "pointList")]
        public class PointList
        {
            [XmlElement(ElementName = "point")]
            public List<Point> Point { get; set; }
        }

        /// <summary>
        /// Shares the element name treeInfoEx with the request's TreeInfoEx but is a separate type,
        /// because the reply carries device lists plus metadata attributes. Any list element
        /// missing from a reply leaves its property null, so check each one before reading its
        /// items.
        /// </summary>
        [XmlRoot(ElementName = "treeInfoEx")]
        public class ResponseTreeInfoEx
        {
            [XmlElement(ElementName = "cppList")]
            public CppList CppList { get; set; }
            [XmlElement(ElementName = "ddcList")]
            public DdcList DdcList { get; set; }
            [XmlElement(ElementName = "portList")]
            public PortList PortList { get; set; }
            [XmlElement(ElementName = "outdoorList")]
            public OutdoorList OutdoorList { get; set; }
            [XmlElement(ElementName = "outdoorUnitList")]
            public OutdoorUnitList OutdoorUnitList { get; set; }
            [XmlElement(ElementName = "indoorList")]
            public IndoorList IndoorList { get; set; }
            [XmlElement(ElementName = "pointList")]
            public PointList PointList { get; set; }
            /// <summary>
            /// Read as plain text rather than as a list of devices.
            /// </summary>
            [XmlElement(ElementName = "notUseIndoorList")]
            public string NotUseIndoorList { get; set; }
            [XmlAttribute(AttributeName = "range")]
            public string Range { get; set; }
            /// <summary>
            /// The date attributes are kept as raw text, with no parsing into DateTime.
            /// </summary>
            [XmlAttribute(AttributeName = "updateDate")]
            public string UpdateDate { get; set; }
            [XmlAttribute(AttributeName = "DDCUpdateDate")]
            public string DDCUpdateDate { get; set; }
            [XmlAttribute(AttributeName = "dmsVersion")]
            public string DmsVersion { get; set; }
            [XmlAttribute(AttributeName = "temperatureScale")]
            public string TemperatureScale { get; set; }
        }

        /// <summary>
        /// Root type passed to Helper.XmlToObj. Its element names mirror Request, so the reply's
        /// header deserialises into the same Header class.
        /// </summary>
        [XmlRoot(ElementName = "root")]
        public class Response
        {
            [XmlElement(ElementName = "header")]
            public Header Header { get; set; }
            [XmlElement(ElementName = "treeInfoEx")]
            public ResponseTreeInfoEx TreeInfoEx { get; set; }
        }
    }
}

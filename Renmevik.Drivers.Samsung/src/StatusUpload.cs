/*
 * Builds the request that asks the controller to upload status for all units. GetRequest fills a
 * fresh header with the same fixed values as the monitoring request, adds an empty all element,
 * and serializes the result through Helper.ObjToXml. Only the request side is built in this class.
 */
using System;
using System.Xml.Serialization;

namespace Renmevik.Drivers.Samsung
{
    public class StatusUpload
    {
        //request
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

        /// <summary>
        /// This mirrors the monitoring request: all is a string so it can go out as an empty
        /// element.
        /// </summary>
        [XmlRoot(ElementName = "getStatusUpload")]
        public class GetStatusUpload
        {
            [XmlElement(ElementName = "all")]
            public string All { get; set; }
        }

        [XmlRoot(ElementName = "root")]
        public class Request
        {
            [XmlElement(ElementName = "header")]
            public Header Header { get; set; }
            [XmlElement(ElementName = "getStatusUpload")]
            public GetStatusUpload GetStatusUpload { get; set; }
        }
        // request

        public static string GetRequest()
        {
            // All is set to an empty string rather than null, which keeps the all element in the
            // XML; XmlSerializer would leave a null string out.
            Request request = new Request
            {
                Header = new Header
                {
                    Sa = "mfc",
                    Da = "dms",
                    MessageType = "request",
                    Datetime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                    DvmControlMode = "individual"
                },
                GetStatusUpload = new GetStatusUpload
                {
                    All = ""
                }
            };

            try
            {
                return Helper.ObjToXml(request);
            }
            catch (Exception)
            {

                throw;
            }
        }
    }
}

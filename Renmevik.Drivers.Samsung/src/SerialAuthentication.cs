/*
 * Builds the serial-number handshake command and reads the controller's reply to it. GetRequest
 * places a fixed serial number in a shakeSerialNo element under a guest header and serializes it
 * through Helper.ObjToXml. GetResponse parses the reply into a header plus a shakeSerialNo element
 * that also carries existsSecureChannel. No state is kept between calls.
 */
using System;
using System.Xml.Serialization;

namespace Renmevik.Drivers.Samsung
{
    public class SerialAuthentication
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
        /// The request and the reply use separate classes for the same shakeSerialNo element name,
        /// because only the reply has the existsSecureChannel attribute.
        /// </summary>
        [XmlRoot(ElementName = "shakeSerialNo")]
        public class RequestShakeSerialNo
        {
            [XmlAttribute(AttributeName = "serialNo")]
            public string SerialNo { get; set; }
        }

        [XmlRoot(ElementName = "root")]
        public class Request
        {
            [XmlElement(ElementName = "header")]
            public Header Header { get; set; }
            [XmlElement(ElementName = "shakeSerialNo")]
            public RequestShakeSerialNo ShakeSerialNo { get; set; }
        }
        // request

        //response

        [XmlRoot(ElementName = "shakeSerialNo")]
        public class ResponseShakeSerialNo
        {
            /// <summary>
            /// Both reply attributes stay as text, and the returned serial number is not compared
            /// here with the one sent.
            /// </summary>
            [XmlAttribute(AttributeName = "serialNo")]
            public string SerialNo { get; set; }
            [XmlAttribute(AttributeName = "existsSecureChannel")]
            public string ExistsSecureChannel { get; set; }
        }


        [XmlRoot(ElementName = "root")]
        public class Response
        {
            [XmlElement(ElementName = "header")]
            public Header Header { get; set; }
            [XmlElement(ElementName = "shakeSerialNo")]
            public ResponseShakeSerialNo ShakeSerialNo { get; set; }
        }
        //response

        public static string GetRequest()
        {
            // The serial number is a fixed string rather than a parameter, so every handshake
            // sends the same value. The timestamp is the only part that changes from call to call.
            Request request = new Request
            {
                Header = new Header
                {
                    Sa = "guest",
                    Da = "dms",
                    MessageType = "command",
                    Datetime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                    DvmControlMode = "individual"
                },
                ShakeSerialNo = new RequestShakeSerialNo
                {
                    SerialNo = "SNET20041209094600000"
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

        public static Response GetResponse(string xmlText)
        {
            try
            {
                // The as cast yields null if XmlToObj returns another type; any other error
                // propagates unchanged through the rethrow.
                return Helper.XmlToObj(xmlText, typeof(Response)) as Response;
            }
            catch (Exception)
            {

                throw;
            }
        }
    }
}

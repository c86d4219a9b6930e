/*
 * Builds the password-login command for the controller and reads back its acknowledgement.
 * GetRequest wraps a fixed password in a passwordAuth element under a guest header and serializes
 * it through Helper.ObjToXml. GetResponse parses the reply through Helper.XmlToObj into a header
 * plus an ack element. Each call builds a new object, so no state is shared.
 */
using System;
using System.Xml.Serialization;

namespace Renmevik.Drivers.Samsung
{
    public class PasswordAuthentication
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

        [XmlRoot(ElementName = "passwordAuth")]
        public class PasswordAuth
        {
            [XmlAttribute(AttributeName = "password")]
            public string Password { get; set; }
       }

        [XmlRoot(ElementName = "root")]
        public class Request
        {
            [XmlElement(ElementName = "header")]
            public Header Header { get; set; }
            [XmlElement(ElementName = "passwordAuth")]
            public PasswordAuth PasswordAuth { get; set; }
        }
        // request

        //response
        [XmlRoot(ElementName = "ack")]
        public class Ack
        {
            /// <summary>
            /// All ack attributes stay as raw text. Status and description are not interpreted
            /// here, so the caller decides from them whether the login succeeded.
            /// </summary>
            [XmlAttribute(AttributeName = "methodName")]
            public string MethodName { get; set; }
            [XmlAttribute(AttributeName = "status")]
            public string Status { get; set; }
            [XmlAttribute(AttributeName = "description")]
            public string Description { get; set; }
            [XmlAttribute(AttributeName = "existsSecureChannel")]
            public string ExistsSecureChannel { get; set; }
        }

        [XmlRoot(ElementName = "root")]
        public class Response
        {
            [XmlElement(ElementName = "header")]
            public Header Header { get; set; }
            [XmlElement(ElementName = "ack")]
            public Ack Ack { get; set; }
        }
        //response

        public static string GetRequest()
        {
            // Unlike the monitoring request, this header uses messageType command and sa guest.
            // The password comes from a constant in the code, not from a parameter, and only the
            // timestamp differs between calls.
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
                PasswordAuth = new PasswordAuth
                {
                    Password = "1234"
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
                // The as cast yields null if XmlToObj returns another type. A reply without an ack
                // element leaves Ack null, so check it before reading Status.
                return Helper.XmlToObj(xmlText, typeof(Response)) as Response;
            }
            catch (Exception)
            {

                throw;
            }
        }
    }
}

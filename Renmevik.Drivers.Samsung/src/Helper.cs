/*
 * Converts between objects and XML text with XmlSerializer. ObjToXml serializes the object's
 * runtime type with an empty namespace mapping, so no xmlns:xsi or xmlns:xsd attributes are
 * written. XmlToObj reads text back into the given type, and serializer exceptions reach the
 * caller unchanged.
 */
using System;
using System.Text;
using System.Xml.Serialization;
using System.IO;

namespace Renmevik.Drivers.Samsung
{
    class Helper
    {
        public static string ObjToXml(object obj)
        {
            string result;
            try
            {
                using (Utf8StringWriter sw = new Utf8StringWriter())
                {
                    XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
                    ns.Add("", "");
                    XmlSerializer x = new XmlSerializer(obj.GetType());
                    x.Serialize(sw, obj, ns);
                    result = sw.ToString();
                }
                return result;
            }
            catch (Exception)
            {
                throw;
            }
        }
        public static object XmlToObj(string xmlText, Type type)
        {
            try
            {
                using (StringReader sr = new StringReader(xmlText))
                {
                    XmlSerializer deserializer = new XmlSerializer(type);
                    return deserializer.Deserialize(sr);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
    /// <summary>
    /// StringWriter reports UTF-16 by default; overriding Encoding makes the XML declaration say
    /// utf-8 instead.
    /// </summary>
    class Utf8StringWriter : StringWriter
    {
        public override Encoding Encoding => Encoding.UTF8;
    }
}

using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Serialization;

namespace Utilz
{

    public static class XMLSerialize
    {

        /// <summary>
        /// Serialize an object into an XML string
        /// </summary>    
        public static string SerializeObject<T>(T obj, bool removeNamespaces = true, bool removeVersAndEncoding = true, int indention = 2)
        {
            try
            {
                string xmlString = null;
                // UTF-8 without a byte order mark, so no BOM character ends up in the returned
                // string.
                var utf8 = new UTF8Encoding(false);
                var memoryStream = new MemoryStream();
                var xmlSerializer = new XmlSerializer(typeof(T));

                var xmlTextWriter = new XmlTextWriter(memoryStream, utf8);
                xmlTextWriter.Indentation = indention;
                xmlTextWriter.Formatting = Formatting.Indented;


                xmlSerializer.Serialize(xmlTextWriter, obj);
                // The writer is not flushed before ToArray. The result relies on the serializer
                // having already written everything to the stream.
                xmlString = UTF8ByteArrayToString(memoryStream.ToArray());
                if (removeNamespaces)
                {
                    xmlString = RemoveNamespacesFromXML(xmlString);
                }
                if (removeVersAndEncoding)
                {
                    xmlString = RemoveVersionAndEncoding(xmlString);
                }

                return xmlString;
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Reconstruct an object from an XML string
        /// </summary>        
        public static T DeserializeObjectFromFile<T>(string filePath)
        {
            return DeserializeObject<T>(File.ReadAllText(filePath));
        }

        /// <summary>
        /// Serializing object to file
        /// </summary>        
        public static void SerializeObjectToFile<T>(T obj, string filePath)
        {
            // Keeps namespaces and the declaration, so the file stays a full XML document. An
            // object that cannot be serialized leaves the file as it was.
            var xmlString = SerializeObject<T>(obj, false, false);
            if (xmlString == string.Empty)
                throw new InvalidOperationException("Kunne ikke serialisere " + typeof(T).Name);
            File.WriteAllText(filePath, xmlString);
        }

        /// <summary>
        /// Reconstruct an object from an XML string
        /// </summary>        
        public static T DeserializeObject<T>(string xml)
        {
            var utf8 = new UTF8Encoding(false);

            var xs = new XmlSerializer(typeof(T));
            var memoryStream = new MemoryStream(StringToUTF8ByteArray(xml));
            var xmlTextWriter = new XmlTextWriter(memoryStream, utf8);
            // Reads straight from the UTF-8 bytes of the string. The writer created above is not
            // used.
            return (T)xs.Deserialize(memoryStream);

        }

        /// <summary>
        /// Convert a UTF8 byte array to string
        /// </summary>
        private static string UTF8ByteArrayToString(byte[] characters)
        {
            var encoding = new UTF8Encoding(false);
            return encoding.GetString(characters);
        }

        /// <summary>
        /// Convert a string to utf8 byte array
        /// </summary>        
        private static byte[] StringToUTF8ByteArray(string pXmlString)
        {
            var encoding = new UTF8Encoding();
            return encoding.GetBytes(pXmlString);
        }

        private static string RemoveNamespacesFromXML(string xml)
        {
            // Removes every xmlns or xmlns:prefix="..." attribute together with one space in front
            // of it. Prefixed element names are left alone.
            var regex = new System.Text.RegularExpressions.Regex(@"(\s?xmlns:?[^=]*=[""][^""]*[""])");
            return regex.Replace(xml, m =>
            {
                return "";
            });
        }

        private static string RemoveVersionAndEncoding(string xml)
        {
            // Matches only this exact declaration followed by Environment.NewLine. Any other form
            // of the declaration stays in place.
            var versionEncodingString = "<?xml version=\"1.0\" encoding=\"utf-8\"?>" + Environment.NewLine;
            return xml.Replace(versionEncodingString, "");
        }



    }

}

/*
 * Converts objects to and from XML strings with two serializers: XmlSerializer for the plain pair
 * of methods and DataContractSerializer for the dictionary pair. The generic deserializer casts
 * the result of the Type-based one. Text written by one serializer is read back with the same one.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace HorseRacing.Common
{
    public static class XmlHelper
    {
        public static T XmlDeserializeFromString<T>(this String objectData)
        {
            return (T)XmlDeserializeFromString(objectData, typeof(T));
        }

        public static object XmlDeserializeFromString(this String objectData, Type type)
        {
            // A new XmlSerializer is built on each call, and malformed XML makes Deserialize throw
            // InvalidOperationException.
            var serializer = new XmlSerializer(type);
            using (TextReader reader = new StringReader(objectData))
            {
                return serializer.Deserialize(reader);
            }
        }

        /// <summary>
        /// A StringWriter is UTF-16, so the XML declaration written here names utf-16.
        /// </summary>
        public static String XmlSerializeToString(this Object objectInstance)
        {
            // The runtime type is used, so a derived object is written with its own members, not
            // only those of a base type.
            var serializer = new XmlSerializer(objectInstance.GetType());
            var sb = new StringBuilder();
            using (TextWriter writer = new StringWriter(sb))
            {
                serializer.Serialize(writer, objectInstance);
            }
            return sb.ToString();
        }

        public static object XmlDeserializeFromDictionaryString(this string objectData, Type type)
        {
            // The string is encoded as UTF-8 bytes to match the encoding given to the reader.
            using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(objectData)))
            {
                // The default quotas apply, so oversized strings or arrays make ReadObject throw.
                XmlDictionaryReader reader = XmlDictionaryReader.CreateTextReader(stream, Encoding.UTF8, new XmlDictionaryReaderQuotas(), null);
                var ser = new DataContractSerializer(type);
                return ser.ReadObject(reader);
            }
        }

        public static String XmlSerializeToDictionaryString(this object objectInstance)
        {
            var serializer = new DataContractSerializer(objectInstance.GetType());
            using (var ms = new MemoryStream())
            {
                // WriteObject writes UTF-8 to a stream by default, which is why the bytes are
                // decoded as UTF-8.
                serializer.WriteObject(ms, objectInstance);
                // GetBuffer can be longer than the data written, so only the first Length bytes
                // are decoded.
                return Encoding.UTF8.GetString(ms.GetBuffer(), 0, (int)ms.Length);
            }
        }
    }
}

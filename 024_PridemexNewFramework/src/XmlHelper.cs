/*
 * Serializes objects to XML strings or streams with XmlSerializer, using DefaultSetting.Encoding
 * unless an encoding is passed, and deserializes with DTDs prohibited and no resolver. A null item
 * gives an empty string or a null stream; empty text or a null stream gives null.
 */
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace Pridemex.NewFramework
{
    public static class XmlHelper
    {
        #region Xml序列化與反序列化
        public static string Serialize(object item)
        {
            return Serialize(item, DefaultSetting.Encoding, null);
        }
        public static string Serialize(object item, Encoding encode)
        {
            return Serialize(item, encode, null);
        }
        public static string Serialize(object item, XmlSerializerNamespaces names)
        {
            return Serialize(item, DefaultSetting.Encoding, names);
        }
        public static string Serialize(object item, Encoding encode, XmlSerializerNamespaces names)
        {
            string result = string.Empty;
            if (item.IsNotNull())
            {
                MemoryStream ms = new MemoryStream();
                // The writer's encoding sets the bytes, and the reader below must use the same
                // one.
                XmlTextWriter writer = new XmlTextWriter(ms, encode);
                XmlSerializer serializer = new XmlSerializer(item.GetType());
                serializer.Serialize(writer, item, names);
                // Writing leaves the position at the end; without rewinding, ReadToEnd would
                // return nothing.
                ms.Seek(0, SeekOrigin.Begin);
                StreamReader reader = new StreamReader(ms, encode);
                result = reader.ReadToEnd();
            }
            return result;
        }
        public static T Deserialize<T>(string xml) where T : class
        {
            T result = null;
            if (xml.IsNotEmpty())
            {
                XmlSerializer xmlformat = new XmlSerializer(typeof(T));
                using (TextReader reader = new StringReader(xml))
                {
                    // Input containing a DOCTYPE makes the reader throw because DTD processing is
                    // prohibited.
                    result = (T)xmlformat.Deserialize(XmlReader.Create(reader, CreateReaderSettings()));
                }
            }
            return result;
        }
        #endregion
        #region 序列化或反序列化為Stream
        public static Stream SerializeToStream(object item)
        {
            return SerializeToStream(item, DefaultSetting.Encoding, null);
        }
        public static Stream SerializeToStream(object item, Encoding encode)
        {
            return SerializeToStream(item, encode, null);
        }
        public static Stream SerializeToStream(object item, Encoding encode, XmlSerializerNamespaces names)
        {
            Stream result = null;
            if (item.IsNotNull())
            {
                MemoryStream ms = new MemoryStream();
                XmlTextWriter writer = new XmlTextWriter(ms, encode);
                XmlSerializer serializer = new XmlSerializer(item.GetType());
                serializer.Serialize(writer, item, names);
                ms.SeekToBegin();
                // The stream is returned positioned at its start, and the caller owns and disposes
                // it.
                result = ms;
            }
            return result;
        }
        public static T DeserializeFromStream<T>(Stream stream) where T : class
        {
            T result = default(T);
            if (stream.IsNotNull())
            {
                XmlSerializer serializer = new XmlSerializer(typeof(T));
                // Reads from the stream's current position; the stream is left open for the
                // caller.
                result = (T)serializer.Deserialize(XmlReader.Create(stream, CreateReaderSettings()));
            }
            return result;
        }
        #endregion
        private static XmlReaderSettings CreateReaderSettings()
        {
            // Shared by both deserializers: no DTDs and no resolver, so no external entities or
            // files are fetched.
            return new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
        }
    }
}

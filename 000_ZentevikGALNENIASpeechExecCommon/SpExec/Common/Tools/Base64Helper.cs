using System;
using System.IO;
using System.Xml.Serialization;

namespace SpExec.Common.Tools
{
    /// <summary>
    /// Keeps an object as one line of text (e.g. in a setting): XML-serialized by XmlSerializer, then
    /// Base64-encoded.
    /// </summary>
    public static partial class Base64Helper
    {
        public static string ToBase64WithXmlSerializer<T>(T value)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                new XmlSerializer(typeof(T)).Serialize(ms, value);
                return Convert.ToBase64String(ms.ToArray());
            }
        }

        /// <summary>The object from a text written by ToBase64WithXmlSerializer; other text throws.</summary>
        public static T FromBase64WithXmlSerializer<T>(string base64)
        {
            using (MemoryStream ms = new MemoryStream(Convert.FromBase64String(base64)))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(ms);
            }
        }
    }
}

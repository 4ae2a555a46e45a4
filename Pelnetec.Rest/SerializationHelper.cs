/*
 * Turns XML from a stream or a string into objects with XmlSerializer, giving null when the result
 * isn't the requested type. DeserializeWithException reads the whole body first, so the same text
 * can be parsed again as a RestFault.
 */
using System.IO;
using System.Xml.Serialization;
using Pelnetec.Rest.Contracts;

namespace Pelnetec.Rest
{
    public static class SerializationHelper
    {
        public static T Deserialize<T>(Stream s) where T : class
        {
            XmlSerializer xs = new XmlSerializer(typeof(T));
            return xs.Deserialize(s) as T;
        }

        public static T Deserialize<T>(string str) where T : class
        {
            XmlSerializer xs = new XmlSerializer(typeof(T));
            using (StringReader reader = new StringReader(str))
            {
                return xs.Deserialize(reader) as T;
            }
        }

        public static T DeserializeWithException<T>(Stream stream) where T : class
        {
            var sr = new StreamReader(stream);
            var result = sr.ReadToEnd();
            try
            {
                return Deserialize<T>(result);
            }
            catch (System.InvalidOperationException)
            {
                // An InvalidOperationException here means the body isn't a T, so the text is
                // reread as a server fault and raised as a RestException.
                throw FaultToRestException(result);
            }
        }
        /// <summary>
        /// Throws instead of returning, so the caller's throw is never reached. A body that isn't a
        /// RestFault either escapes as an InvalidOperationException.
        /// </summary>
        public static RestException FaultToRestException(string result)
        {
            RestFault fault = Deserialize<RestFault>(result);
            throw new RestException(fault.Message, fault.Class);
        }
    }
}

/*
 * Exception for REST failures that can carry a Class string next to the message; only the
 * two-argument constructor sets Class.
 */
using System;

namespace Pelnetec.Rest.Contracts
{
    public class RestException : Exception
    {
        private string _class;

        public string Class
        {
            get { return _class; }
            set { _class = value; }
        }

        public RestException() { }

        public RestException(string message)
            : base(message)
        {
        }

        public RestException(string message, string @class)
            : base(message)
        {
            Class = @class;
        }

        public RestException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Only base Exception state is restored here; Class is neither written by GetObjectData
        /// nor read back, so it is null after deserialization.
        /// </summary>
        public RestException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }
    }
}

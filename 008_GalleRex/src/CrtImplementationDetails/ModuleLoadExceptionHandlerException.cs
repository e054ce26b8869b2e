/*
 * Extends ModuleLoadException with a second, nested exception that occurred after the primary one,
 * and keeps it in m_nestedException. ToString prints the type, the message and both exceptions in
 * one labelled block. GetObjectData and the protected constructor carry the nested exception
 * through serialization under the key NestedException, so that key must match on both sides.
 */
using System;
using System.Runtime.Serialization;
using System.Security;

namespace CrtImplementationDetails
{
    [Serializable]
    internal class ModuleLoadExceptionHandlerException : ModuleLoadException
    {
        /// <summary>
        /// The placeholders are filled in this order: exception type, message, primary (inner)
        /// exception text, nested exception text.
        /// </summary>
        private const string formatString = "\n{0}: {1}\n--- Start of primary exception ---\n{2}\n--- End of primary exception ---\n\n--- Start of nested exception ---\n{3}\n--- End of nested exception ---\n";

        private Exception m_nestedException;

        protected ModuleLoadExceptionHandlerException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            Type typeFromHandle = typeof(Exception);
            string name = "NestedException";
            // This must read the same key and type that GetObjectData writes, or deserialization
            // cannot find the value.
            NestedException = (Exception)info.GetValue(name, typeFromHandle);
        }

        public ModuleLoadExceptionHandlerException(string message, Exception innerException, Exception nestedException)
            : base(message, innerException)
        {
            NestedException = nestedException;
        }

        public Exception NestedException
        {
            get
            {
                return m_nestedException;
            }
            set
            {
                m_nestedException = value;
            }
        }

        public override string ToString()
        {
            string innerExceptionString;
            if (InnerException != null)
            {
                innerExceptionString = InnerException.ToString();
            }
            else
            {
                innerExceptionString = string.Empty;
            }
            string nestedExceptionString;
            if (NestedException != null)
            {
                nestedExceptionString = NestedException.ToString();
            }
            else
            {
                nestedExceptionString = string.Empty;
            }
            // Each null part becomes an empty string. With no message, no inner and no nested
            // exception, the output is the labelled frame with blank sections.
            object[] args = new object[4]
            {
                GetType(),
                (Message != null) ? Message : string.Empty,
                (innerExceptionString != null) ? innerExceptionString : string.Empty,
                (nestedExceptionString != null) ? nestedExceptionString : string.Empty
            };
            return string.Format(formatString, args);
        }

        [SecurityCritical]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The base call writes the standard Exception fields first, and the nested exception
            // is then added alongside them.
            base.GetObjectData(info, context);
            Type typeFromHandle = typeof(Exception);
            Exception nestedException = NestedException;
            info.AddValue("NestedException", nestedException, typeFromHandle);
        }
    }
}

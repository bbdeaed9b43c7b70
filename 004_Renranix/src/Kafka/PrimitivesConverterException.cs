/*
 * Exception raised when decoding wire data hits an invalid length or an element that fails to
 * read.
 */
using System;

namespace Renranix.Kafka
{
    internal class PrimitivesConverterException : Exception
    {
        public PrimitivesConverterException(string message) : base(message)
        {
        }

        public PrimitivesConverterException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}

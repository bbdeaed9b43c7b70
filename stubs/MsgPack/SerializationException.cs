// Stand-in for MsgPack.Cli's SerializationException: thrown when bytes don't fit the expected shape.
using System;

namespace MsgPack
{
    public class SerializationException : Exception
    {
        public SerializationException(string message) : base(message)
        {
        }
    }
}

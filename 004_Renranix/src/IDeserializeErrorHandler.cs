/*
 * Receives a failed deserialization's exception together with the JSON text that caused it.
 */
using System;

namespace Renranix
{
    internal interface IDeserializeErrorHandler
    {
        void Handle(Exception e, string json);
    }
}

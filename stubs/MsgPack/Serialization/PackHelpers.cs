// Stand-in for MsgPack.Cli's PackHelpers and their parameter structs, as the generated
// serializers call them.
using System;
using System.Collections.Generic;

namespace MsgPack.Serialization
{
    public struct PackToArrayParameters<TObject>
    {
        public Packer Packer;
        public TObject Target;
        public IList<Action<Packer, TObject>> Operations;
    }

    public struct PackToMapParameters<TObject>
    {
        public Packer Packer;
        public TObject Target;
        public IDictionary<string, Action<Packer, TObject>> Operations;
        public SerializationContext SerializationContext;
        public IDictionary<string, Func<TObject, bool>> NullCheckers;
    }

    public static class PackHelpers
    {
        /// <summary>
        /// Writes the members as an array, in the order of the operations.
        /// </summary>
        public static void PackToArray<TObject>(ref PackToArrayParameters<TObject> parameter)
        {
            parameter.Packer.PackArrayHeader(parameter.Operations.Count);
            foreach (var operation in parameter.Operations)
            {
                operation(parameter.Packer, parameter.Target);
            }
        }

        /// <summary>
        /// Writes the members as a map of member name to value; a null member is written as nil.
        /// </summary>
        public static void PackToMap<TObject>(ref PackToMapParameters<TObject> parameter)
        {
            parameter.Packer.PackMapHeader(parameter.Operations.Count);
            foreach (var operation in parameter.Operations)
            {
                parameter.Packer.PackString(operation.Key);
                operation.Value(parameter.Packer, parameter.Target);
            }
        }
    }
}

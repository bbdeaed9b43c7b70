/*
 * Attribute that carries one Type, set by its constructor and exposed read-only.
 */
using System;

namespace Renranix.MaterialUtility
{
    public class ShaderType : Attribute
    {
        private readonly Type type;

        public Type Type
        {
            get { return type; }
        }

        public ShaderType(Type type)
        {
            this.type = type;
        }
    }
}

// Stands in for Easy Save 2's type writers (ES2Type, ES2Types.ES2_int, ES2_bool, ES2_string): how a value of
// each type the game saves is written to and read from its file.
using System;
using System.IO;
using ES2Types;

public abstract class ES2Type
{
    public abstract Type Type { get; }

    public abstract void Write(object data, BinaryWriter writer);

    public abstract object Read(BinaryReader reader);

    /// <summary>
    /// Only int, bool and string have writers in this stub, so For throws NotSupportedException for
    /// any other type, where Easy Save 2 ships writers for many more, including Unity types such as
    /// Vector3.
    /// </summary>
    private static readonly ES2Type[] types = { new ES2_int(), new ES2_bool(), new ES2_string() };

    internal static ES2Type For(Type type)
    {
        foreach (ES2Type t in types)
        {
            if (t.Type == type)
            {
                return t;
            }
        }
        throw new NotSupportedException("Easy Save 2: no type writer for " + type);
    }

    internal static ES2Type Named(string name)
    {
        foreach (ES2Type t in types)
        {
            if (t.GetType().Name == name)
            {
                return t;
            }
        }
        throw new InvalidDataException("Easy Save 2: unknown type " + name);
    }
}

namespace ES2Types
{
    public sealed class ES2_int : ES2Type
    {
        public override Type Type
        {
            get { return typeof(int); }
        }

        public override void Write(object data, BinaryWriter writer)
        {
            writer.Write((int)data);
        }

        public override object Read(BinaryReader reader)
        {
            return reader.ReadInt32();
        }
    }

    public sealed class ES2_bool : ES2Type
    {
        public override Type Type
        {
            get { return typeof(bool); }
        }

        public override void Write(object data, BinaryWriter writer)
        {
            writer.Write((bool)data);
        }

        public override object Read(BinaryReader reader)
        {
            return reader.ReadBoolean();
        }
    }

    /// <summary>A null string is kept as null.</summary>
    public sealed class ES2_string : ES2Type
    {
        public override Type Type
        {
            get { return typeof(string); }
        }

        public override void Write(object data, BinaryWriter writer)
        {
            writer.Write(data != null);
            if (data != null)
            {
                writer.Write((string)data);
            }
        }

        public override object Read(BinaryReader reader)
        {
            return reader.ReadBoolean() ? reader.ReadString() : null;
        }
    }
}

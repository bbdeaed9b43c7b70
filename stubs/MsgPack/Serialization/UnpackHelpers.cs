// Stand-in for MsgPack.Cli's UnpackHelpers and their parameter structs, as the generated
// serializers call them.
using System;
using System.Collections.Generic;

namespace MsgPack.Serialization
{
    public struct UnpackReferenceTypeValueParameters<TContext, TValue>
    {
        public Unpacker Unpacker;
        public TContext UnpackingContext;
        public MessagePackSerializer<TValue> Serializer;
        public int ItemsCount;
        public int Unpacked;
        public Type TargetObjectType;
        public string MemberName;
        public NilImplication NilImplication;
        public Func<Unpacker, Type, string, TValue> DirectRead;
        public Action<TContext, TValue> Setter;
    }

    public struct UnpackValueTypeValueParameters<TContext, TValue>
    {
        public Unpacker Unpacker;
        public TContext UnpackingContext;
        public MessagePackSerializer<TValue> Serializer;
        public int ItemsCount;
        public int Unpacked;
        public Type TargetObjectType;
        public string MemberName;
        public Func<Unpacker, Type, string, TValue> DirectRead;
        public Action<TContext, TValue> Setter;
    }

    public static class UnpackHelpers
    {
        /// <summary>
        /// Reads an array's items by position; items past the known members are skipped.
        /// </summary>
        public static TResult UnpackFromArray<TContext, TResult>(Unpacker unpacker, TContext unpackingContext, Func<TContext, TResult> factory, IList<string> itemNames, IList<Action<Unpacker, TContext, int, int>> operations)
        {
            int itemsCount = (int)unpacker.ItemsCount;
            for (int i = 0; i < itemsCount; i++)
            {
                if (i < operations.Count)
                {
                    operations[i](unpacker, unpackingContext, i, itemsCount);
                }
                else
                {
                    unpacker.Skip();
                }
            }
            return factory(unpackingContext);
        }

        /// <summary>
        /// Reads a map's entries by member name; unknown names are skipped. The generated
        /// serializers come here for anything but an array: any other item than a map is refused.
        /// </summary>
        public static TResult UnpackFromMap<TContext, TResult>(Unpacker unpacker, TContext unpackingContext, Func<TContext, TResult> factory, IDictionary<string, Action<Unpacker, TContext, int, int>> operations)
        {
            if (!unpacker.IsMapHeader)
            {
                throw new SerializationException("Unpacker is not in the map header. The stream may not be map.");
            }
            int itemsCount = (int)unpacker.ItemsCount;
            for (int i = 0; i < itemsCount; i++)
            {
                string key = UnpackStringValue(unpacker, typeof(TResult), "(key)");
                Action<Unpacker, TContext, int, int> operation;
                if (key != null && operations.TryGetValue(key, out operation))
                {
                    operation(unpacker, unpackingContext, i, itemsCount);
                }
                else
                {
                    unpacker.Skip();
                }
            }
            return factory(unpackingContext);
        }

        public static Func<T, T> GetIdentity<T>()
        {
            return value => value;
        }

        /// <summary>
        /// Reads the next value into a member; a nil leaves the member as it is
        /// (NilImplication.MemberDefault, the only one the generated serializers use).
        /// </summary>
        public static void UnpackReferenceTypeValue<TContext, TValue>(ref UnpackReferenceTypeValueParameters<TContext, TValue> parameter)
        {
            TValue value = default(TValue);
            if (parameter.Unpacked < parameter.ItemsCount)
            {
                value = parameter.DirectRead != null
                    ? parameter.DirectRead(parameter.Unpacker, typeof(TContext), parameter.MemberName)
                    : ReadWith(parameter.Unpacker, parameter.Serializer, parameter.MemberName);
            }

            if (value != null)
            {
                parameter.Setter(parameter.UnpackingContext, value);
            }
        }

        public static void UnpackValueTypeValue<TContext, TValue>(ref UnpackValueTypeValueParameters<TContext, TValue> parameter)
        {
            if (parameter.Unpacked < parameter.ItemsCount)
            {
                var value = parameter.DirectRead != null
                    ? parameter.DirectRead(parameter.Unpacker, typeof(TContext), parameter.MemberName)
                    : ReadWith(parameter.Unpacker, parameter.Serializer, parameter.MemberName);
                parameter.Setter(parameter.UnpackingContext, value);
            }
        }

        private static TValue ReadWith<TValue>(Unpacker unpacker, MessagePackSerializer<TValue> serializer, string memberName)
        {
            if (!unpacker.Read())
            {
                throw new SerializationException("Missing value of " + memberName + ".");
            }
            return serializer.UnpackFrom(unpacker);
        }

        private static MessagePackObject ReadNext(Unpacker unpacker, string memberName)
        {
            if (!unpacker.Read())
            {
                throw new SerializationException("Missing value of " + memberName + ".");
            }
            if (unpacker.IsCollectionHeader)
            {
                throw new SerializationException("Value of " + memberName + " is a collection, not a scalar.");
            }
            return unpacker.LastReadData;
        }

        private static MessagePackObject ReadScalar(Unpacker unpacker, string memberName)
        {
            var data = ReadNext(unpacker, memberName);
            if (data.IsNil)
            {
                throw new SerializationException("Value of " + memberName + " is nil.");
            }
            return data;
        }

        public static string UnpackStringValue(Unpacker unpacker, Type objectType, string memberName)
        {
            var data = ReadNext(unpacker, memberName);
            return data.IsNil ? null : data.AsString();
        }

        public static byte[] UnpackBinaryValue(Unpacker unpacker, Type objectType, string memberName)
        {
            var data = ReadNext(unpacker, memberName);
            return data.IsNil ? null : data.AsBinary();
        }

        public static int UnpackInt32Value(Unpacker unpacker, Type objectType, string memberName)
        {
            return checked((int)ReadScalar(unpacker, memberName).AsInt64());
        }

        public static float UnpackSingleValue(Unpacker unpacker, Type objectType, string memberName)
        {
            return ReadScalar(unpacker, memberName).AsSingle();
        }
    }
}

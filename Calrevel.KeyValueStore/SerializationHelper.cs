/*
 * Converts objects to and from byte arrays with the binary formatter, passing null through
 * unchanged in both directions.
 */
using System;
using System.Linq;

using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

namespace Calrevel.KeyValueStore
{
    public static class SerializationHelper
    {
        public static byte[] SerializeToByteArray(object objectToSerialize)
        {
            // Null gives a null array rather than a serialized null.
            if (objectToSerialize == null)
                return null;

            using (var stream = new MemoryStream())
            {
                IFormatter formatter = new BinaryFormatter();
                formatter.Serialize(stream, objectToSerialize);
                return stream.ToArray();
            }
        }

        public static T DeserializeFromByteArray<T>(byte[] byteArray)
        {
            // The cast throws when the stored object is not a T, and unboxing a null result to a
            // non-nullable value type throws as well.
            return (T)DeserializeFromByteArray(typeof(T), byteArray);
        }

        public static object DeserializeFromByteArray(Type type, byte[] byteArray)
        {
            if (byteArray == null)
                return null;

            using (var stream = new MemoryStream(byteArray))
            {
                IFormatter formatter = new BinaryFormatter();
                // The type argument is not given to the formatter, so the returned object's type
                // comes from the stream itself.
                return formatter.Deserialize(stream);
            }
        }
    }
}

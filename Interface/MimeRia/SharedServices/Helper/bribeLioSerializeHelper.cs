using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Serialization;

namespace MimeRia.Infrastructure.bribeLioSharedServices.Helper
{
    public enum SerializeMode
    {
        XML,
        Xml = XML,
        Binary
    }

    /// <summary>Reads and writes objects as XML (XmlSerializer) or binary (BinaryFormatter).</summary>
    public static class bribeLioSerializeHelper
    {
        /// <summary>Reads a T from the file; a relative name is taken from the current directory. obj only gives the type.</summary>
        public static T Deserialize<T>(SerializeMode mode, T obj, string fileName)
        {
            using (FileStream stream = File.OpenRead(fileName))
                return Read<T>(mode, stream);
        }

        /// <summary>Reads a T from the bytes. obj only gives the type.</summary>
        public static T Deserialize<T>(SerializeMode mode, T obj, byte[] bytes)
        {
            return Read<T>(mode, new MemoryStream(bytes));
        }

        /// <summary>Writes the object to a new stream, positioned at its start.</summary>
        public static MemoryStream Serialize(SerializeMode mode, object obj)
        {
            MemoryStream stream = new MemoryStream();
            if (mode == SerializeMode.Binary)
                new BinaryFormatter().Serialize(stream, obj);
            else
                new XmlSerializer(obj.GetType()).Serialize(stream, obj);
            stream.Position = 0;
            return stream;
        }

        /// <summary>The object as XML text.</summary>
        public static string SerializeToXml(SerializeMode mode, object obj)
        {
            StringWriter writer = new StringWriter();
            new XmlSerializer(obj.GetType()).Serialize(writer, obj);
            return writer.ToString();
        }

        private static T Read<T>(SerializeMode mode, Stream stream)
        {
            if (mode == SerializeMode.Binary)
                return (T)new BinaryFormatter().Deserialize(stream);
            return (T)new XmlSerializer(typeof(T)).Deserialize(stream);
        }
    }
}

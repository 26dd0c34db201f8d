/*
 * Saves objects with BinaryFormatter to files or streams and reads them back. Both read paths
 * install DataTypesBinder, so every type named in the data must pass its allow-list before an
 * object is built. The write paths accept any serializable object. Each method passes exceptions
 * from the formatter or the file system on to its caller.
 */
namespace TORLATIX.Core.Serialization
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.Runtime.Serialization.Formatters.Binary;

    public static class Binary
    {
        private const string CLASS_NAME = "TORLATIX.Core.Serialization.Binary";

        /// <summary>
        /// Serialize a class and save into file
        /// </summary>
        /// <param name="file"></param>
        /// <param name="obj"></param>
        /// <param name="overwriteFile"></param>
        public static void WriteFile(string file, object obj, bool overwriteFile = false)
        {
            // An existing file is refused with FieldAccessException unless overwriteFile is set.
            // This check runs before the null obj check. A null or empty file name skips it and
            // fails in the FileStream constructor instead.
            if (!string.IsNullOrEmpty(file) && File.Exists(file) && !overwriteFile)
            {
                throw new FieldAccessException();
            }

            if (obj == null)
            {
                throw new ArgumentNullException();
            }

            try
            {
                BinaryFormatter bf = new BinaryFormatter();
                // FileMode.Create truncates an existing file, and FileShare.None keeps others from
                // opening it while the object is written.
                using (FileStream fs = new FileStream(file, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    bf.Serialize(fs, obj);
                }
                return;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Serialize a class and save into strean
        /// </summary>
        /// <param name="stream"></param>
        /// <param name="obj"></param>
        public static void WriteStream(Stream stream, object obj)
        {
            // The stream is neither rewound nor closed. The object is written at its current
            // position, and the caller keeps ownership of the stream.
            if ((obj == null) || (stream == null))
            {
                throw new ArgumentNullException();
            }

            try
            {
                BinaryFormatter bf = new BinaryFormatter();
                bf.Serialize(stream, obj);
                return;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Read serialized class
        /// </summary>
        /// <param name="file"></param>
        public static object ReadFile(string file)
        {
            object obj = null;
            Stream fs = null;
            bool opened = false;

            if (string.IsNullOrEmpty(file) || !File.Exists(file))
            {
                throw new FileNotFoundException();
            }

            try
            {
                //deserialize   
                BinaryFormatter bf = new BinaryFormatter { Binder = new DataTypesBinder() };
                fs = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.Read);
                // opened lets the finally block close the stream when Deserialize throws. On
                // success Close runs twice, which a Stream accepts.
                opened = true;
                obj = bf.Deserialize(fs);
                fs.Close();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (opened)
                    fs.Close();
            }
            return obj;
        }

        /// <summary>
        /// Read serialized class
        /// </summary>
        /// <param name="stream"></param>
        public static object ReadStream(Stream stream)
        {
            if ((stream == null))
            {
                throw new ArgumentNullException();
            }

            try
            {
                //deserialize   
                BinaryFormatter bf = new BinaryFormatter { Binder = new DataTypesBinder() };
                // Reads one object from the current stream position. The stream stays open for the
                // caller.
                return bf.Deserialize(stream);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Lets through only data types: the product's own types, primitives, strings, decimals,
        /// dates, Guids, enums, arrays and the standard collections of these. Any other type in a
        /// file or stream stops the read with a SerializationException.
        /// </summary>
        private sealed class DataTypesBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                // The assembly-qualified name is resolved first. A type that cannot be loaded is
                // refused just like a disallowed one.
                Type type = Type.GetType(typeName + ", " + assemblyName);
                if (type == null || !IsDataType(type))
                {
                    throw new SerializationException("Type not allowed in a binary file: " + typeName);
                }
                return type;
            }

            private static bool IsDataType(Type type)
            {
                // Arrays pass when their element type passes. A closed generic type needs its
                // definition and every argument to pass. List<int> passes because List<> is a
                // System.Collections.Generic type from the core library and int is primitive.
                // Nullable<int> passes through the Nullable<> check. Dictionary<string, Uri> fails
                // on Uri.
                if (type.IsArray)
                {
                    return IsDataType(type.GetElementType());
                }
                if (type.IsGenericType && !type.IsGenericTypeDefinition)
                {
                    return IsDataType(type.GetGenericTypeDefinition()) && type.GetGenericArguments().All(IsDataType);
                }
                // A type with no namespace is compared as an empty string, so it never matches the
                // namespace tests.
                string ns = type.Namespace ?? string.Empty;
                return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal) || type == typeof(DateTime)
                    || type == typeof(TimeSpan) || type == typeof(Guid) || type == typeof(Nullable<>)
                    || (type.Assembly == typeof(object).Assembly && (ns == "System.Collections" || ns == "System.Collections.Generic"))
                    || ns.StartsWith("TORLATIX", StringComparison.Ordinal) || ns.StartsWith("ValvaRia", StringComparison.OrdinalIgnoreCase)
                    || ns.StartsWith("CalveFen", StringComparison.Ordinal);
            }
        }
    }
}

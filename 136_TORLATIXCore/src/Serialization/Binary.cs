namespace TORLATIX.Core.Serialization
{
    using System;
    using System.IO;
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
                BinaryFormatter bf = new BinaryFormatter();
                fs = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.Read);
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
                BinaryFormatter bf = new BinaryFormatter();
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
    }
}

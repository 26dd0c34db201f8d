/*
 * Static helpers for building messages and handling byte data. Project paths of the form
 * /project/command[/type]/ become frame 0 of a message, optionally followed by a string payload
 * frame and a byte frame. Other helpers create timestamped file names, read and write byte arrays
 * from streams and files, and turn image bytes into a Bitmap.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;

namespace TORLATIX.ValvaRia.MQ
{
    public class MQMessageUtil
    {
        // Path utilities. Project-wise communication. Slash-separated.
        public static string CreatePath(string projectPK, string command, string objectType = null)
        {
            var arr = new List<string>();
            arr.Add("");
            arr.Add(projectPK);
            arr.Add(command);
            if (objectType != null)
                arr.Add(objectType);
            arr.Add("");

            return string.Join("/", arr);
        }

        public static string[] SplitPath(string path)
        {
            // Dropping empty entries removes the outer slashes, so /p/get/img/ splits into p, get
            // and img.
            return path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
        }

        // MQMessage utilities
        public static MQMessage CreateMQMessage(Guid projectPK, string command, string objectType = null, string payload = null, byte[] byteArray = null)
        {
            return CreateMQMessage(projectPK.ToString(), command, objectType, payload, byteArray);
        }

        /// <summary>
        /// Frames are added in the order path, then payload if given, then byteArray if given; when
        /// only byteArray is given, it lands in frame 1, the index a payload would otherwise use.
        /// </summary>
        public static MQMessage CreateMQMessage(string projectPK, string command, string objectType = null, string payload = null, byte[] byteArray = null)
        {
            var msg = new MQMessage();
            msg.AddFrame(CreatePath(projectPK, command, objectType));
            if (payload != null)
                msg.AddFrame(payload);

            if (byteArray != null)
                msg.AddFrame(byteArray);

            return msg;
        }

        // Globally useful FileName Utility

        public static string DateTimeFileName(string prefix, string postfix, string extension)
        {
            // Puts local time, formatted as year-month-day-hourminutesecond, between prefix and
            // postfix; extension is appended as given, with no dot added.
            return prefix + DateTime.Now.ToString("yyyy-MM-dd-HHmmss") + postfix + extension;
        }

        // Image conversions
        public static byte[] ByteArrayFromMemoryStream(Action<MemoryStream> fill)
        {
            // The callback writes into the stream, which is then rewound and its whole length
            // copied out.
            byte[] result = new byte[0];
            using (var memStream = new MemoryStream())
            {
                fill(memStream);

                memStream.Seek(0, SeekOrigin.Begin);
                int byteCount = (int)memStream.Length;
                result = new byte[byteCount];
                memStream.Read(result, 0, byteCount);
            }
            return result;

        }

        public static byte[] ByteArrayFromFile(string filePath)
        {
            // A missing file yields an empty array rather than an exception.
            var result = new byte[0];
            if (File.Exists(filePath))
            {
                result = File.ReadAllBytes(filePath);
            }

            return result;
        }

        public static void ByteArrayToFile(byte[] byteArray, string filePath)
        {
            // Creates the target directory first; File.Create overwrites any existing file.
            var directory = new FileInfo(filePath).DirectoryName;
            if (!Directory.Exists(directory))
                Directory.CreateDirectory(directory);

            using (var fs = File.Create(filePath))
            {
                fs.Write(byteArray, 0, byteArray.Length);
            }
        }

        public static Bitmap BitmapFromByteArray(byte[] byteArray)
        {
            try
            {
                using (var ms = new MemoryStream(byteArray))
                {
                    using (var source = new Bitmap(ms))
                    {
                        // Copying into a new Bitmap detaches the image from the MemoryStream,
                        // which GDI+ needs to keep open for a Bitmap's lifetime, so both can be
                        // disposed here. Bytes that are not a valid image raise ArgumentException
                        // and yield null.
                        return new Bitmap(source);
                    }
                }
            }
            catch (ArgumentException)
            {
                return null;
            }
        }

    }
}

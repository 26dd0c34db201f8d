using System;
using System.IO;
using System.Text;
using System.Diagnostics;

namespace TORLATIX.Core
{
    /// <summary>
    /// Utilities without a better category.
    /// </summary>
    public static class clsCoreUtils
    {
        private const string CLASS_NAME = "clsCoreUtils";
        private const clsCore.enmClassTypes CLASS_TYPE = clsCore.enmClassTypes.System;
        private const clsLogging.enmMsgTypes MSG_INFO = clsLogging.enmMsgTypes.Info;
        private const clsLogging.enmMsgTypes MSG_DEBUG = clsLogging.enmMsgTypes.DebugInfo;

        /// <summary>
        /// Searches the last log file of the ValvaRia ProTouch trace writer for the frame storage key string.
        /// </summary>
        /// <returns>Frame storage key string or an empty string, if not found.</returns>
        public static string FindProTouchFrameStorageKey()
        {
            // Stays empty when no log file exists or no line holds the key.
            string result = "";

            // folder of user's application data
            string path = System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);

            // folder of log files
            path = System.IO.Path.Combine(path, @"ValvaRia ProTouch\logs");

            // get file names
            DirectoryInfo di;
            // GetFiles throws if this folder does not exist, so its existence is checked first.
            di = new DirectoryInfo(path);

            // get log files
            FileInfo[] fi;
            fi = di.Exists ? di.GetFiles("protouch*.log") : new FileInfo[0];

            // find the last file
            DateTime cd;
            cd = new DateTime(0);
            string fileName = "";
            if (fi.Length > 0)
            {
                // Picks the file with the latest creation time, not the latest write time. On
                // equal times, the first file found is kept.
                foreach (FileInfo fx in fi)
                {
                    if (fx.CreationTime > cd)
                    {
                        cd = fx.CreationTime;
                        fileName = fx.FullName;
                    }
                }
            }

            // find frame storage key in last log file
            if (fileName.Length > 0)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, CLASS_TYPE, CLASS_NAME, "FindProTouchFrameStorageKey", "last log file is: " + fileName);
                FileStream fs = null;
                // FileShare.ReadWrite lets the file be opened while another process still has it
                // open for writing.
                using (fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    using (TextReader sr = new StreamReader(fs))
                    {
                        string line;
                        line = sr.ReadLine();
                        int startpos;
                        while (line != null)
                        {
                            if (line.Length > 0)
                            {
                                // Every matching line overwrites the result, so the key from the
                                // last such line in the file wins.
                                startpos = line.IndexOf("ProTouchFrameStorage");
                                if (startpos > -1)
                                {
                                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, CLASS_TYPE, CLASS_NAME, "FindProTouchFrameStorageKey", "found in: " + line);
                                    int start;
                                    start = line.IndexOf('"', startpos);
                                    if (start > -1)
                                    {
                                        // The result runs from the start of "ProTouchFrameStorage"
                                        // up to, but not including, the next double quote on that
                                        // line. Without a closing quote, that line yields nothing.
                                        result = line.Substring(startpos, start - startpos);
                                    }
                                }
                            }
                            line = sr.ReadLine();
                        }
                    }
                }
            }

            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, CLASS_TYPE, CLASS_NAME, "FindProTouchFrameStorageKey", "strorage key: " + result);
            return result;
        }

        /// <summary>
        /// Writes the current call stack into the log.
        /// </summary>
        /// <param name="callingProc"></param>
        /// <param name="maxLevels"></param>
        public static void LogStackTrace(string callingProc, int maxLevels)
        {
            // secure call
            if (maxLevels <= 0)
            {
                // Zero or a negative value means "no limit", in practice.
                maxLevels = 9999;
            }
            // maxLevels becomes a zero-based upper index, so a request for 3 logs frames 0, 1 and
            // 2.
            maxLevels--;

            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.DebugInfo, CLASS_TYPE, CLASS_NAME, "LogStacktrace", "StackTrace for " + callingProc);

            // we start with 1, because we want to skip this method (Frame(0))
            StackTrace eStackTrace = new StackTrace(1, true);
            // Frame 0 here is the caller of this method, because of the skip count of 1 above.
            // Line numbers and file names are only filled in when symbol files are present.
            for (int i = 0; (i < eStackTrace.FrameCount) && (i <= maxLevels); i++)
            {
                StackFrame f = eStackTrace.GetFrame(i);
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.DebugInfo, CLASS_TYPE, CLASS_NAME, "LogStacktrace", 
                    string.Format 
                        ("   {0}  Line: {1}  File: {2}",
                        f.GetMethod(),
                        f.GetFileLineNumber(),
                        f.GetFileName()
                    )
                );
            }
        }

        /// <summary>
        /// Prepares a string with a hex listing of the passed data.
        /// </summary>
        /// <param name="ba"></param>
        /// <param name="length"></param>
        /// <param name="encoding"></param>
        /// <returns></returns>
        public static string GetHexString(byte[] ba, int length, Encoding encoding)
        {
            // A length of zero, a negative length or one past the end means "the whole array". A
            // null array throws here.
            if ((length <= 0) || (length > ba.Length))
            {
                length = ba.Length;
            }
            string msg = "";
            // Gives pairs separated by dashes, e.g. bytes 0x41 0x0A become "41-0A".
            msg = BitConverter.ToString(ba, 0, length);

            // Without an encoding, only the hex part is returned.
            if (encoding != null)
            {
                // text 
                string txt = encoding.GetString(ba, 0, length);
                // Control characters become dots, so line breaks and tabs in the data cannot break
                // the one-line log entry.
                txt = ReplaceControlChars(txt);
                msg += "   \"" + txt + "\"";
            }
            return msg;
        }


        /// <summary>
        /// Replaces control characters in a string with a user specified char (default is '.').
        /// </summary>
        /// <param name="text"></param>
        /// <param name="recplaceChar"></param>
        /// <returns></returns>
        public static string ReplaceControlChars(string text, Char recplaceChar = '.')
        {
            char[] charArray = text.ToCharArray();
            StringBuilder result = new StringBuilder(text.Length);
            foreach (char c in charArray)
            {
                if (!char.IsControl(c))
                {
                    result.Append(c);
                }
                else
                {
                    result.Append(recplaceChar);
                }
            }
            return result.ToString();
        }
    } // clsCoreUtils
}

/*
 * Provides progress callbacks, an error log and builders for fixed-width text records that start
 * with "11". Subclasses open the error log with OpenErrorLogger and write through WriteErrorLine
 * and WriteErrorText, then release it with CloseErrorLogger. The Format11 methods each return one
 * record line, and the widths in their field comments add up to 80 characters in both.
 */
namespace TORLATIX.ValvaRia.Database.GAEB
{
    using TORLATIX.Core;
    using TORLATIX.ValvaRia.Business;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Text;

    public class BaseREB
    {
        #region protected members
        /// <summary>
        /// Set by either WriteErrorText overload and never reset here. Unlike the GAEB base, the
        /// plain text overload sets it only while an error logger is open.
        /// </summary>
        protected bool m_errorHappens;
        protected DateTime m_startTime;
        protected DateTime m_endTime;

        protected long m_numOfElements;

        protected ErrorLogger m_errorLogger;
        private string m_errorLoggerFile;

        protected string m_protocolPath;
        protected Core_ShowProgress m_showProgress;

        #endregion

        #region protected methods
        
        
        protected virtual void ProgressMessage(string text)
        {
            if (m_showProgress != null)
                m_showProgress(this, text, Color.Black, FontStyle.Regular, 0);
        }

        protected virtual void ProgressMessage(string text, Color foreColor, FontStyle style, int option = 0)
        {
            if (m_showProgress != null)
                m_showProgress(this, text, foreColor, style, option);
        }

        protected virtual void ProgressNumber(string number)
        {
            if (m_showProgress != null)
                m_showProgress(this, number, Color.Green, FontStyle.Italic, 1);
        }

        /// <summary>
        /// Fills one record of a value line: the item number, a one-character prefix, 17 blanks,
        /// "91", the value, then the object number, the row letter and the index. Each piece is
        /// fitted to its width with CoreLib.MaxStringR or MaxStringL.
        /// </summary>
        protected virtual string Format11Line(string itemNo, string prefix, string value, int objectNumber, char rowLetter, int index)
        {
            StringBuilder builder = new StringBuilder();

            // Append(int) writes the digits "11", i.e. two characters.
            builder.Append(11);                                         //record identifier              2       
            builder.Append(CoreLib.MaxStringR(itemNo, 8));              //UnitID                         8
            builder.Append(" ");                                        //TAB 1
            builder.Append(CoreLib.MaxStringR(prefix, 1));              //Prefix for remark              1
                                                                        //EpDnr                          8
                                                                        //Pos./freq.                     8
                                                                        //TAB 2
            builder.Append(new string(' ', 17));                        //                               17
            builder.Append("91");                                       //Record identifier              2
            builder.Append(CoreLib.MaxStringL(value, 38));              //Remark/Value                  38
            // The "0000" format pads to at least four digits, so 7 becomes "0007" before it is
            // fitted to the field.
            builder.Append(CoreLib.MaxStringR(objectNumber.ToString("0000"), 4));//JobID object Number          4
            builder.Append(CoreLib.MaxStringR(rowLetter.ToString(), 1));//Letter qualifying Number       1
            builder.Append(CoreLib.MaxStringR(index.ToString(), 1));    //Index number                   1
            builder.Append(new string(' ', 5));                         //                               5

            return builder.ToString();
        }

        /// <summary>
        /// Fills a record of a comment line with "*" as prefix. Its 57-character remark spans the
        /// 17 blanks, the "91" and the 38-character value of Format11Line, so the object number,
        /// letter and index start in the same columns in both layouts.
        /// </summary>
        protected virtual string Format11LineComment(string itemNo, string comment, int objectNumber, char rowLetter, int index)
        {
            StringBuilder builder = new StringBuilder();

            builder.Append(11);                                         //record identifier              2       
            builder.Append(CoreLib.MaxStringR(itemNo, 8));              //UnitID                         8
            builder.Append(" ");                                        //TAB 1
            builder.Append(CoreLib.MaxStringR("*", 1));                 //Prefix for remark              1
            builder.Append(CoreLib.MaxStringL(comment, 57));            //Remark                        57
            builder.Append(CoreLib.MaxStringR(objectNumber.ToString("0000"), 4));//JobID object Number          4
            builder.Append(CoreLib.MaxStringR(rowLetter.ToString(), 1));//Letter qualifying Number       1
            builder.Append(CoreLib.MaxStringR(index.ToString(), 1));    //Index number                   1
            builder.Append(new string(' ', 5));                         //                               5

            return builder.ToString();
        }

        #endregion

        #region ErrorLogger
        protected ErrorLogger OpenErrorLogger(string filePath)
        {
            CloseErrorLogger();

            try
            {
                m_errorLogger = new ErrorLogger();
                m_errorLogger.OpenWriter(filePath, true);
                m_errorLogger.WriteContentInfo();
                m_errorLogger.WriteProgramInfo();
                m_errorLoggerFile = filePath;
                return m_errorLogger;
            }
            catch
            {
            }

            return null;
        }

        protected void WriteErrorLine(string header = null)
        {
            try
            {
                if (m_errorLogger != null)
                {
                    m_errorLogger.WriteLine(header);
                    m_errorLogger.WriteNewLine();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// The text is written when it is not null, and the exception when one is passed. Both
        /// steps and the flag run only while a logger is open. The log is flushed on every call,
        /// and failures are swallowed.
        /// </summary>
        public void WriteErrorText(string text, Exception err = null)
        {
            try
            {
                if (m_errorLogger != null)
                {
                    if (text != null)
                    {
                        m_errorLogger.WriteText(text);
                        m_errorLogger.WriteNewLine();
                    }
                    if (err != null)
                    {
                        m_errorLogger.WriteError(err);
                        m_errorLogger.WriteNewLine();
                        m_errorHappens = true;
                    }
                    m_errorLogger.Flush();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Acts only when a logger is open and WriteObjectState reports an entry. It then flushes,
        /// shows a red bold "!", rolls back the given database and sets m_errorHappens last.
        /// </summary>
        protected void WriteErrorText(string text, BaseObjects obj, ObjectState os, Exception err = null, Database database = null)
        {
            try
            {
                if (m_errorLogger != null && m_errorLogger.WriteObjectState(obj, os, err))
                {
                    m_errorLogger.Flush();
                    ProgressMessage("!", Color.Red, FontStyle.Bold);
                    if (database != null)
                        database.Rollback();
                    m_errorHappens = true;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Disposes and clears the logger; calling it with none open only leaves the field null.
        /// </summary>
        protected void CloseErrorLogger()
        {
            if (m_errorLogger != null)
                m_errorLogger.Dispose();
            m_errorLogger = null;
        }
        #endregion



        public string ProtocolPath
        {
            get { return m_protocolPath; }
            set { m_protocolPath = value; }
        }
        [Browsable(false)]
        public Core_ShowProgress ShowProgress
        {
            get { return m_showProgress; }
            set { m_showProgress = value; }
        }
    }
}

/*
 * Holds the header fields and an object tree for a GAEB document, together with helpers that
 * subclasses reuse while filling them. The tree runs from the award and the lot list down through
 * LV, Position and Subset, and each tree node gets its own Guid key. The XML helpers return null
 * on a missing node or a failure instead of throwing. Quantity and Price turn integer text into
 * decimals, and FormatOZ inserts dots into an OZ by following m_ozMask. Logging follows Open, then
 * Write, then Close for both an error log and a process log. Process output falls back to the
 * error log when it is redirected or not open, and error writes set m_errorHappens.
 */
namespace TORLATIX.ValvaRia.Database.GAEB
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Reflection;
    using System.Windows.Forms;
    using System.Xml;
    using TORLATIX.Core;
    using TORLATIX.ValvaRia.Business;

    public class BaseGAEB : IDisposable
    {
        #region protected members
        protected string m_version;
        protected string m_versionDate;
        protected DateTime? m_infoDate;
        protected DateTime? m_infoTime;
        protected string m_progSystem;
        protected string m_progName;
        protected string m_gaebStandard;
        protected string m_lvType;
        protected string m_ozMask;
        protected int m_issueYear;
        protected string m_offerInfo;
        protected DateTime? m_offerDate;
        protected string m_projectInfo;
        protected string m_customerInfo;
        protected string m_contractorInfo;
        protected string m_currencyCode;
        protected string m_currencyText;
        protected string m_description;

        /// <summary>
        /// m_award and m_losList start as empty instances, so _Award and LosList are non-null
        /// unless a caller assigns null through their setters.
        /// </summary>
        protected Award m_award = new Award();
        protected List<Los> m_losList = new List<Los>();
        #endregion

        #region protected members
        /// <summary>
        /// Set to true by WriteErrorText when an exception is passed, or by the object-state
        /// overload when the logger reports an entry. Nothing in this class resets it to false.
        /// </summary>
        protected bool m_errorHappens;
        protected DateTime m_startTime;
        protected DateTime m_endTime;

        protected ErrorLogger m_errorLogger;
        private string m_errorLoggerFile;

        protected ProcessLogger m_processLogger;
        private string m_processLoggerFile;
        /// <summary>
        /// While this is true, OpenProcessLogger opens nothing and CloseProcessLogger does nothing.
        /// WriteProcessLine and WriteProcessText then go to the error logger instead.
        /// </summary>
        private bool m_redirectProcessLog;


        protected string m_protocolPath;
        /// <summary>
        /// Optional progress callback; each ProgressMessage and ProgressNumber call is skipped
        /// while it is null.
        /// </summary>
        protected Core_ShowProgress m_showProgress;

        protected long m_numOfElements;
        #endregion

        #region Public Properties

        public string Version
        {
            get { return m_version; }
            set { m_version = value; }
        }
        public string VersionDate
        {
            get { return m_versionDate; }
            set { m_versionDate = value; }
        }
        public DateTime? InfoDate
        {
            get { return m_infoDate; }
            set { m_infoDate = value; }
        }
        public DateTime? InfoTime
        {
            get { return m_infoTime; }
            set { m_infoTime = value; }
        }
        public string ProgSystem
        {
            get { return m_progSystem; }
            set { m_progSystem = value; }
        }
        public string ProgName
        {
            get { return m_progName; }
            set { m_progName = value; }
        }
        public string GAEBStandard
        {
            get { return m_gaebStandard; }
            set { m_gaebStandard = value; }
        }
        public string LVType
        {
            get { return m_lvType; }
            set { m_lvType = value; }
        }
        public string OZMask
        {
            get { return m_ozMask; }
            set { m_ozMask = value; }
        }
        /// <summary>
        /// A plain int, unlike the nullable dates, so an unset year reads as 0 rather than null.
        /// </summary>
        public int IssueYear
        {
            get { return m_issueYear; }
            set { m_issueYear = value; }
        }
        public string OfferInfo
        {
            get { return m_offerInfo; }
            set { m_offerInfo = value; }
        }
        public DateTime? OfferDate
        {
            get { return m_offerDate; }
            set { m_offerDate = value; }
        }
        public string ProjectInfo
        {
            get { return m_projectInfo; }
            set { m_projectInfo = value; }
        }
        public string CustomerInfo
        {
            get { return m_customerInfo; }
            set { m_customerInfo = value; }
        }
        public string ContractorInfo
        {
            get { return m_contractorInfo; }
            set { m_contractorInfo = value; }
        }
        public string CurrencyCode
        {
            get { return m_currencyCode; }
            set { m_currencyCode = value; }
        }
        public string CurrencyText
        {
            get { return m_currencyText; }
            set { m_currencyText = value; }
        }
        public string Description
        {
            get { return m_description; }
            set { m_description = value; }
        }

        public Award _Award
        {
            get { return m_award; }
            set { m_award = value; }
        }
        public List<Los> LosList
        {
            get { return m_losList; }
            set { m_losList = value; }
        }
        #endregion

        #region Common
        public class Address
        {
            #region Private members
            private string m_name1;
            private string m_street;
            private string m_pCode;
            private string m_city;
            private string m_country;
            private string m_phone;
            private string m_fax;
            private string m_vatID;

            #endregion

            #region Public Properties
            public string Name1
            {
                get { return m_name1; }
                set { m_name1 = value; }
            }
            public string Street
            {
                get { return m_street; }
                set { m_street = value; }
            }
            public string PCode
            {
                get { return m_pCode; }
                set { m_pCode = value; }
            }
            public string City
            {
                get { return m_city; }
                set { m_city = value; }
            }
            public string Country
            {
                get { return m_country; }
                set { m_country = value; }
            }
            public string Phone
            {
                get { return m_phone; }
                set { m_phone = value; }
            }
            public string Fax
            {
                get { return m_fax; }
                set { m_fax = value; }
            }
            public string VatID
            {
                get { return m_vatID; }
                set { m_vatID = value; }
            }
            #endregion
        }

        public class Conditions
        {
            #region Private members
            private string m_commonTitle;
            private string m_commonDetails;

            #endregion

            #region Public Properties
            public string CommonTitle
            {
                get { return m_commonTitle; }
                set { m_commonTitle = value; }
            }
            public string CommonDetails
            {
                get { return m_commonDetails; }
                set { m_commonDetails = value; }
            }
            #endregion
        }

        /// <summary>
        /// Owner and Conditions stay null until assigned. The money fields are nullable decimals,
        /// so an unset amount is null and can be told apart from an amount of zero.
        /// </summary>
        public class Award
        {
            #region Private members
            private string m_name;
            private string m_description;
            private DateTime? m_date;
            private string m_currencyCode;
            private string m_currencyText;
            private DateTime? m_openDate;
            private DateTime? m_openTime;
            private string m_cashDiscountDays;
            private decimal? m_cashDiscountPercentage;
            private Address m_owner;
            private List<Conditions> m_conditions;
            private string m_outline;
            private decimal? m_total;
            private decimal? m_vatPercentage;
            private decimal? m_totalNet;
            private decimal? m_vatNetTotal;
            private decimal? m_vatAmount;
            private decimal? m_totalGross;

            #endregion

            #region Public Properties
            public string Name
            {
                get { return m_name; }
                set { m_name = value; }
            }
            public string Description
            {
                get { return m_description; }
                set { m_description = value; }
            }
            public DateTime? Date
            {
                get { return m_date; }
                set { m_date = value; }
            }
            public string CurrencyCode
            {
                get { return m_currencyCode; }
                set { m_currencyCode = value; }
            }
            public string CurrencyText
            {
                get { return m_currencyText; }
                set { m_currencyText = value; }
            }
            public DateTime? OpenDate
            {
                get { return m_openDate; }
                set { m_openDate = value; }
            }
            public DateTime? OpenTime
            {
                get { return m_openTime; }
                set { m_openTime = value; }
            }
            public string CashDiscountDays
            {
                get { return m_cashDiscountDays; }
                set { m_cashDiscountDays = value; }
            }
            public decimal? CashDiscountPercentage
            {
                get { return m_cashDiscountPercentage; }
                set { m_cashDiscountPercentage = value; }
            }
            public Address Owner
            {
                get { return m_owner; }
                set { m_owner = value; }
            }
            public List<Conditions> Conditions
            {
                get { return m_conditions; }
                set { m_conditions = value; }
            }
            public string Outline
            {
                get { return m_outline; }
                set { m_outline = value; }
            }

            public decimal? Total
            {
                get { return m_total; }
                set { m_total = value; }
            }
            public decimal? VatPercentage
            {
                get { return m_vatPercentage; }
                set { m_vatPercentage = value; }
            }
            public decimal? TotalNet
            {
                get { return m_totalNet; }
                set { m_totalNet = value; }
            }
            public decimal? VatNetTotal
            {
                get { return m_vatNetTotal; }
                set { m_vatNetTotal = value; }
            }
            public decimal? VatAmount
            {
                get { return m_vatAmount; }
                set { m_vatAmount = value; }
            }
            public decimal? TotalGross
            {
                get { return m_totalGross; }
                set { m_totalGross = value; }
            }
            #endregion
        }

        /// <summary>
        /// Base for Los, LV, Position and Subset. The constructor gives every instance a fresh
        /// Guid, so two nodes with the same OZ still have different keys. The public setter lets a
        /// caller replace the key, for example with one it already stores.
        /// </summary>
        public class Numbering
        {
            #region Constructor
            public Numbering()
            {
                //key must be filled at the start of creata instance
                Key = Guid.NewGuid();
            }
            #endregion

            #region Public Properties
            public Guid Key { get; set; }

            #endregion
        }

        #region GAEB Document
        /// <summary>
        /// Top level of the document tree. LvList is null until assigned, so code that adds LVs
        /// must create the list first.
        /// </summary>
        public class Los : Numbering
        {
            #region Private members
            private string m_oz;
            private string m_title;
            private string m_type;
            private string m_remarks;

            private List<LV> m_lvList;
            #endregion

            #region Constructor
            public Los()
            { }
            #endregion

            #region Public Properties
            public string OZ
            {
                get { return m_oz; }
                set { m_oz = value; }
            }
            public string Title
            {
                get { return m_title; }
                set { m_title = value; }
            }
            public string Type
            {
                get { return m_type; }
                set { m_type = value; }
            }
            public string Remarks
            {
                get { return m_remarks; }
                set { m_remarks = value; }
            }
            public List<LV> LvList
            {
                get { return m_lvList; }
                set { m_lvList = value; }
            }

            #endregion
        }

        /// <summary>
        /// Middle level of the tree. PosList is null until assigned, and Color defaults to
        /// Color.Empty when it is never set.
        /// </summary>
        public class LV : Numbering
        {
            #region Constructor
            public LV()
            { }
            #endregion

            #region Public Properties
            public string OZ { get; set; }
            public string Title { get; set; }
            public string Type { get; set; }
            public string Remarks { get; set; }
            public List<Position> PosList { get; set; }
            public decimal? Total { get; set; }

            public String Process { get; set; }
            public Color Color { get; set; }
            public string Length { get; set; }
            public bool WorkReport { get; set; }
            #endregion
        }

        /// <summary>
        /// Holds its subsets in SubsetList, which is null until assigned; Price and Total stay null
        /// when no value was read.
        /// </summary>
        public class Position : Numbering
        {
            #region Constructor
            public Position()
            { }
            #endregion

            #region Public Properties
            public string OZ { get; set; }
            public string Type { get; set; }
            public string ShortText { get; set; }
            public string LongText { get; set; }
            public decimal? Price { get; set; }
            public string Unit { get; set; }
            public List<Subset> SubsetList { get; set; }
            public string Remarks { get; set; }
            public decimal? Total { get; set; }
            public String Process { get; set; }
            public Color Color { get; set; }
            public string Length { get; set; }
            public bool WorkReport { get; set; }

            #endregion
        }


        /// <summary>
        /// Leaf of the tree; Quantity, PredQuantity, Price and Total are nullable, so a missing
        /// value stays null instead of zero.
        /// </summary>
        public class Subset : Numbering
        {
            #region Private members
            private string m_oz;
            private string m_type;
            private decimal? m_quantity;
            private decimal? m_predQuantity;
            private string m_unit;
            private decimal? m_price;
            private decimal? m_total;

            #endregion

            #region Constructor
            public Subset()
            { }
            #endregion

            #region Public Properties
            public string OZ
            {
                get { return m_oz; }
                set { m_oz = value; }
            }
            public string Type
            {
                get { return m_type; }
                set { m_type = value; }
            }
            public decimal? Quantity
            {
                get { return m_quantity; }
                set { m_quantity = value; }
            }
            public decimal? PredQuantity
            {
                get { return m_predQuantity; }
                set { m_predQuantity = value; }
            }
            public string Unit
            {
                get { return m_unit; }
                set { m_unit = value; }
            }
            public decimal? Price
            {
                get { return m_price; }
                set { m_price = value; }
            }
            public decimal? Total
            {
                get { return m_total; }
                set { m_total = value; }
            }
            #endregion
        }
        #endregion

        #endregion

        #region Protected methods

        /// <summary>
        /// Parses the text with decimal.TryParse under the current culture and divides the result
        /// by 1000. For example, "12500" becomes 12.5 and "-3000" becomes -3. Null, empty or
        /// non-numeric text yields null instead of an exception.
        /// </summary>
        protected virtual decimal? Quantity(string quantity)
        {
            decimal numQuantity;
            if (decimal.TryParse(quantity, out numQuantity))
                return numQuantity / 1000M;
            else
                return null;
        }

        /// <summary>
        /// Same parsing as Quantity, but the result is divided by 100, so "1999" becomes 19.99 and
        /// "abc" becomes null.
        /// </summary>
        protected virtual decimal? Price(string price)
        {
            decimal numPrice;
            if (decimal.TryParse(price, out numPrice))
                return numPrice / 100M;
            else
                return null;
        }

        /// <summary>
        /// Builds a dotted OZ by walking the mask one character at a time and starting a new group
        /// wherever the mask character changes. With mask "AABBCC", "010203" becomes "01.02.03" and
        /// "0102" becomes "01.02". Characters past the end of the mask are dropped. When the mask
        /// or oz is null or empty, oz is returned unchanged.
        /// </summary>
        protected virtual string FormatOZ(string oz)
        {
            string returnValue = oz;
            if (!string.IsNullOrEmpty(m_ozMask) && !string.IsNullOrEmpty(oz))
            {
                // div is the mask character of the current group. It starts as the first mask
                // character, so the first output character never gets a leading dot.
                string div = m_ozMask.Substring(0, 1);

                // Inner spaces become '0', so " 1" reads as "01". The nine appended spaces give
                // the loop a space to stop on when oz is shorter than the mask.
                oz = oz.Replace(" ", "0") + "         ";
                returnValue = "";
                string c;
                for (int i = 0; i < m_ozMask.Length; i++)
                {
                    c = oz.Substring(i, 1);

                    // Only the appended padding can be a space at this point, because original
                    // spaces were already replaced. This break therefore ends the output where oz
                    // runs out.
                    if (c == " ")
                        break;

                    // Same mask character as the current group means the character is appended as
                    // is. A new mask character adds a dot first and makes that character the new
                    // group marker.
                    if (m_ozMask.Substring(i, 1) == div)
                        returnValue += c;
                    else
                    {
                        returnValue += ".";
                        returnValue += c;
                        div = m_ozMask.Substring(i, 1);
                    }
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Appends the trimmed text to previous on a new line. For example, previous "A" with text
        /// " B " gives "A\nB", and previous null with "B" gives "B". Whitespace-only text returns
        /// previous unchanged, which may be null. Text itself must not be null, because Trim runs
        /// before any check.
        /// </summary>
        protected virtual string FormatText(string previous, string text)
        {
            string returnValue = text.Trim();
            if (!string.IsNullOrEmpty(returnValue))
            {
                if (!string.IsNullOrEmpty(previous))
                    return previous + "\n" + returnValue;
                else
                    return returnValue;
            }
            return previous;
        }

        /// <summary>
        /// The XmlNode indexer returns the first child element with this name, or null when there
        /// is none. A null node or any exception also yields null.
        /// </summary>
        protected virtual XmlNode GetNode(XmlNode node, string name)
        {
            if (node != null)
                try
                {
                    return node[name];
                }
                catch
                {
                }
            return null;
        }

        /// <summary>
        /// A missing child makes node[name] null, and the resulting exception is caught, so null
        /// means a missing child or a null node. An empty child returns "".
        /// </summary>
        protected virtual string GetNodeItem(XmlNode node, string name)
        {
            if (node != null)
                try
                {
                    return node[name].InnerText;
                }
                catch
                {
                }
            return null;
        }

        /// <summary>
        /// Non-element nodes have null Attributes, so the call throws and null comes back. A
        /// missing attribute also gives null.
        /// </summary>
        protected virtual string GetNodeAttribute(XmlNode node, string name)
        {
            if (node != null)
                try
                {
                    XmlNode attr = node.Attributes.GetNamedItem(name);
                    if (attr != null)
                        return attr.Value;
                }
                catch
                {
                }
            return null;
        }

        /// <summary>
        /// Depth-first search in document order: each child is tested by Name before its own
        /// subtree is searched, so a match under an earlier sibling wins over a later sibling. A
        /// direct child that matches is returned even if its text is empty. An empty result from
        /// deeper down counts as not found, and the search moves on. The node must not be null.
        /// </summary>
        protected virtual string GetNodeTree(XmlNode node, string name)
        {
            string value = null;

            foreach (XmlNode childNode in node.ChildNodes)
            {
                if (childNode.Name == name)
                    return childNode.InnerText;

                value = GetNodeTree(childNode, name);

                if (!string.IsNullOrEmpty(value))
                    return value;
            }
            return null;
        }

        /// <summary>
        /// Uses the same order as GetNodeTree, but tests the children's attributes rather than
        /// their names. The starting node's own attributes are never checked. Text nodes have null
        /// Attributes and only get searched further down.
        /// </summary>
        protected virtual string GetAttributeTree(XmlNode node, string name)
        {
            string value = null;

            foreach (XmlNode childNode in node.ChildNodes)
            {
                if (childNode.Attributes != null)
                {
                    XmlNode attr;
                    attr = childNode.Attributes.GetNamedItem(name);
                    if (attr != null)
                        return attr.Value;
                }
                value = GetAttributeTree(childNode, name);
                if (!string.IsNullOrEmpty(value))
                    return value;
            }
            return null;
        }

        /// <summary>
        /// Sends option 0 in black regular style; the overload below lets callers choose color,
        /// style and option.
        /// </summary>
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

        /// <summary>
        /// Sends the text with option 1 in green italic, which sets it apart from ProgressMessage
        /// output.
        /// </summary>
        protected virtual void ProgressNumber(string number)
        {
            if (m_showProgress != null)
                m_showProgress(this, number, Color.Green, FontStyle.Italic, 1);
        }

     
        /// <summary>
        /// Returns 1.0 whatever path is passed; being virtual, subclasses may compute another
        /// value.
        /// </summary>
        public virtual double Divider(string filePath)
        {
            return 1.0;
        }
        #endregion

        #region ErrorLogger
        public ErrorLogger ErrorLogger
        {
            get { return m_errorLogger; }
        }
        public string ErrorLogFile
        {
            get { return m_errorLoggerFile; }
        }
        /// <summary>
        /// Closes any open error log first, so only one is held at a time. It then opens the file
        /// and writes the content and program headers. The path is recorded only after both headers
        /// succeed, and any exception gives a null result.
        /// </summary>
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

        /// <summary>
        /// Writes only while an error logger is open. Unlike WriteErrorText it does not flush, and
        /// failures are swallowed.
        /// </summary>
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
        /// Only a passed exception sets m_errorHappens, also while no error logger is open; text
        /// alone is just logged. The log is flushed on every call so entries survive a crash.
        /// Nothing is written while no error logger is open.
        /// </summary>
        public void WriteErrorText(string text, Exception err = null)
        {
            try
            {
                if (err != null)
                    m_errorHappens = true;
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
                    }
                    m_errorLogger.Flush();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Acts only when a logger is open and WriteObjectState reports that it wrote something. In
        /// that case it flushes, shows a red bold "!" and rolls back the given database. The flush
        /// comes before the rollback, so the entry is written before the rollback runs.
        /// m_errorHappens is set last, so an exception in an earlier step leaves it unchanged.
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
        /// Disposes and clears the logger; with none open it only leaves the field null.
        /// ErrorLogFile keeps the last path after closing. Exceptions from Dispose are not caught
        /// here, unlike in CloseProcessLogger.
        /// </summary>
        protected void CloseErrorLogger()
        {
            if (m_errorLogger != null)
                m_errorLogger.Dispose();
            m_errorLogger = null;
        }
        #endregion

        #region ProcessLogger

        public ProcessLogger ProcessLogger
        {
            get { return m_processLogger; }
        }

        public string ProcessLogFile
        {
            get { return m_processLoggerFile; }
        }

        /// <summary>
        /// The redirect flag is stored before anything else, so it also decides where later
        /// WriteProcess* calls go.
        /// </summary>
        protected ProcessLogger OpenProcessLogger(string filePath, bool redirectProcessLog = false)
        {
            m_redirectProcessLog = redirectProcessLog;

            // When redirected, the method returns null at once and leaves any process logger that
            // is already open untouched.
            if (!m_redirectProcessLog)
            {
                CloseProcessLogger();

                try
                {
                    m_processLogger = new ProcessLogger();
                    m_processLogger.OpenWriter(filePath, true);
                    m_processLogger.WriteContentInfo();
                    m_processLogger.WriteProgramInfo();
                    m_processLoggerFile = filePath;
                    return m_processLogger;
                }
                catch
                {
                    // On failure the partly created logger is disposed and the field cleared
                    // before null is returned.
                    CloseProcessLogger();
                }
            }

            return null;
        }

        /// <summary>
        /// Writes to the process log when it is open and not redirected; otherwise the header goes
        /// to the error log through WriteErrorLine.
        /// </summary>
        protected void WriteProcessLine(string header = null)
        {
            if (!m_redirectProcessLog && m_processLogger != null)
                try
                {
                    m_processLogger.WriteLine(header);
                    m_processLogger.WriteNewLine();
                }
                catch
                {
                }
            else
                WriteErrorLine(header);
        }

        /// <summary>
        /// The flush flag applies only to the process log. The fallback through WriteErrorText
        /// always flushes and passes no exception, so it never sets m_errorHappens.
        /// </summary>
        protected void WriteProcessText(string text = null, bool flush = true)
        {
            if (!m_redirectProcessLog && m_processLogger != null)
                try
                {
                    m_processLogger.WriteText(text);
                    m_processLogger.WriteNewLine();
                    if (flush)
                        m_processLogger.Flush();
                }
                catch
                {
                }
            else
                WriteErrorText(text);
        }

        /// <summary>
        /// Does nothing while redirected, so a logger opened before redirecting stays open.
        /// Otherwise it disposes the logger, ignores errors and clears the field.
        /// </summary>
        protected void CloseProcessLogger()
        {
            if (!m_redirectProcessLog)
            {
                try
                {
                    if (m_processLogger != null)
                        m_processLogger.Dispose();
                }
                catch
                {
                }
                m_processLogger = null;
            }
        }


        #endregion


        public string ProtocolPath
        {
            get { return m_protocolPath; }
            set { m_protocolPath = value; }
        }
        /// <summary>
        /// Hidden from property grids, because the value is a delegate and not a setting to edit.
        /// </summary>
        [Browsable(false)]
        public Core_ShowProgress ShowProgress
        {
            get { return m_showProgress; }
            set { m_showProgress = value; }
        }

        #region NumOfElements
        public long NumOfElements
        {
            get { return m_numOfElements; }
            set { m_numOfElements = value; }
        }
        #endregion

        #region Constructor
        public BaseGAEB()
        {
        }
        #endregion

        #region IDisposable Members
        /// <summary>
        /// Empty; the loggers are not closed here and are released only through CloseErrorLogger
        /// and CloseProcessLogger.
        /// </summary>
        public void Dispose()
        {
        }
        #endregion

        #region GetType, AssemblyInfo
        /// <summary>
        /// Builds a new array on each read: the name, file location and version of the assembly
        /// that contains this code.
        /// </summary>
        [ReadOnly(true)]
        public static string[] AssemblyInfo
        {
            get
            {
                return new string[] { Assembly.GetExecutingAssembly().GetName().Name,
                                      Assembly.GetExecutingAssembly().Location,
                                      Assembly.GetExecutingAssembly().GetName().Version.ToString()};
            }
        }
        /// <summary>
        /// Static, so it returns typeof(BaseGAEB) even when reached from a subclass.
        /// </summary>
        public static Type GetType()
        {
            return typeof(BaseGAEB);
        }

        #endregion
    }
}

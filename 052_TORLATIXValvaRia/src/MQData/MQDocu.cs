/*
 * Holds one document-reference record (file name, path, type, two Guid links and a parent table
 * name) as an MQEntity that can be copied, merged, written as XML attributes and rendered to Yaml.
 * Each DOC_ and ParentTable setter stores its value and then records the field name through
 * modified(). WriteFields checks those recorded names, so with OnlyModified on it writes only the
 * fields that were touched. ParseField fills the backing fields from XML and marks them the same
 * way. The string indexer uses the same names, which lets the base Merge replay modified fields by
 * key.
 */
using TORLATIX.ValvaRia.MQ;
using TORLATIX.ValvaRia.MQ.MQData;

namespace TORLATIX.ValvaRia.MQData
{
    /************************************************************************************/
    /***** TABLE :  DOCU                                                            *****/
    /***** Table for storing file references (documents, photos, etc.)             *****/
    /************************************************************************************/

    public class MQDocu : MQEntity
    {
        public static readonly string sXMLTag = "Docu";
        public static readonly string sTableName = "DOCU";

        public MQDocu()
        {
        }

        /// <summary>
        /// Both overrides return the static names above, so every instance reports the tag "Docu"
        /// and the table "DOCU".
        /// </summary>
        public override string GetXMLTag()
        {
            return sXMLTag;
        }
        public override string GetTableName()
        {
            return sTableName;
        }
        /// <summary>
        /// Returns the base type. The new instance starts with OnlyModified off because the
        /// constructor leaves m_modified null.
        /// </summary>
        public static MQEntity Factory()
        {
            return new MQDocu();
        }
        #region Set and Get functions
        /**** DOC_PK                                                                      ****/

        [MQCopy]
        public System.Guid DOC_PK
        {
            get
            {
                return m_id;
            }
            // Unlike the other setters, this one never calls modified(). With OnlyModified on, the
            // key is therefore never marked: CopyProperties skips it, and Merge's modified-key
            // branch never carries it. Merge's reflection branch still copies it, because it
            // carries MQCopy. WriteFields does not write it.
            set
            {
                m_id = value;
            }
        }

        /**** DOC_FileName                                                               ****/
        private string m_DOC_FileName;

        [MQTransmit]
        public string DOC_FileName
        {
            get
            {
                return m_DOC_FileName;
            }
            // The name recorded here must match the indexer key and the WriteFields check, because
            // Merge replays recorded names through this[key].
            set
            {
                m_DOC_FileName = value;
                modified("DOC_FileName");
            }
        }
        
        /// <summary>
        /// Yaml-facing alias: reads come straight from the backing field, but writes go through the
        /// DOC_FileName setter, so a change made here is still tracked. It has no MQCopy attribute,
        /// so reflection-based copying touches the value only once, through DOC_FileName.
        /// </summary>
        [MQYaml]
        public string FileName
        {
            get
            {
                return m_DOC_FileName;
            }
            set
            {
                DOC_FileName = value;
            }
        }

        /**** DOC_FilePath                                                               ****/
        private string m_DOC_FilePath;

        [MQTransmit]
        public string DOC_FilePath
        {
            get
            {
                return m_DOC_FilePath;
            }
            set
            {
                m_DOC_FilePath = value;
                modified("DOC_FilePath");
            }
        }
        
        /// <summary>
        /// Same alias pattern as FileName, exposing the file path under the Yaml name Path.
        /// </summary>
        [MQYaml]
        public string Path
        {
            get
            {
                return m_DOC_FilePath;
            }
            set
            {
                DOC_FilePath = value;
            }
        }
        /**** DOC_Type                                                                   ****/
        private string m_DOC_Type;

        [MQTransmit]
        public string DOC_Type
        {
            get
            {
                return m_DOC_Type;
            }
            set
            {
                m_DOC_Type = value;
                modified("DOC_Type");
            }
        }

        /// <summary>
        /// Same alias pattern, exposing DOC_Type as DocType.
        /// </summary>
        [MQYaml]
        public string DocType
        {
            get
            {
                return m_DOC_Type;
            }
            set
            {
                DOC_Type = value;
            }
        }

        /**** DOC_TableDir_REF                                                           ****/
        private System.Guid m_DOC_TableDir_REF;

        /// <summary>
        /// Neither this Guid nor ParentTable has a Yaml alias, so neither appears in ToYaml output.
        /// Both are still copied, written and parsed.
        /// </summary>
        [MQTransmit]
        public System.Guid DOC_TableDir_REF
        {
            get
            {
                return m_DOC_TableDir_REF;
            }
            set
            {
                m_DOC_TableDir_REF = value;
                modified("DOC_TableDir_REF");
            }
        }

        /**** ParentTable - Name of the table where this document belongs to             ****/
        private string m_ParentTable;

        [MQTransmit]
        public string ParentTable
        {
            get
            {
                return m_ParentTable;
            }
            set
            {
                m_ParentTable = value;
                modified("ParentTable");
            }
        }

        /**** DOC_Record_REF                                                             ****/
        private System.Guid m_DOC_Record_REF;

        [MQTransmit]
        public System.Guid DOC_Record_REF
        {
            get
            {
                return m_DOC_Record_REF;
            }
            set
            {
                m_DOC_Record_REF = value;
                modified("DOC_Record_REF");
            }
        }

        /// <summary>
        /// Same alias pattern, exposing DOC_Record_REF as ParentRef.
        /// </summary>
        [MQYaml]
        public System.Guid ParentRef
        {
            get
            {
                return m_DOC_Record_REF;
            }
            set
            {
                DOC_Record_REF = value;
            }
        }

        #endregion
        #region Standard MQValvaRia functions

        /// <summary>
        /// RN is written unconditionally, because RecalculationNeeded is a plain field with no
        /// tracking. Every other attribute is written only when IsFieldModified allows it, which
        /// means all of them when OnlyModified is off. Example: with tracking on and only DocType
        /// assigned, the output is RN plus DOC_Type.
        /// </summary>
        public override void WriteFields(XMLMessage xmlMessage)
        {
            xmlMessage.WriteAttribute("RN", RecalculationNeeded);

            if (IsFieldModified("DOC_FileName"))
                xmlMessage.WriteAttribute("DOC_FileName", DOC_FileName);
            if (IsFieldModified("DOC_FilePath"))
                xmlMessage.WriteAttribute("DOC_FilePath", DOC_FilePath);
            if (IsFieldModified("DOC_Type"))
                xmlMessage.WriteAttribute("DOC_Type", DOC_Type);
            if (IsFieldModified("DOC_TableDir_REF"))
                xmlMessage.WriteAttribute("DOC_TableDir_REF", DOC_TableDir_REF);
            if (IsFieldModified("ParentTable"))
                xmlMessage.WriteAttribute("ParentTable", ParentTable);
            if (IsFieldModified("DOC_Record_REF"))
                xmlMessage.WriteAttribute("DOC_Record_REF", DOC_Record_REF);
        }
        /// <summary>
        /// Reads straight into the backing fields and then marks the name, which has the same
        /// effect as calling the setter. RN sets RecalculationNeeded without marking anything.
        /// Unlisted names, DOC_PK among them, fall through and are ignored.
        /// </summary>
        public override void ParseField(string fieldName, System.Xml.XmlReader reader)
        {
            switch (fieldName)
            {
                case "RN":
                    bool bRN;
                    ReadContentAs(out bRN, reader);
                    RecalculationNeeded = bRN;
                    break;
                case "DOC_FileName":
                    ReadContentAs(out m_DOC_FileName, reader);
                    modified("DOC_FileName");
                    break;
                case "DOC_FilePath":
                    ReadContentAs(out m_DOC_FilePath, reader);
                    modified("DOC_FilePath");
                    break;
                case "DOC_Type":
                    ReadContentAs(out m_DOC_Type, reader);
                    modified("DOC_Type");
                    break;
                case "DOC_TableDir_REF":
                    ReadContentAs(out m_DOC_TableDir_REF, reader);
                    modified("DOC_TableDir_REF");
                    break;
                case "ParentTable":
                    ReadContentAs(out m_ParentTable, reader);
                    modified("ParentTable");
                    break;
                case "DOC_Record_REF":
                    ReadContentAs(out m_DOC_Record_REF, reader);
                    modified("DOC_Record_REF");
                    break;
            }
        }

        /// <summary>
        /// String-content counterpart of the reader overload. A new field needs a matching case
        /// here, in the reader overload and in WriteFields.
        /// </summary>
        public override void ParseField(string fieldName, string content)
        {
            switch (fieldName)
            {
                case "RN":
                    bool bRN; ReadContentAs(out bRN, content); RecalculationNeeded = bRN; break;
                case "DOC_FileName":
                    ReadContentAs(out m_DOC_FileName, content); modified("DOC_FileName"); break;
                case "DOC_FilePath":
                    ReadContentAs(out m_DOC_FilePath, content); modified("DOC_FilePath"); break;
                case "DOC_Type":
                    ReadContentAs(out m_DOC_Type, content); modified("DOC_Type"); break;
                case "DOC_TableDir_REF":
                    ReadContentAs(out m_DOC_TableDir_REF, content); modified("DOC_TableDir_REF"); break;
                case "ParentTable":
                    ReadContentAs(out m_ParentTable, content); modified("ParentTable"); break;
                case "DOC_Record_REF":
                    ReadContentAs(out m_DOC_Record_REF, content); modified("DOC_Record_REF"); break;
            }
        }
        #endregion


        /**** Indexer: Access a field value by its field name                          ****/
        public override object this[string fieldName]
        {
            // Keys are the DOC_ column names, not the Yaml aliases. Unknown names, including RN,
            // return null rather than throwing.
            get
            {
                switch (fieldName)
                {
                    case "DOC_PK": return DOC_PK;
                    case "DOC_FileName": return DOC_FileName;
                    case "DOC_FilePath": return DOC_FilePath;
                    case "DOC_Type": return DOC_Type;
                    case "DOC_TableDir_REF": return DOC_TableDir_REF;
                    case "ParentTable": return ParentTable;
                    case "DOC_Record_REF": return DOC_Record_REF;
                    default: return null;
                }
            }
            // String fields use "as string", so a non-string value such as an int stores null.
            // Unknown names are silently ignored. Every case assigns through the property setter,
            // so assignments here are tracked like direct ones, except DOC_PK.
            set
            {
                switch (fieldName)
                {
                    case "DOC_PK": DOC_PK = Converter.ToGuidOrEmpty(value); break;
                    case "DOC_FileName": DOC_FileName = value as string; break;
                    case "DOC_FilePath": DOC_FilePath = value as string; break;
                    case "DOC_Type": DOC_Type = value as string; break;
                    case "DOC_TableDir_REF": DOC_TableDir_REF = Converter.ToGuidOrEmpty(value); break;
                    case "ParentTable": ParentTable = value as string; break;
                    case "DOC_Record_REF": DOC_Record_REF = Converter.ToGuidOrEmpty(value); break;
                }
            }
        }
    }
}

/*
 * Appends Node Inspection column names to the SQL text held by a shared QueryBuilder, one column
 * for each property read. Each getter checks the builder's m_queryType. When it equals
 * SELECTTYPE_EXPRESSION (2), the name is written qualified as IQNODINSP.COLUMN; otherwise it is
 * written bare, and either way it is followed by one space. The getter then returns a new
 * ComparisonOperator built on the same builder, so the caller can keep writing the clause from
 * there as a fluent chain. Because reading is what writes, the order of property reads is the
 * order of columns in the text, and no setter touches the text.
 */
using System.Data.SqlClient;
using System.Data.SqlServerCe;

namespace TORLATIX.ValvaRia.Business
{
    /// <summary>
    /// logic for selecting Node Inspection columns
    /// </summary>
    public class QNODINSP
    {
        /// <summary>
        /// Compared with m_queryBuilder.m_queryType in every getter. Only this value selects the
        /// table-qualified form; any other value, including 0 or a negative one, gives the bare
        /// column name. Changing the constant here changes the switch for every property at once.
        /// </summary>
        private const int SELECTTYPE_EXPRESSION = 2;

        /// <summary>
        /// The one builder whose m_queryType is read and whose m_sqlString is appended to; this
        /// class keeps no text of its own. It is null until the constructor runs, and the
        /// constructor is the only place it is assigned.
        /// </summary>
        private QueryBuilder m_queryBuilder = null;

        /// <summary>
        /// Takes the builder to write into. Several objects constructed with the same builder all
        /// append to one string, so their columns come out in the order they are read. Passing null
        /// is accepted here, but the first property read then throws NullReferenceException when it
        /// touches m_queryType.
        /// </summary>
        public QNODINSP(QueryBuilder qb)
        {
            // Only the builder is stored here, not the mode. Every getter reads m_queryType again
            // at the moment of access, so the mode that counts is the one current at each read,
            // not the one current at construction.
            m_queryBuilder = qb;
        }

         /// <summary>
         /// Reading this property writes the abort-reason column into the query and returns the
         /// next stage. For example, with m_queryType 2 and m_sqlString holding 'SELECT ', the
         /// string becomes 'SELECT IQNODINSP.INS_ABORTREASON '. With any other type it becomes
         /// 'SELECT INS_ABORTREASON ': 16 characters added bare, or 26 qualified.
         /// </summary>
         public ComparisonOperator INS_AbortReason
         {
             get
             {
                 // The mode test runs on each read, not once for each object. Reads of different
                 // columns in one statement can therefore mix qualified and bare names if
                 // m_queryType changes between them.
                 if (m_queryBuilder.m_queryType == SELECTTYPE_EXPRESSION)
                     m_queryBuilder.m_sqlString += "IQNODINSP.INS_ABORTREASON "; 
                 else m_queryBuilder.m_sqlString += "INS_ABORTREASON "; 
                 // A fresh ComparisonOperator is made on each read and handed the same builder, so
                 // whatever it writes next lands directly after the trailing space of the column
                 // name.
                 return new ComparisonOperator(m_queryBuilder);
             }
            // Assignment compiles but writes nothing; only the getter changes m_sqlString, so code
            // that sets this property leaves the query as it was.
            set { }
        }

        /// <summary>
        /// Adds 15 characters, INS_ATMOSPHERE plus a space, in bare mode, or 25 with the IQNODINSP.
        /// qualifier, which is 10 characters including the dot.
        /// </summary>
        public ComparisonOperator INS_Atmosphere
         {
             get
             {
                 // The trailing space in both literals separates this name from the text the
                 // returned object appends; without it the column would run into the following
                 // token.
                 if (m_queryBuilder.m_queryType == SELECTTYPE_EXPRESSION)
                     m_queryBuilder.m_sqlString += "IQNODINSP.INS_ATMOSPHERE ";
                 else m_queryBuilder.m_sqlString += "INS_ATMOSPHERE ";
                 return new ComparisonOperator(m_queryBuilder);
             }
            set { }
        }

        /// <summary>
        /// The property is spelled AxialRef, but the column text is upper case, INS_AXIALREF. The
        /// literals, not the property name, decide what reaches SQL, so renaming the property
        /// leaves the query unchanged.
        /// </summary>
        public ComparisonOperator INS_AxialRef
         {
             get
             {
                 // In expression mode the IQNODINSP. prefix names the table or alias the column
                 // belongs to. The statement built around it has to make IQNODINSP resolvable, or
                 // the database rejects the column reference.
                 if (m_queryBuilder.m_queryType == SELECTTYPE_EXPRESSION)
                     m_queryBuilder.m_sqlString += "IQNODINSP.INS_AXIALREF ";
                 else m_queryBuilder.m_sqlString += "INS_AXIALREF ";
                 return new ComparisonOperator(m_queryBuilder);
             }
            set { }
        }

        /// <summary>
        /// Unlike AxialRef, this column keeps its underscore before REF; the emitted names are
        /// INS_CAMERA_REF and IQNODINSP.INS_CAMERA_REF.
        /// </summary>
        public ComparisonOperator INS_Camera_REF
        {
            get
            {
                if (m_queryBuilder.m_queryType == SELECTTYPE_EXPRESSION)
                    m_queryBuilder.m_sqlString += "IQNODINSP.INS_CAMERA_REF "; 
                else m_queryBuilder.m_sqlString += "INS_CAMERA_REF "; 
                // Because each read appends, reading INS_Camera_REF twice, for example once in a
                // watch expression and once in code, writes the column twice.
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// In a chain the caller reads this property and continues on the returned
        /// ComparisonOperator; the column text is already in m_sqlString before that object exists.
        /// </summary>
        public ComparisonOperator INS_CameraPreset
        {
            get
            {
                // The qualified and bare literals must name the same column; editing one without
                // the other makes the two modes select different data.
                if (m_queryBuilder.m_queryType == SELECTTYPE_EXPRESSION)
                    m_queryBuilder.m_sqlString += "IQNODINSP.INS_CAMERAPRESET "; 
                else m_queryBuilder.m_sqlString += "INS_CAMERAPRESET "; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Trace with a mode change: read INS_Catalog_REF while m_queryType is 2, then set it to
        /// another value and read INS_Certificate. The string gains 'IQNODINSP.INS_CATALOG_REF
        /// INS_CERTIFICATE '.
        /// </summary>
        public ComparisonOperator INS_Catalog_REF
        {
            get
            {
                if (m_queryBuilder.m_queryType == SELECTTYPE_EXPRESSION)
                    m_queryBuilder.m_sqlString += "IQNODINSP.INS_CATALOG_REF ";
                else m_queryBuilder.m_sqlString += "INS_CATALOG_REF ";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// The only per-property data is the column literal, which appears twice, once with the
        /// qualifier and once without; the branch, the spacing and the return are the same as in
        /// every neighbour.
        /// </summary>
        public ComparisonOperator INS_Certificate
        {
            get
            {
                if (m_queryBuilder.m_queryType == SELECTTYPE_EXPRESSION)
                    m_queryBuilder.m_sqlString += "IQNODINSP.INS_CERTIFICATE "; 
                else m_queryBuilder.m_sqlString += "INS_CERTIFICATE "; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// INS_CLEANED, INS_CLEANEDDATE and INS_CLEANEDMETHOD are three columns behind three
        /// properties; reading one writes only its own name.
        /// </summary>
        public ComparisonOperator INS_Cleaned
        {
            get
            {
                if (m_queryBuilder.m_queryType == SELECTTYPE_EXPRESSION)
                    m_queryBuilder.m_sqlString += "IQNODINSP.INS_CLEANED "; 
                else m_queryBuilder.m_sqlString += "INS_CLEANED "; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Only the name is written. No date formatting or conversion happens here, and how a value
        /// for this column is written is left to the text that follows.
        /// </summary>
        public ComparisonOperator INS_CleanedDate
        {
            get
            {
                if (m_queryBuilder.m_queryType == SELECTTYPE_EXPRESSION)
                    m_queryBuilder.m_sqlString += "IQNODINSP.INS_CLEANEDDATE "; 
                else m_queryBuilder.m_sqlString += "INS_CLEANEDDATE "; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Bare mode emits 'INS_CLEANEDMETHOD '; expression mode emits 'IQNODINSP.INS_CLEANEDMETHOD
        /// ', each added after whatever the string already ends with.
        /// </summary>
        public ComparisonOperator INS_CleanedMethod
        {
            get
            {
                if (m_queryBuilder.m_queryType == SELECTTYPE_EXPRESSION)
                    m_queryBuilder.m_sqlString += "IQNODINSP.INS_CLEANEDMETHOD "; 
                else m_queryBuilder.m_sqlString += "INS_CLEANEDMETHOD "; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// No check is made that m_sqlString already holds a keyword such as SELECT or WHERE; the
        /// name is appended to whatever text is there.
        /// </summary>
        public ComparisonOperator INS_Condition
        {
            get
            {
                if (m_queryBuilder.m_queryType == SELECTTYPE_EXPRESSION)
                    m_queryBuilder.m_sqlString += "IQNODINSP.INS_CONDITION "; 
                else m_queryBuilder.m_sqlString += "INS_CONDITION "; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Reading this inside a select list and again inside a condition writes the column at both
        /// points, in read order, with the mode current at each read.
        /// </summary>
        public ComparisonOperator INS_ContractNumber
        {
            get
            {
                if (m_queryBuilder.m_queryType == SELECTTYPE_EXPRESSION)
                    m_queryBuilder.m_sqlString += "IQNODINSP.INS_CONTRACTNUMBER "; 
                else m_queryBuilder.m_sqlString += "INS_CONTRACTNUMBER "; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// The literal INS_CONTROL is a whole identifier followed by a space, so it is never merged
        /// with a longer name such as INS_CONTRACTNUMBER read just before or after it.
        /// </summary>
        public ComparisonOperator INS_Control
        {
            get
            {
                if (m_queryBuilder.m_queryType == SELECTTYPE_EXPRESSION)
                    m_queryBuilder.m_sqlString += "IQNODINSP.INS_CONTROL "; 
                else m_queryBuilder.m_sqlString += "INS_CONTROL "; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Filtering on INS_DELETED goes through the same path as any other column. This class adds
        /// no implicit condition on it, so deleted rows are excluded only if the caller writes that
        /// comparison.
        /// </summary>
        public ComparisonOperator INS_Deleted
        {
            get
            {
                if (m_queryBuilder.m_queryType == SELECTTYPE_EXPRESSION)
                    m_queryBuilder.m_sqlString += "IQNODINSP.INS_DELETED "; 
                else m_queryBuilder.m_sqlString += "INS_DELETED "; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// INS_DEMAND and INS_DEMANDDATE are separate properties; reading one never appends the
        /// other.
        /// </summary>
        public ComparisonOperator INS_Demand
        {
            get
            {
                if (m_queryBuilder.m_queryType == SELECTTYPE_EXPRESSION)
                    m_queryBuilder.m_sqlString += "IQNODINSP.INS_DEMAND "; 
                else m_queryBuilder.m_sqlString += "INS_DEMAND "; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Qualified output is 'IQNODINSP.INS_DEMANDDATE ', ten characters longer than the bare
        /// 'INS_DEMANDDATE '.
        /// </summary>
        public ComparisonOperator INS_DemandDate
        {
            get
            {
                if (m_queryBuilder.m_queryType == SELECTTYPE_EXPRESSION)
                    m_queryBuilder.m_sqlString += "IQNODINSP.INS_DEMANDDATE "; 
                else m_queryBuilder.m_sqlString += "INS_DEMANDDATE "; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// INS_DRAINAGE is a different column from INS_STATDRAINAGE further down; the two
        /// properties write different literals and do not share state beyond the builder.
        /// </summary>
        public ComparisonOperator INS_Drainage
        {
            get
            {
                if (m_queryBuilder.m_queryType == SELECTTYPE_EXPRESSION)
                    m_queryBuilder.m_sqlString += "IQNODINSP.INS_DRAINAGE "; 
                else m_queryBuilder.m_sqlString += "INS_DRAINAGE "; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// The end date and the end time come from two properties, INS_EndDate and INS_EndTime;
        /// combining them in a condition is up to the text the caller writes around them.
        /// </summary>
        public ComparisonOperator INS_EndDate
        {
            get
            {
                if (m_queryBuilder.m_queryType == SELECTTYPE_EXPRESSION)
                    m_queryBuilder.m_sqlString += "IQNODINSP.INS_ENDDATE ";
                else m_queryBuilder.m_sqlString += "INS_ENDDATE "; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Same branch as INS_EndDate, with INS_ENDTIME as the literal; reading both in a row gives
        /// 'INS_ENDDATE INS_ENDTIME ' in bare mode.
        /// </summary>
        public ComparisonOperator INS_EndTime
        {
            get
            {
                if (m_queryBuilder.m_queryType == SELECTTYPE_EXPRESSION)
                    m_queryBuilder.m_sqlString += "IQNODINSP.INS_ENDTIME "; 
                else m_queryBuilder.m_sqlString += "INS_ENDTIME "; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// A reference column is written like any other; no lookup or join to the referenced table
        /// is added here.
        /// </summary>
        public ComparisonOperator INS_Equipment_REF
        {
            get
            {
                if (m_queryBuilder.m_queryType == SELECTTYPE_EXPRESSION)
                    m_queryBuilder.m_sqlString += "IQNODINSP.INS_EQUIPMENT_REF "; 
                else m_queryBuilder.m_sqlString += "INS_EQUIPMENT_REF "; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// With m_queryType 2 this appends 'IQNODINSP.INS_EVALDATE '; the returned object then
        /// continues on the same builder.
        /// </summary>
        public ComparisonOperator INS_EvalDate
        {
            get
            {
                if (m_queryBuilder.m_queryType == SELECTTYPE_EXPRESSION)
                    m_queryBuilder.m_sqlString += "IQNODINSP.INS_EVALDATE "; 
                else m_queryBuilder.m_sqlString += "INS_EVALDATE "; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Any value of m_queryType other than 2 falls into the else branch, so an unexpected mode
        /// still produces the bare name rather than an error.
        /// </summary>
        public ComparisonOperator INS_EvalType
        {
            get
            {
                if (m_queryBuilder.m_queryType == SELECTTYPE_EXPRESSION)
                    m_queryBuilder.m_sqlString += "IQNODINSP.INS_EVALTYPE "; 
                else m_queryBuilder.m_sqlString += "INS_EVALTYPE "; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// INS_EVIDENCESURCHARGE is 21 characters, so a read adds 22 characters bare or 32 with the
        /// qualifier.
        /// </summary>
        public ComparisonOperator INS_EvidenceSurcharge
        {
            get
            {
                if (m_queryBuilder.m_queryType == SELECTTYPE_EXPRESSION)
                    m_queryBuilder.m_sqlString += "IQNODINSP.INS_EVIDENCESURCHARGE "; 
                else m_queryBuilder.m_sqlString += "INS_EVIDENCESURCHARGE "; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// No per-object state records which columns were read, so nothing prevents INS_FLUSHED
        /// appearing more than once in a statement.
        /// </summary>
        public ComparisonOperator INS_Flushed
        {
            get
            {
                if (m_queryBuilder.m_queryType == SELECTTYPE_EXPRESSION)
                    m_queryBuilder.m_sqlString += "IQNODINSP.INS_FLUSHED "; 
                else m_queryBuilder.m_sqlString += "INS_FLUSHED "; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Keeps the underscore before REF, as do the other _REF columns: INS_FOREIGN_REF, or
        /// IQNODINSP.INS_FOREIGN_REF in expression mode.
        /// </summary>
        public ComparisonOperator INS_Foreign_REF
        {
            get
            {
                if (m_queryBuilder.m_queryType == SELECTTYPE_EXPRESSION)
                    m_queryBuilder.m_sqlString += "IQNODINSP.INS_FOREIGN_REF "; 
                else m_queryBuilder.m_sqlString += "INS_FOREIGN_REF "; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// The Geo columns keep an underscore after GEO in the SQL text, so this writes
        /// INS_GEO_COMMENT, not INS_GEOCOMMENT.
        /// </summary>
        public ComparisonOperator INS_Geo_Comment
        {
            get
            {
                if (m_queryBuilder.m_queryType == SELECTTYPE_EXPRESSION)
                    m_queryBuilder.m_sqlString += "IQNODINSP.INS_GEO_COMMENT "; 
                else m_queryBuilder.m_sqlString += "INS_GEO_COMMENT "; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// The property name's mixed case is flattened to INS_GEO_HEIGHTACCURACY in the literal;
        /// SQL sees only the upper-case text.
        /// </summary>
        public ComparisonOperator INS_Geo_HeightAccuracy
        {
            get
            {
                if (m_queryBuilder.m_queryType == SELECTTYPE_EXPRESSION)
                    m_queryBuilder.m_sqlString += "IQNODINSP.INS_GEO_HEIGHTACCURACY "; 
                else m_queryBuilder.m_sqlString += "INS_GEO_HEIGHTACCURACY "; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Written as INS_GEO_OBJART or IQNODINSP.INS_GEO_OBJART; the literal is taken as it
        /// stands.
        /// </summary>
        public ComparisonOperator INS_Geo_ObjArt
        {
            get
            {
                if (m_queryBuilder.m_queryType == SELECTTYPE_EXPRESSION)
                    m_queryBuilder.m_sqlString += "IQNODINSP.INS_GEO_OBJART "; 
                else m_queryBuilder.m_sqlString += "INS_GEO_OBJART "; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// A separate column from INS_GEO_OBJART just above, with its own literal
        /// INS_GEO_OBJECTTYPE.
        /// </summary>
        public ComparisonOperator INS_Geo_ObjectType
        {
            get
            {
                if (m_queryBuilder.m_queryType == SELECTTYPE_EXPRESSION)
                    m_queryBuilder.m_sqlString += "IQNODINSP.INS_GEO_OBJECTTYPE "; 
                else m_queryBuilder.m_sqlString += "INS_GEO_OBJECTTYPE "; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Expression mode appends 'IQNODINSP.INS_GEO_POSITIONACCURACY '; bare mode drops only the
        /// ten-character qualifier, and the trailing space stays.
        /// </summary>
        public ComparisonOperator INS_Geo_PositionAccuracy
        {
            get
            {
                if (m_queryBuilder.m_queryType == SELECTTYPE_EXPRESSION)
                    m_queryBuilder.m_sqlString += "IQNODINSP.INS_GEO_POSITIONACCURACY "; 
                else m_queryBuilder.m_sqlString += "INS_GEO_POSITIONACCURACY "; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// The last of the Geo group; like the others it changes nothing but m_sqlString before
        /// returning.
        /// </summary>
        public ComparisonOperator INS_Geo_ProcessDescription
        {
            get
            {
                if (m_queryBuilder.m_queryType == SELECTTYPE_EXPRESSION)
                    m_queryBuilder.m_sqlString += "IQNODINSP.INS_GEO_PROCESSDESCRIPTION "; 
                else m_queryBuilder.m_sqlString += "INS_GEO_PROCESSDESCRIPTION "; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Trace: with m_sqlString holding 'WHERE ' and any mode other than 2, a read leaves 'WHERE
        /// INS_HIGHESTGRADE ' for the returned operator to extend.
        /// </summary>
        public ComparisonOperator INS_HighestGrade
        {
            get
            {
                if (m_queryBuilder.m_queryType == SELECTTYPE_EXPRESSION)
                    m_queryBuilder.m_sqlString += "IQNODINSP.INS_HIGHESTGRADE "; 
                else m_queryBuilder.m_sqlString += "INS_HIGHESTGRADE "; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// The literal INS_IMPEXPCTRL is copied as it stands from the property's upper-cased name.
        /// </summary>
        public ComparisonOperator INS_ImpExpCtrl
        {
            get
            {
                if (m_queryBuilder.m_queryType == SELECTTYPE_EXPRESSION)
                    m_queryBuilder.m_sqlString += "IQNODINSP.INS_IMPEXPCTRL "; 
                else m_queryBuilder.m_sqlString += "INS_IMPEXPCTRL "; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// A flag-like column is treated exactly as text columns are; the value it is compared with
        /// is written later, by the returned object, not here.
        /// </summary>
        public ComparisonOperator INS_IsImperial
        {
            get
            {
                if (m_queryBuilder.m_queryType == SELECTTYPE_EXPRESSION)
                    m_queryBuilder.m_sqlString += "IQNODINSP.INS_ISIMPERIAL "; 
                else m_queryBuilder.m_sqlString += "INS_ISIMPERIAL "; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Writes only the foreign-key column name; no join is added, so relating rows to a job
        /// must come from text the caller writes.
        /// </summary>
        public ComparisonOperator INS_Job_FK
        {
            get 
            {
                if (m_queryBuilder.m_queryType == SELECTTYPE_EXPRESSION)
                    m_queryBuilder.m_sqlString += "IQNODINSP.INS_JOB_FK "; 
                else m_queryBuilder.m_sqlString += "INS_JOB_FK "; 
                return new ComparisonOperator(m_queryBuilder); 
            }
            set {  }
        }

        /// <summary>
        /// Bare mode adds 'INS_KEY ' (8 characters); expression mode adds 'IQNODINSP.INS_KEY '
        /// (18).
        /// </summary>
        public ComparisonOperator INS_Key
        {
            get 
            {
                if (m_queryBuilder.m_queryType == SELECTTYPE_EXPRESSION)
                    m_queryBuilder.m_sqlString += "IQNODINSP.INS_KEY "; 
                else m_queryBuilder.m_sqlString += "INS_KEY ";
                
                return new ComparisonOperator(m_queryBuilder); 
            }
            set {  }
        }

        /// <summary>
        /// Each read checks the mode once and then appends exactly one of the two literals, never
        /// both.
        /// </summary>
        public ComparisonOperator INS_MapNumber
        {
            get
            {
                if (m_queryBuilder.m_queryType == SELECTTYPE_EXPRESSION)
                    m_queryBuilder.m_sqlString += "IQNODINSP.INS_MAPNUMBER "; 
                else m_queryBuilder.m_sqlString += "INS_MAPNUMBER "; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// INS_MATERIALORIGIN here and INS_SHAPEORIGIN further down are independent properties with
        /// their own literals.
        /// </summary>
        public ComparisonOperator INS_MaterialOrigin
        {
            get
            {
                if (m_queryBuilder.m_queryType == SELECTTYPE_EXPRESSION)
                    m_queryBuilder.m_sqlString += "IQNODINSP.INS_MATERIALORIGIN "; 
                else m_queryBuilder.m_sqlString += "INS_MATERIALORIGIN "; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// A memo-style column is selected or compared by name only; the length or type of its
        /// content plays no part in what this getter writes.
        /// </summary>
        public ComparisonOperator INS_Memo
        {
            get 
            {
                if (m_queryBuilder.m_queryType == SELECTTYPE_EXPRESSION)
                    m_queryBuilder.m_sqlString += "IQNODINSP.INS_MEMO ";
                else m_queryBuilder.m_sqlString += "INS_MEMO "; 

                return new ComparisonOperator(m_queryBuilder); 
            }
            set {  }
        }

        /// <summary>
        /// The opening brace of this getter sits on the same line as get; the body runs the same
        /// test, append and return as the others.
        /// </summary>
        public ComparisonOperator INS_Method
        {
            get {
                if (m_queryBuilder.m_queryType == SELECTTYPE_EXPRESSION)
                    m_queryBuilder.m_sqlString += "IQNODINSP.INS_METHOD ";
                else m_queryBuilder.m_sqlString += "INS_METHOD "; 
                
                return new ComparisonOperator(m_queryBuilder); 
            }
            set {  }
        }

        /// <summary>
        /// A second foreign-key column; as with INS_JOB_FK, only its name is written, and any join
        /// condition is left to the caller.
        /// </summary>
        public ComparisonOperator INS_Node_FK
        {
            get 
            {
                if (m_queryBuilder.m_queryType == SELECTTYPE_EXPRESSION)
                    m_queryBuilder.m_sqlString += "IQNODINSP.INS_NODE_FK ";
                else m_queryBuilder.m_sqlString += "INS_NODE_FK "; 

                return new ComparisonOperator(m_queryBuilder); 
            }
            set {  }
        }

        /// <summary>
        /// Appends 'INS_OBSERVER ' or 'IQNODINSP.INS_OBSERVER ' and then returns an operator that
        /// writes after it.
        /// </summary>
        public ComparisonOperator INS_Observer
        {
            get 
            {
                if (m_queryBuilder.m_queryType == SELECTTYPE_EXPRESSION)
                    m_queryBuilder.m_sqlString += "IQNODINSP.INS_OBSERVER ";
                else m_queryBuilder.m_sqlString += "INS_OBSERVER "; 
                
                return new ComparisonOperator(m_queryBuilder); 
            }
            set {  }
        }

        /// <summary>
        /// INS_OPERATING and INS_OPERATOR_REF below differ only in their literal; they do not
        /// depend on each other.
        /// </summary>
        public ComparisonOperator INS_Operating
        {
            get
            {
                if (m_queryBuilder.m_queryType == SELECTTYPE_EXPRESSION)
                    m_queryBuilder.m_sqlString += "IQNODINSP.INS_OPERATING "; 
                else m_queryBuilder.m_sqlString += "INS_OPERATING "; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Another _REF column with its underscore kept, emitted as INS_OPERATOR_REF.
        /// </summary>
        public ComparisonOperator INS_Operator_REF
        {
            get
            {
                if (m_queryBuilder.m_queryType == SELECTTYPE_EXPRESSION)
                    m_queryBuilder.m_sqlString += "IQNODINSP.INS_OPERATOR_REF "; 
                else m_queryBuilder.m_sqlString += "INS_OPERATOR_REF "; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// INS_ORIGSTANDARD, INS_STANDARD and INS_STANDARDVERSION are three separate columns, each
        /// reached through its own property.
        /// </summary>
        public ComparisonOperator INS_OrigStandard
        {
            get
            {
                if (m_queryBuilder.m_queryType == SELECTTYPE_EXPRESSION)
                    m_queryBuilder.m_sqlString += "IQNODINSP.INS_ORIGSTANDARD "; 
                else m_queryBuilder.m_sqlString += "INS_ORIGSTANDARD "; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// The photo media and photo reference columns sit in adjacent properties, but reading one
        /// never appends the other.
        /// </summary>
        public ComparisonOperator INS_PhotoMedia
        {
            get
            {
                if (m_queryBuilder.m_queryType == SELECTTYPE_EXPRESSION)
                    m_queryBuilder.m_sqlString += "IQNODINSP.INS_PHOTOMEDIA "; 
                else m_queryBuilder.m_sqlString += "INS_PHOTOMEDIA "; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Qualified output is 'IQNODINSP.INS_PHOTOREF '; the qualifier is the same IQNODINSP used
        /// by every property in the class.
        /// </summary>
        public ComparisonOperator INS_PhotoRef
        {
            get
            {
                if (m_queryBuilder.m_queryType == SELECTTYPE_EXPRESSION)
                    m_queryBuilder.m_sqlString += "IQNODINSP.INS_PHOTOREF "; 
                else m_queryBuilder.m_sqlString += "INS_PHOTOREF "; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// The primary-key column is the shortest literal here: 'INS_PK ' is 7 characters and
        /// 'IQNODINSP.INS_PK ' is 17.
        /// </summary>
        public ComparisonOperator INS_PK
        {
            get 
            {
                if (m_queryBuilder.m_queryType == SELECTTYPE_EXPRESSION)
                    m_queryBuilder.m_sqlString += "IQNODINSP.INS_PK ";
                else m_queryBuilder.m_sqlString += "INS_PK ";
                
                return new ComparisonOperator(m_queryBuilder); 
            }
            set {  }
        }

        /// <summary>
        /// The mode test reads the builder's field directly; there is no cached copy, so the result
        /// follows the builder's current m_queryType.
        /// </summary>
        public ComparisonOperator INS_Present_REF
        {
            get
            {
                if (m_queryBuilder.m_queryType == SELECTTYPE_EXPRESSION)
                    m_queryBuilder.m_sqlString += "IQNODINSP.INS_PRESENT_REF "; 
                else m_queryBuilder.m_sqlString += "INS_PRESENT_REF "; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Follows the same test, append and return as every other getter, with INS_PRESSURE as the
        /// literal.
        /// </summary>
        public ComparisonOperator INS_Pressure
        {
            get
            {
                if (m_queryBuilder.m_queryType == SELECTTYPE_EXPRESSION)
                    m_queryBuilder.m_sqlString += "IQNODINSP.INS_PRESSURE "; 
                else m_queryBuilder.m_sqlString += "INS_PRESSURE "; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Reading INS_Priority then INS_Purpose in expression mode appends 'IQNODINSP.INS_PRIORITY
        /// IQNODINSP.INS_PURPOSE '.
        /// </summary>
        public ComparisonOperator INS_Priority
        {
            get
            {
                if (m_queryBuilder.m_queryType == SELECTTYPE_EXPRESSION)
                    m_queryBuilder.m_sqlString += "IQNODINSP.INS_PRIORITY "; 
                else m_queryBuilder.m_sqlString += "INS_PRIORITY "; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// INS_PROCESSINGMEMO and INS_PROCESSINGSTATE are neighbouring but independent columns.
        /// </summary>
        public ComparisonOperator INS_ProcessingMemo
        {
            get
            {
                if (m_queryBuilder.m_queryType == SELECTTYPE_EXPRESSION)
                    m_queryBuilder.m_sqlString += "IQNODINSP.INS_PROCESSINGMEMO "; 
                else m_queryBuilder.m_sqlString += "INS_PROCESSINGMEMO "; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// A state column is written as a plain name; what values it holds is not checked or known
        /// here.
        /// </summary>
        public ComparisonOperator INS_ProcessingState
        {
            get
            {
                if (m_queryBuilder.m_queryType == SELECTTYPE_EXPRESSION)
                    m_queryBuilder.m_sqlString += "IQNODINSP.INS_PROCESSINGSTATE "; 
                else m_queryBuilder.m_sqlString += "INS_PROCESSINGSTATE "; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Only reading changes the query; the empty setter means assigning this property, or any
        /// other in the class, has no effect.
        /// </summary>
        public ComparisonOperator INS_Purpose
        {
            get
            {
                if (m_queryBuilder.m_queryType == SELECTTYPE_EXPRESSION)
                    m_queryBuilder.m_sqlString += "IQNODINSP.INS_PURPOSE "; 
                else m_queryBuilder.m_sqlString += "INS_PURPOSE "; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// The radial reference column pairs by name with INS_AXIALREF above, but the two getters
        /// share nothing beyond the builder.
        /// </summary>
        public ComparisonOperator INS_RadialRef
        {
            get
            {
                if (m_queryBuilder.m_queryType == SELECTTYPE_EXPRESSION)
                    m_queryBuilder.m_sqlString += "IQNODINSP.INS_RADIALREF "; 
                else m_queryBuilder.m_sqlString += "INS_RADIALREF "; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// INS_RAPPORTNUMBER and INS_RAPPORTTYPE keep the spelling of their property names,
        /// upper-cased.
        /// </summary>
        public ComparisonOperator INS_RapportNumber
        {
            get
            {
                if (m_queryBuilder.m_queryType == SELECTTYPE_EXPRESSION)
                    m_queryBuilder.m_sqlString += "IQNODINSP.INS_RAPPORTNUMBER "; 
                else m_queryBuilder.m_sqlString += "INS_RAPPORTNUMBER "; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Bare mode writes 'INS_RAPPORTTYPE '; expression mode writes the same name after
        /// 'IQNODINSP.'.
        /// </summary>
        public ComparisonOperator INS_RapportType
        {
            get
            {
                if (m_queryBuilder.m_queryType == SELECTTYPE_EXPRESSION)
                    m_queryBuilder.m_sqlString += "IQNODINSP.INS_RAPPORTTYPE "; 
                else m_queryBuilder.m_sqlString += "INS_RAPPORTTYPE "; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Five rate columns follow, INS_RATE, INS_RATEDATE, INS_RATEMANUAL, INS_RATETEXT and
        /// INS_RATEVISA; INS_RATE is the only one whose literal is a prefix of the others, and the
        /// trailing space keeps it a separate token.
        /// </summary>
        public ComparisonOperator INS_Rate
        {
            get
            {
                if (m_queryBuilder.m_queryType == SELECTTYPE_EXPRESSION)
                    m_queryBuilder.m_sqlString += "IQNODINSP.INS_RATE "; 
                else m_queryBuilder.m_sqlString += "INS_RATE "; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Appends the rate date column; any date comparison value is added afterwards by the
        /// returned object.
        /// </summary>
        public ComparisonOperator INS_RateDate
        {
            get
            {
                if (m_queryBuilder.m_queryType == SELECTTYPE_EXPRESSION)
                    m_queryBuilder.m_sqlString += "IQNODINSP.INS_RATEDATE "; 
                else m_queryBuilder.m_sqlString += "INS_RATEDATE "; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Same shape as its neighbours, with INS_RATEMANUAL as the column literal.
        /// </summary>
        public ComparisonOperator INS_RateManual
        {
            get
            {
                if (m_queryBuilder.m_queryType == SELECTTYPE_EXPRESSION)
                    m_queryBuilder.m_sqlString += "IQNODINSP.INS_RATEMANUAL "; 
                else m_queryBuilder.m_sqlString += "INS_RATEMANUAL "; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Writes INS_RATETEXT or IQNODINSP.INS_RATETEXT and hands the builder on.
        /// </summary>
        public ComparisonOperator INS_RateText
        {
            get
            {
                if (m_queryBuilder.m_queryType == SELECTTYPE_EXPRESSION)
                    m_queryBuilder.m_sqlString += "IQNODINSP.INS_RATETEXT "; 
                else m_queryBuilder.m_sqlString += "INS_RATETEXT "; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// The last of the rate columns; the literal is taken as it stands.
        /// </summary>
        public ComparisonOperator INS_RateVisa
        {
            get
            {
                if (m_queryBuilder.m_queryType == SELECTTYPE_EXPRESSION)
                    m_queryBuilder.m_sqlString += "IQNODINSP.INS_RATEVISA "; 
                else m_queryBuilder.m_sqlString += "INS_RATEVISA "; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// INS_REHAB, INS_REHABDATE and INS_REHABMETHOD mirror the cleaned group above: three
        /// properties, three separate literals.
        /// </summary>
        public ComparisonOperator INS_Rehab
        {
            get
            {
                if (m_queryBuilder.m_queryType == SELECTTYPE_EXPRESSION)
                    m_queryBuilder.m_sqlString += "IQNODINSP.INS_REHAB "; 
                else m_queryBuilder.m_sqlString += "INS_REHAB "; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator INS_RehabDate
        {
            get
            {
                if (m_queryBuilder.m_queryType == SELECTTYPE_EXPRESSION)
                    m_queryBuilder.m_sqlString += "IQNODINSP.INS_REHABDATE "; 
                else m_queryBuilder.m_sqlString += "INS_REHABDATE "; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// In expression mode this writes 'IQNODINSP.INS_REHABMETHOD '; the returned operator then
        /// writes directly after the space.
        /// </summary>
        public ComparisonOperator INS_RehabMethod
        {
            get
            {
                if (m_queryBuilder.m_queryType == SELECTTYPE_EXPRESSION)
                    m_queryBuilder.m_sqlString += "IQNODINSP.INS_REHABMETHOD "; 
                else m_queryBuilder.m_sqlString += "INS_REHABMETHOD "; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// The setup column is written like the rest; the property has no other behaviour.
        /// </summary>
        public ComparisonOperator INS_ReverseSetup
        {
            get
            {
                if (m_queryBuilder.m_queryType == SELECTTYPE_EXPRESSION)
                    m_queryBuilder.m_sqlString += "IQNODINSP.INS_REVERSESETUP "; 
                else m_queryBuilder.m_sqlString += "INS_REVERSESETUP "; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Written as INS_RUNOFF, one word, with no underscore between RUN and OFF.
        /// </summary>
        public ComparisonOperator INS_RunOff
        {
            get
            {
                if (m_queryBuilder.m_queryType == SELECTTYPE_EXPRESSION)
                    m_queryBuilder.m_sqlString += "IQNODINSP.INS_RUNOFF "; 
                else m_queryBuilder.m_sqlString += "INS_RUNOFF "; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator INS_ShapeOrigin
        {
            get
            {
                if (m_queryBuilder.m_queryType == SELECTTYPE_EXPRESSION)
                    m_queryBuilder.m_sqlString += "IQNODINSP.INS_SHAPEORIGIN "; 
                else m_queryBuilder.m_sqlString += "INS_SHAPEORIGIN "; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Reading the sheet number and the map number in turn appends both names in that order,
        /// each with its own trailing space.
        /// </summary>
        public ComparisonOperator INS_SheetNumber
        {
            get
            {
                if (m_queryBuilder.m_queryType == SELECTTYPE_EXPRESSION)
                    m_queryBuilder.m_sqlString += "IQNODINSP.INS_SHEETNUMBER "; 
                else m_queryBuilder.m_sqlString += "INS_SHEETNUMBER "; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// INS_SOFTWARENAME and INS_SOFTWAREVERSION are selected by name only; nothing here reads
        /// or checks their values.
        /// </summary>
        public ComparisonOperator INS_SoftwareName
        {
            get
            {
                if (m_queryBuilder.m_queryType == SELECTTYPE_EXPRESSION)
                    m_queryBuilder.m_sqlString += "IQNODINSP.INS_SOFTWARENAME "; 
                else m_queryBuilder.m_sqlString += "INS_SOFTWARENAME "; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator INS_SoftwareVersion
        {
            get
            {
                if (m_queryBuilder.m_queryType == SELECTTYPE_EXPRESSION)
                    m_queryBuilder.m_sqlString += "IQNODINSP.INS_SOFTWAREVERSION "; 
                else m_queryBuilder.m_sqlString += "INS_SOFTWAREVERSION "; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// A read writes the sort-order column's name only; it does not add an ORDER BY clause,
        /// which must come from the caller's own text if wanted.
        /// </summary>
        public ComparisonOperator INS_SortOrder
        {
            get
            {
                if (m_queryBuilder.m_queryType == SELECTTYPE_EXPRESSION)
                    m_queryBuilder.m_sqlString += "IQNODINSP.INS_SORTORDER "; 
                else m_queryBuilder.m_sqlString += "INS_SORTORDER "; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// The ten spare columns run from INS_SPARE1 to INS_SPARE10 and are declared in text order,
        /// Spare1, Spare10, Spare2 and so on; declaration order has no effect, and only read order
        /// decides their order in the query.
        /// </summary>
        public ComparisonOperator INS_Spare1
        {
            get
            {
                if (m_queryBuilder.m_queryType == SELECTTYPE_EXPRESSION)
                    m_queryBuilder.m_sqlString += "IQNODINSP.INS_SPARE1 "; 
                else m_queryBuilder.m_sqlString += "INS_SPARE1 "; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Emits INS_SPARE10, not INS_SPARE1 followed by a zero; the two are distinct literals.
        /// </summary>
        public ComparisonOperator INS_Spare10
        {
            get
            {
                if (m_queryBuilder.m_queryType == SELECTTYPE_EXPRESSION)
                    m_queryBuilder.m_sqlString += "IQNODINSP.INS_SPARE10 "; 
                else m_queryBuilder.m_sqlString += "INS_SPARE10 "; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Like every spare column, it differs from its siblings only in the digit at the end of
        /// the literal.
        /// </summary>
        public ComparisonOperator INS_Spare2
        {
            get
            {
                if (m_queryBuilder.m_queryType == SELECTTYPE_EXPRESSION)
                    m_queryBuilder.m_sqlString += "IQNODINSP.INS_SPARE2 "; 
                else m_queryBuilder.m_sqlString += "INS_SPARE2 "; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator INS_Spare3
        {
            get
            {
                if (m_queryBuilder.m_queryType == SELECTTYPE_EXPRESSION)
                    m_queryBuilder.m_sqlString += "IQNODINSP.INS_SPARE3 "; 
                else m_queryBuilder.m_sqlString += "INS_SPARE3 "; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator INS_Spare4
        {
            get
            {
                if (m_queryBuilder.m_queryType == SELECTTYPE_EXPRESSION)
                    m_queryBuilder.m_sqlString += "IQNODINSP.INS_SPARE4 "; 
                else m_queryBuilder.m_sqlString += "INS_SPARE4 "; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Writes 'INS_SPARE5 ' or 'IQNODINSP.INS_SPARE5 ' depending on the mode at the time of the
        /// read.
        /// </summary>
        public ComparisonOperator INS_Spare5
        {
            get
            {
                if (m_queryBuilder.m_queryType == SELECTTYPE_EXPRESSION)
                    m_queryBuilder.m_sqlString += "IQNODINSP.INS_SPARE5 "; 
                else m_queryBuilder.m_sqlString += "INS_SPARE5 "; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator INS_Spare6
        {
            get
            {
                if (m_queryBuilder.m_queryType == SELECTTYPE_EXPRESSION)
                    m_queryBuilder.m_sqlString += "IQNODINSP.INS_SPARE6 "; 
                else m_queryBuilder.m_sqlString += "INS_SPARE6 "; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator INS_Spare7
        {
            get
            {
                if (m_queryBuilder.m_queryType == SELECTTYPE_EXPRESSION)
                    m_queryBuilder.m_sqlString += "IQNODINSP.INS_SPARE7 "; 
                else m_queryBuilder.m_sqlString += "INS_SPARE7 "; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator INS_Spare8
        {
            get
            {
                if (m_queryBuilder.m_queryType == SELECTTYPE_EXPRESSION)
                    m_queryBuilder.m_sqlString += "IQNODINSP.INS_SPARE8 "; 
                else m_queryBuilder.m_sqlString += "INS_SPARE8 "; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// The last spare getter; the same mode test applies.
        /// </summary>
        public ComparisonOperator INS_Spare9
        {
            get
            {
                if (m_queryBuilder.m_queryType == SELECTTYPE_EXPRESSION)
                    m_queryBuilder.m_sqlString += "IQNODINSP.INS_SPARE9 "; 
                else m_queryBuilder.m_sqlString += "INS_SPARE9 "; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// INS_STANDARD stands alone; the trailing space stops it merging with INS_STANDARDVERSION
        /// if both are read in a row.
        /// </summary>
        public ComparisonOperator INS_Standard
        {
            get
            {
                if (m_queryBuilder.m_queryType == SELECTTYPE_EXPRESSION)
                    m_queryBuilder.m_sqlString += "IQNODINSP.INS_STANDARD "; 
                else m_queryBuilder.m_sqlString += "INS_STANDARD "; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator INS_StandardVersion
        {
            get
            {
                if (m_queryBuilder.m_queryType == SELECTTYPE_EXPRESSION)
                    m_queryBuilder.m_sqlString += "IQNODINSP.INS_STANDARDVERSION "; 
                else m_queryBuilder.m_sqlString += "INS_STANDARDVERSION "; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// The start date and start time are separate columns, like the end pair above; reading
        /// both gives 'INS_STARTDATE INS_STARTTIME ' in bare mode.
        /// </summary>
        public ComparisonOperator INS_StartDate
        {
            get
            {
                if (m_queryBuilder.m_queryType == SELECTTYPE_EXPRESSION)
                    m_queryBuilder.m_sqlString += "IQNODINSP.INS_STARTDATE "; 
                else m_queryBuilder.m_sqlString += "INS_STARTDATE "; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator INS_StartTime
        {
            get
            {
                if (m_queryBuilder.m_queryType == SELECTTYPE_EXPRESSION)
                    m_queryBuilder.m_sqlString += "IQNODINSP.INS_STARTTIME "; 
                else m_queryBuilder.m_sqlString += "INS_STARTTIME "; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// The INS_STAT columns start here and run in alphabetical order of their property names;
        /// this one writes INS_STATCONSTRTYPE.
        /// </summary>
        public ComparisonOperator INS_StatConstrType
        {
            get
            {
                if (m_queryBuilder.m_queryType == SELECTTYPE_EXPRESSION)
                    m_queryBuilder.m_sqlString += "IQNODINSP.INS_STATCONSTRTYPE "; 
                else m_queryBuilder.m_sqlString += "INS_STATCONSTRTYPE "; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Qualified form is 'IQNODINSP.INS_STATDEFECTDENSITY '; bare form drops the ten-character
        /// prefix.
        /// </summary>
        public ComparisonOperator INS_StatDefectDensity
        {
            get
            {
                if (m_queryBuilder.m_queryType == SELECTTYPE_EXPRESSION)
                    m_queryBuilder.m_sqlString += "IQNODINSP.INS_STATDEFECTDENSITY "; 
                else m_queryBuilder.m_sqlString += "INS_STATDEFECTDENSITY "; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator INS_StatDefectLength
        {
            get
            {
                if (m_queryBuilder.m_queryType == SELECTTYPE_EXPRESSION)
                    m_queryBuilder.m_sqlString += "IQNODINSP.INS_STATDEFECTLENGTH "; 
                else m_queryBuilder.m_sqlString += "INS_STATDEFECTLENGTH "; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// A different column from INS_DRAINAGE; a caller choosing between them must read the
        /// property whose literal matches the column wanted.
        /// </summary>
        public ComparisonOperator INS_StatDrainage
        {
            get
            {
                if (m_queryBuilder.m_queryType == SELECTTYPE_EXPRESSION)
                    m_queryBuilder.m_sqlString += "IQNODINSP.INS_STATDRAINAGE "; 
                else m_queryBuilder.m_sqlString += "INS_STATDRAINAGE "; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator INS_StatDrainCoeff
        {
            get
            {
                if (m_queryBuilder.m_queryType == SELECTTYPE_EXPRESSION)
                    m_queryBuilder.m_sqlString += "IQNODINSP.INS_STATDRAINCOEFF "; 
                else m_queryBuilder.m_sqlString += "INS_STATDRAINCOEFF "; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// INS_STATE is its own column and not part of the INS_STAT group; its literal ends at
        /// STATE followed by the space.
        /// </summary>
        public ComparisonOperator INS_State
        {
            get
            {
                if (m_queryBuilder.m_queryType == SELECTTYPE_EXPRESSION)
                    m_queryBuilder.m_sqlString += "IQNODINSP.INS_STATE "; 
                else m_queryBuilder.m_sqlString += "INS_STATE ";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator INS_StatGroundWater
        {
            get
            {
                if (m_queryBuilder.m_queryType == SELECTTYPE_EXPRESSION)
                    m_queryBuilder.m_sqlString += "IQNODINSP.INS_STATGROUNDWATER "; 
                else m_queryBuilder.m_sqlString += "INS_STATGROUNDWATER "; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// The coefficient columns, hydraulic, overlap, water, year-built and drain, each have
        /// their own property and literal.
        /// </summary>
        public ComparisonOperator INS_StatHydraulicCoeff
        {
            get
            {
                if (m_queryBuilder.m_queryType == SELECTTYPE_EXPRESSION)
                    m_queryBuilder.m_sqlString += "IQNODINSP.INS_STATHYDRAULICCOEFF "; 
                else m_queryBuilder.m_sqlString += "INS_STATHYDRAULICCOEFF "; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator INS_StatOverlapCoeff
        {
            get
            {
                if (m_queryBuilder.m_queryType == SELECTTYPE_EXPRESSION)
                    m_queryBuilder.m_sqlString += "IQNODINSP.INS_STATOVERLAPCOEFF "; 
                else m_queryBuilder.m_sqlString += "INS_STATOVERLAPCOEFF "; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Appends INS_STATPROTAREA and returns the chained operator.
        /// </summary>
        public ComparisonOperator INS_StatProtArea
        {
            get
            {
                if (m_queryBuilder.m_queryType == SELECTTYPE_EXPRESSION)
                    m_queryBuilder.m_sqlString += "IQNODINSP.INS_STATPROTAREA "; 
                else m_queryBuilder.m_sqlString += "INS_STATPROTAREA "; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator INS_StatSoilType
        {
            get
            {
                if (m_queryBuilder.m_queryType == SELECTTYPE_EXPRESSION)
                    m_queryBuilder.m_sqlString += "IQNODINSP.INS_STATSOILTYPE "; 
                else m_queryBuilder.m_sqlString += "INS_STATSOILTYPE "; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Written as INS_STATSTATEPOINTS, with STAT and STATE run together.
        /// </summary>
        public ComparisonOperator INS_StatStatePoints
        {
            get
            {
                if (m_queryBuilder.m_queryType == SELECTTYPE_EXPRESSION)
                    m_queryBuilder.m_sqlString += "IQNODINSP.INS_STATSTATEPOINTS "; 
                else m_queryBuilder.m_sqlString += "INS_STATSTATEPOINTS "; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// INS_STATTRAFFICFLOW and INS_STATTRAFFICGRADE are read independently.
        /// </summary>
        public ComparisonOperator INS_StatTrafficFlow
        {
            get
            {
                if (m_queryBuilder.m_queryType == SELECTTYPE_EXPRESSION)
                    m_queryBuilder.m_sqlString += "IQNODINSP.INS_STATTRAFFICFLOW "; 
                else m_queryBuilder.m_sqlString += "INS_STATTRAFFICFLOW "; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator INS_StatTrafficGrade
        {
            get
            {
                if (m_queryBuilder.m_queryType == SELECTTYPE_EXPRESSION)
                    m_queryBuilder.m_sqlString += "IQNODINSP.INS_STATTRAFFICGRADE "; 
                else m_queryBuilder.m_sqlString += "INS_STATTRAFFICGRADE "; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator INS_StatWaterCoeff
        {
            get
            {
                if (m_queryBuilder.m_queryType == SELECTTYPE_EXPRESSION)
                    m_queryBuilder.m_sqlString += "IQNODINSP.INS_STATWATERCOEFF "; 
                else m_queryBuilder.m_sqlString += "INS_STATWATERCOEFF "; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Reading water level then water type in expression mode gives
        /// 'IQNODINSP.INS_STATWATERLEVEL IQNODINSP.INS_STATWATERTYPE '.
        /// </summary>
        public ComparisonOperator INS_StatWaterLevel
        {
            get
            {
                if (m_queryBuilder.m_queryType == SELECTTYPE_EXPRESSION)
                    m_queryBuilder.m_sqlString += "IQNODINSP.INS_STATWATERLEVEL "; 
                else m_queryBuilder.m_sqlString += "INS_STATWATERLEVEL "; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// The getter's closing brace sits on the same line as its return; the behaviour matches
        /// the others.
        /// </summary>
        public ComparisonOperator INS_StatWaterType
        {
            get
            {
                if (m_queryBuilder.m_queryType == SELECTTYPE_EXPRESSION)
                    m_queryBuilder.m_sqlString += "IQNODINSP.INS_STATWATERTYPE "; 
                else m_queryBuilder.m_sqlString += "INS_STATWATERTYPE "; 
                return new ComparisonOperator(m_queryBuilder);}
            set { }
        }

        public ComparisonOperator INS_StatYearBuiltCoeff
        {
            get
            {
                if (m_queryBuilder.m_queryType == SELECTTYPE_EXPRESSION)
                    m_queryBuilder.m_sqlString += "IQNODINSP.INS_STATYEARBUILTCOEFF "; 
                else m_queryBuilder.m_sqlString += "INS_STATYEARBUILTCOEFF "; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Same shape as every other getter, with INS_SUCKED as the literal.
        /// </summary>
        public ComparisonOperator INS_Sucked
        {
            get
            {
                if (m_queryBuilder.m_queryType == SELECTTYPE_EXPRESSION)
                    m_queryBuilder.m_sqlString += "IQNODINSP.INS_SUCKED "; 
                else m_queryBuilder.m_sqlString += "INS_SUCKED "; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Appends INS_SYSDATA in bare mode or with the IQNODINSP. qualifier in expression mode,
        /// then returns the chained operator.
        /// </summary>
        public ComparisonOperator INS_SysData
        {
            get
            {
                if (m_queryBuilder.m_queryType == SELECTTYPE_EXPRESSION)
                    m_queryBuilder.m_sqlString += "IQNODINSP.INS_SYSDATA "; 
                else m_queryBuilder.m_sqlString += "INS_SYSDATA "; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator INS_Temperature
        {
            get
            {
                if (m_queryBuilder.m_queryType == SELECTTYPE_EXPRESSION)
                    m_queryBuilder.m_sqlString += "IQNODINSP.INS_TEMPERATURE "; 
                else m_queryBuilder.m_sqlString += "INS_TEMPERATURE "; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Another _REF column with the underscore kept: INS_TEMPLATE_REF.
        /// </summary>
        public ComparisonOperator INS_Template_REF
        {
            get
            {
                if (m_queryBuilder.m_queryType == SELECTTYPE_EXPRESSION)
                    m_queryBuilder.m_sqlString += "IQNODINSP.INS_TEMPLATE_REF "; 
                else m_queryBuilder.m_sqlString += "INS_TEMPLATE_REF "; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator INS_TidalInfluence
        {
            get
            {
                if (m_queryBuilder.m_queryType == SELECTTYPE_EXPRESSION)
                    m_queryBuilder.m_sqlString += "IQNODINSP.INS_TIDALINFLUENCE "; 
                else m_queryBuilder.m_sqlString += "INS_TIDALINFLUENCE "; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// The column is written as the plain identifier INS_TIMESTAMP; no quoting is added around
        /// it.
        /// </summary>
        public ComparisonOperator INS_TimeStamp
        {
            get
            {
                if (m_queryBuilder.m_queryType == SELECTTYPE_EXPRESSION)
                    m_queryBuilder.m_sqlString += "IQNODINSP.INS_TIMESTAMP "; 
                else m_queryBuilder.m_sqlString += "INS_TIMESTAMP "; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator INS_Type
        {
            get
            {
                if (m_queryBuilder.m_queryType == SELECTTYPE_EXPRESSION)
                    m_queryBuilder.m_sqlString += "IQNODINSP.INS_TYPE "; 
                else m_queryBuilder.m_sqlString += "INS_TYPE "; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// The variant reference column follows the _REF spelling: INS_VARIANT_REF.
        /// </summary>
        public ComparisonOperator INS_Variant_REF
        {
            get
            {
                if (m_queryBuilder.m_queryType == SELECTTYPE_EXPRESSION)
                    m_queryBuilder.m_sqlString += "IQNODINSP.INS_VARIANT_REF "; 
                else m_queryBuilder.m_sqlString += "INS_VARIANT_REF "; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator INS_Verified
        {
            get
            {
                if (m_queryBuilder.m_queryType == SELECTTYPE_EXPRESSION)
                    m_queryBuilder.m_sqlString += "IQNODINSP.INS_VERIFIED "; 
                else m_queryBuilder.m_sqlString += "INS_VERIFIED "; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// The video columns INS_VIDEOMEDIA, INS_VIDEOREF and INS_VIDEOTYPE mirror the photo pair,
        /// one property each.
        /// </summary>
        public ComparisonOperator INS_VideoMedia
        {
            get
            {
                if (m_queryBuilder.m_queryType == SELECTTYPE_EXPRESSION)
                    m_queryBuilder.m_sqlString += "IQNODINSP.INS_VIDEOMEDIA "; 
                else m_queryBuilder.m_sqlString += "INS_VIDEOMEDIA "; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator INS_VideoRef
        {
            get
            {
                if (m_queryBuilder.m_queryType == SELECTTYPE_EXPRESSION)
                    m_queryBuilder.m_sqlString += "IQNODINSP.INS_VIDEOREF "; 
                else m_queryBuilder.m_sqlString += "INS_VIDEOREF "; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator INS_VideoType
        {
            get
            {
                if (m_queryBuilder.m_queryType == SELECTTYPE_EXPRESSION)
                    m_queryBuilder.m_sqlString += "IQNODINSP.INS_VIDEOTYPE "; 
                else m_queryBuilder.m_sqlString += "INS_VIDEOTYPE "; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// The last INS_ column; the same test, append and return as all those before it.
        /// </summary>
        public ComparisonOperator INS_Weather
        {
            get
            {
                if (m_queryBuilder.m_queryType == SELECTTYPE_EXPRESSION)
                    m_queryBuilder.m_sqlString += "IQNODINSP.INS_WEATHER "; 
                else m_queryBuilder.m_sqlString += "INS_WEATHER "; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// The V_INS_ columns use the same IQNODINSP qualifier as the INS_ columns, so in
        /// expression mode they are addressed through the same table or alias, as
        /// 'IQNODINSP.V_INS_ABANDONED '.
        /// </summary>
        public ComparisonOperator V_INS_Abandoned
        {
            get
            {
                if (m_queryBuilder.m_queryType == SELECTTYPE_EXPRESSION)
                    m_queryBuilder.m_sqlString += "IQNODINSP.V_INS_ABANDONED ";
                else m_queryBuilder.m_sqlString += "V_INS_ABANDONED ";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Reading V_INS_Abandoned then V_INS_Completed in bare mode appends 'V_INS_ABANDONED
        /// V_INS_COMPLETED '; each column's mode is chosen at its own read.
        /// </summary>
        public ComparisonOperator V_INS_Completed
        {
            get
            {
                if (m_queryBuilder.m_queryType == SELECTTYPE_EXPRESSION)
                    m_queryBuilder.m_sqlString += "IQNODINSP.V_INS_COMPLETED ";
                else m_queryBuilder.m_sqlString += "V_INS_COMPLETED ";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
    }
}

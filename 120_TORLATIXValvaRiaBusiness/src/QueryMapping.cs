/*
 * Maps column references behind two table aliases, mp and om, onto a shared QueryBuilder, so a
 * query can be written as a chain of property reads. Each class holds one QueryBuilder. Reading
 * any of its properties appends an alias-qualified column name directly to that builder's
 * m_sqlString and returns a new ComparisonOperator built over the same builder, so the next step
 * of the chain keeps writing into the same string. Text builds up in the order the reads happen,
 * and nothing here adds spaces or separators, so the builder's text must already end where a
 * column name can follow. Neither class keeps any state beyond the builder reference, and their
 * setters discard any value.
 */
namespace TORLATIX.ValvaRia.Business
{
    #region Measurement_Mapping

    /// <summary>
    /// Exposes the columns under the mp alias, and each getter appends one fixed name such as mp.PK
    /// or mp.x_Value. For example, if m_sqlString holds "WHERE " and MP_PK is read, the string
    /// becomes "WHERE mp.PK" and the chain continues from the returned ComparisonOperator.
    /// </summary>
    public class QLSMP
    {
        /// <summary>
        /// Shared with the caller and with every ComparisonOperator this class hands out, so all of
        /// them edit one SQL string. It is only assigned in the constructor.
        /// </summary>
        private QueryBuilder m_queryBuilder;
        /// <summary>
        /// qb is stored as given, with no null check. A null builder makes every later property
        /// read throw a NullReferenceException when m_queryType is accessed.
        /// </summary>
        public QLSMP(QueryBuilder qb)
        {
            m_queryBuilder = null;
            m_queryBuilder = qb;
        }
        /// <summary>
        /// Reading the property changes the query: every get appends again. Reading a property
        /// twice, including from a debugger watch, puts the column name in the string twice, as in
        /// "mp.value_Addedmp.value_Added".
        /// </summary>
        public ComparisonOperator MP_AddedValue
        {
            get
            {
                // m_queryType is checked, but both branches append identical text, so the result
                // is the same for query type 2 and for any other value.
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += (@"mp.value_Added");
                else
                    m_queryBuilder.m_sqlString += (@"mp.value_Added");
                // A new ComparisonOperator is created on each read rather than reused. It receives
                // the same builder, so whatever the chain does next lands after this column name.
                return new ComparisonOperator(m_queryBuilder);
            }
            // Assigning to the property does nothing and appends nothing. Only reads change the
            // query.
            set { }
        }
        public ComparisonOperator MP_Deleted
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += (@"mp.deleted");
                else
                    m_queryBuilder.m_sqlString += (@"mp.deleted");
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator MP_GelCounter
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += (@"mp.gel_Counter");
                else
                    m_queryBuilder.m_sqlString += (@"mp.gel_Counter");
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// The column name key is appended unquoted after the alias, exactly as written here.
        /// </summary>
        public ComparisonOperator MP_Key
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += (@"mp.key");
                else
                    m_queryBuilder.m_sqlString += (@"mp.key");
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// The text appended here, mp.XRef_FK_Measurement, differs from the property name.
        /// Searching the generated SQL for the property name will not find it.
        /// </summary>
        public ComparisonOperator MP_Measurement_FK
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += (@"mp.XRef_FK_Measurement");
                else
                    m_queryBuilder.m_sqlString += (@"mp.XRef_FK_Measurement");
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator MP_PK
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += (@"mp.PK");
                else
                    m_queryBuilder.m_sqlString += (@"mp.PK");
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// Appends mp.sortorder in lower case, while neighbouring names such as mp.time_Stamp use
        /// mixed case. The text is copied as written.
        /// </summary>
        public ComparisonOperator MP_SortOrder
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += (@"mp.sortorder");
                else
                    m_queryBuilder.m_sqlString += (@"mp.sortorder");
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator MP_State
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += (@"mp.state");
                else
                    m_queryBuilder.m_sqlString += (@"mp.state");
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator MP_SysData
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += (@"mp.sysdata");
                else
                    m_queryBuilder.m_sqlString += (@"mp.sysdata");
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator MP_TimeStamp
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += (@"mp.time_Stamp");
                else
                    m_queryBuilder.m_sqlString += (@"mp.time_Stamp");
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator MP_X_Value
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += (@"mp.x_Value");
                else
                    m_queryBuilder.m_sqlString += (@"mp.x_Value");
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// The smoothed variants are separate columns from the raw x, y and z values. Reading
        /// MP_X_ValueSmoothed appends mp.x_ValueSmoothed, not mp.x_Value, and the same holds for
        /// the y and z pairs below.
        /// </summary>
        public ComparisonOperator MP_X_ValueSmoothed
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += (@"mp.x_ValueSmoothed");
                else
                    m_queryBuilder.m_sqlString += (@"mp.x_ValueSmoothed");
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator MP_Y_Value
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += (@"mp.y_Value");
                else
                    m_queryBuilder.m_sqlString += (@"mp.y_Value");
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator MP_Y_ValueSmoothed
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += (@"mp.y_ValueSmoothed");
                else
                    m_queryBuilder.m_sqlString += (@"mp.y_ValueSmoothed");
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator MP_Z_Value
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += (@"mp.z_Value");
                else
                    m_queryBuilder.m_sqlString += (@"mp.z_Value");
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// Like each getter above, this one leaves m_sqlString ending in the column name with no
        /// trailing space. Whatever is appended next must supply its own separator.
        /// </summary>
        public ComparisonOperator MP_Z_ValueSmoothed
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += (@"mp.z_ValueSmoothed");
                else
                    m_queryBuilder.m_sqlString += (@"mp.z_ValueSmoothed");
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        #endregion
    }

    #region Observation_Mapping

    /// <summary>
    /// Follows the same pattern as QLSMP, but under the om alias. Reading OMM_FileName when the
    /// builder's text is "WHERE " gives "WHERE om.file_Name", and the returned ComparisonOperator
    /// continues on the same builder.
    /// </summary>
    public class QSECOBSMM
    {
        /// <summary>
        /// Holds the builder passed in, which this class never replaces after construction. Every
        /// ComparisonOperator it returns points at this same instance.
        /// </summary>
        private QueryBuilder m_queryBuilder;
        /// <summary>
        /// As with QLSMP, qb is not checked for null, so a null builder only fails at the first
        /// property read.
        /// </summary>
        public QSECOBSMM(QueryBuilder qb)
        {
            m_queryBuilder = null;
            m_queryBuilder = qb;
        }
        /// <summary>
        /// Each read appends om.deleted once more and returns a new ComparisonOperator on the same
        /// builder. Reading it once per intended use keeps the SQL text correct.
        /// </summary>
        public ComparisonOperator OMM_Deleted
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += (@"om.deleted");
                else
                    m_queryBuilder.m_sqlString += (@"om.deleted");
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator OMM_FileName
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += (@"om.file_Name");
                else
                    m_queryBuilder.m_sqlString += (@"om.file_Name");
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// OMM_FileNo and OMM_FileName append different columns, om.file_No and om.file_Name.
        /// Choosing the wrong one still produces valid-looking text.
        /// </summary>
        public ComparisonOperator OMM_FileNo
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += (@"om.file_No");
                else
                    m_queryBuilder.m_sqlString += (@"om.file_No");
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator OMM_FilePath
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += (@"om.file_Path");
                else
                    m_queryBuilder.m_sqlString += (@"om.file_Path");
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator OMM_FileType
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += (@"om.file_Type");
                else
                    m_queryBuilder.m_sqlString += (@"om.file_Type");
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// The appended name keeps the mixed casing of om.HostDir_REF, while most others here use
        /// lower-case words joined by underscores, such as om.file_Path.
        /// </summary>
        public ComparisonOperator OMM_HostDir_REF
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += (@"om.HostDir_REF");
                else
                    m_queryBuilder.m_sqlString += (@"om.HostDir_REF");
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator OMM_Key
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += (@"om.key");
                else
                    m_queryBuilder.m_sqlString += (@"om.key");
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// Appends om.XRef_FK_Observation, whose text differs from the property name, in the same
        /// way as mp.XRef_FK_Measurement in QLSMP.
        /// </summary>
        public ComparisonOperator OMM_Observation_FK
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += (@"om.XRef_FK_Observation");
                else
                    m_queryBuilder.m_sqlString += (@"om.XRef_FK_Observation");
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator OMM_PK
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += (@"om.PK");
                else
                    m_queryBuilder.m_sqlString += (@"om.PK");
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator OMM_SortOrder
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += (@"om.sortorder");
                else
                    m_queryBuilder.m_sqlString += (@"om.sortorder");
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator OMM_SysData
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += (@"om.sysdata");
                else
                    m_queryBuilder.m_sqlString += (@"om.sysdata");
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// The two target columns, om.target_Disk and om.target_Name, are separate reads. Each
        /// appends only its own name.
        /// </summary>
        public ComparisonOperator OMM_TargetDisk
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += (@"om.target_Disk");
                else
                    m_queryBuilder.m_sqlString += (@"om.target_Disk");
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator OMM_TargetName
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += (@"om.target_Name");
                else
                    m_queryBuilder.m_sqlString += (@"om.target_Name");
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator OMM_TimeStamp
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += (@"om.time_Stamp");
                else
                    m_queryBuilder.m_sqlString += (@"om.time_Stamp");
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// The last mapping appends om.type. As in every getter in both classes, the m_queryType
        /// branch has no effect on the text.
        /// </summary>
        public ComparisonOperator OMM_Type
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += (@"om.type");
                else
                    m_queryBuilder.m_sqlString += (@"om.type");
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        #endregion
    }
}

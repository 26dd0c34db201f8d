/*
 * Appends equality fragments for HDIR columns to a shared SQL string held by a QueryBuilder. Each
 * property getter writes one column name and an equals sign into the builder's m_sqlString. It
 * picks a form ending in a ? placeholder when m_queryType is 2 and a form without one otherwise,
 * then returns a new ComparisonOperator on the same builder. Because text is added on read, the
 * order in which callers read the properties is the order of the columns in the string, and every
 * extra read adds another fragment. The setters take a value and discard it, so only reading has
 * an effect.
 */
namespace TORLATIX.ValvaRia.Business
{
    /// <summary>
    /// QHOSTDIR holds no SQL of its own. All output goes into the builder passed to the
    /// constructor, so several QHOSTDIR or ComparisonOperator objects made on one QueryBuilder
    /// write into the same string.
    /// </summary>
    public class QHOSTDIR
    {
        /// <summary>
        /// Every getter reads m_queryType from this builder and changes its m_sqlString. It is null
        /// until the constructor runs, and nothing in this class assigns it afterwards.
        /// </summary>
        private QueryBuilder m_queryBuilder = null;

        /// <summary>
        /// The builder is stored without a check. Passing null succeeds here, and the failure shows
        /// up only as a NullReferenceException on the first property read, when m_queryType is
        /// accessed.
        /// </summary>
        public QHOSTDIR(QueryBuilder qb)
        {
            m_queryBuilder = qb;
        }

        /// <summary>
        /// Starting from an empty m_sqlString, reading this with m_queryType 2 leaves
        /// "HDIR_Authentication = ? ". With any other value it leaves "HDIR_Authentication = ".
        /// Both forms end in a space, so the next appended text starts as a separate token.
        /// </summary>
        public ComparisonOperator HDIR_Authentication 
        { 
            get 
            {
                // Only the exact value 2 selects the placeholder form; 0, 1, 3 or any other value
                // falls to the else branch.
                if (m_queryBuilder.m_queryType == 2) 
                    m_queryBuilder.m_sqlString += "HDIR_Authentication = ? ";
                else
                    m_queryBuilder.m_sqlString += "HDIR_Authentication = ";
           
                // A new ComparisonOperator is made on every read. It is handed the same builder
                // reference, so whatever it appends follows this fragment in the one shared
                // string.
                return new ComparisonOperator(m_queryBuilder);
            }
            // The setter body is empty, so an assignment such as q.HDIR_Authentication = x
            // compiles and evaluates x, yet changes neither the builder nor this object.
            set 
            {
            }
        }
        
        /// <summary>
        /// The column name is written out twice, once per branch, so renaming the column means
        /// editing both literals. The property name itself never reaches the SQL.
        /// </summary>
        public ComparisonOperator HDIR_CreationDate 
        { 
            get 
            {
                if (m_queryBuilder.m_queryType == 2) 
                    m_queryBuilder.m_sqlString += "HDIR_CreationDate = ? ";
                else
                    m_queryBuilder.m_sqlString += "HDIR_CreationDate = ";
           
                return new ComparisonOperator(m_queryBuilder);
            }
            set 
            {
            }
        }
        
        /// <summary>
        /// Two reads in a row append two fragments, e.g. "HDIR_Deleted = ? HDIR_Deleted = ? " in
        /// mode 2. Nothing in this class adds AND, OR or a comma between fragments.
        /// </summary>
        public ComparisonOperator HDIR_Deleted 
        { 
            get 
            {
                // The test is made on every read rather than once at construction, so a change to
                // m_queryType between reads switches the form of the following fragments.
                if (m_queryBuilder.m_queryType == 2) 
                    m_queryBuilder.m_sqlString += "HDIR_Deleted = ? ";
                else
                    m_queryBuilder.m_sqlString += "HDIR_Deleted = ";
           
                return new ComparisonOperator(m_queryBuilder);
            }
            set 
            {
            }
        }
        
        public ComparisonOperator HDIR_Description 
        { 
            get 
            {
                if (m_queryBuilder.m_queryType == 2) 
                    m_queryBuilder.m_sqlString += "HDIR_Description = ? ";
                else
                    m_queryBuilder.m_sqlString += "HDIR_Description = ";
           
                return new ComparisonOperator(m_queryBuilder);
            }
            set 
            {
            }
        }
        
        public ComparisonOperator HDIR_Encrypted 
        { 
            get 
            {
                if (m_queryBuilder.m_queryType == 2) 
                    m_queryBuilder.m_sqlString += "HDIR_Encrypted = ? ";
                else
                    m_queryBuilder.m_sqlString += "HDIR_Encrypted = ";
           
                return new ComparisonOperator(m_queryBuilder);
            }
            set 
            {
            }
        }
        
        public ComparisonOperator HDIR_GlobalVisible 
        { 
            get 
            {
                if (m_queryBuilder.m_queryType == 2) 
                    m_queryBuilder.m_sqlString += "HDIR_GlobalVisible = ? ";
                else
                    m_queryBuilder.m_sqlString += "HDIR_GlobalVisible = ";
           
                return new ComparisonOperator(m_queryBuilder);
            }
            set 
            {
            }
        }
        
        /// <summary>
        /// Every column here, including this reference column, is compared only with "="; this
        /// class offers no other operator.
        /// </summary>
        public ComparisonOperator HDIR_GUID_REF 
        { 
            get 
            {
                if (m_queryBuilder.m_queryType == 2) 
                    m_queryBuilder.m_sqlString += "HDIR_GUID_REF = ? ";
                else
                    m_queryBuilder.m_sqlString += "HDIR_GUID_REF = ";
           
                return new ComparisonOperator(m_queryBuilder);
            }
            set 
            {
            }
        }
        
        public ComparisonOperator HDIR_IsDefault 
        { 
            get 
            {
                if (m_queryBuilder.m_queryType == 2) 
                    m_queryBuilder.m_sqlString += "HDIR_IsDefault = ? ";
                else
                    m_queryBuilder.m_sqlString += "HDIR_IsDefault = ";
           
                return new ComparisonOperator(m_queryBuilder);
            }
            set 
            {
            }
        }
        
        /// <summary>
        /// Reading this key column twice in one query produces two equality fragments, the same as
        /// any other column.
        /// </summary>
        public ComparisonOperator HDIR_Key 
        { 
            get 
            {
                if (m_queryBuilder.m_queryType == 2) 
                    m_queryBuilder.m_sqlString += "HDIR_Key = ? ";
                else
                    m_queryBuilder.m_sqlString += "HDIR_Key = ";
           
                return new ComparisonOperator(m_queryBuilder);
            }
            set 
            {
            }
        }
        
        public ComparisonOperator HDIR_LastDate 
        { 
            get 
            {
                if (m_queryBuilder.m_queryType == 2) 
                    m_queryBuilder.m_sqlString += "HDIR_LastDate = ? ";
                else
                    m_queryBuilder.m_sqlString += "HDIR_LastDate = ";
           
                return new ComparisonOperator(m_queryBuilder);
            }
            set 
            {
            }
        }
        
        public ComparisonOperator HDIR_LastProcess 
        { 
            get 
            {
                if (m_queryBuilder.m_queryType == 2) 
                    m_queryBuilder.m_sqlString += "HDIR_LastProcess = ? ";
                else
                    m_queryBuilder.m_sqlString += "HDIR_LastProcess = ";
           
                return new ComparisonOperator(m_queryBuilder);
            }
            set 
            {
            }
        }
        
        public ComparisonOperator HDIR_LastUsed 
        { 
            get 
            {
                if (m_queryBuilder.m_queryType == 2) 
                    m_queryBuilder.m_sqlString += "HDIR_LastUsed = ? ";
                else
                    m_queryBuilder.m_sqlString += "HDIR_LastUsed = ";
           
                return new ComparisonOperator(m_queryBuilder);
            }
            set 
            {
            }
        }
        
        public ComparisonOperator HDIR_LastUsedBy 
        { 
            get 
            {
                if (m_queryBuilder.m_queryType == 2) 
                    m_queryBuilder.m_sqlString += "HDIR_LastUsedBy = ? ";
                else
                    m_queryBuilder.m_sqlString += "HDIR_LastUsedBy = ";
           
                return new ComparisonOperator(m_queryBuilder);
            }
            set 
            {
            }
        }
        
        /// <summary>
        /// The _FK suffix is part of the literal and is emitted unchanged; no table prefix or alias
        /// is added in front of it.
        /// </summary>
        public ComparisonOperator HDIR_Mandator_FK 
        { 
            get 
            {
                if (m_queryBuilder.m_queryType == 2) 
                    m_queryBuilder.m_sqlString += "HDIR_Mandator_FK = ? ";
                else
                    m_queryBuilder.m_sqlString += "HDIR_Mandator_FK = ";
           
                return new ComparisonOperator(m_queryBuilder);
            }
            set 
            {
            }
        }
        
        /// <summary>
        /// As with every getter, the return value carries no column information; the column exists
        /// only as text already appended to m_sqlString.
        /// </summary>
        public ComparisonOperator HDIR_Ordinal_ID 
        { 
            get 
            {
                if (m_queryBuilder.m_queryType == 2) 
                    m_queryBuilder.m_sqlString += "HDIR_Ordinal_ID = ? ";
                else
                    m_queryBuilder.m_sqlString += "HDIR_Ordinal_ID = ";
           
                return new ComparisonOperator(m_queryBuilder);
            }
            set 
            {
            }
        }
        
        public ComparisonOperator HDIR_Owner 
        { 
            get 
            {
                if (m_queryBuilder.m_queryType == 2) 
                    m_queryBuilder.m_sqlString += "HDIR_Owner = ? ";
                else
                    m_queryBuilder.m_sqlString += "HDIR_Owner = ";
           
                return new ComparisonOperator(m_queryBuilder);
            }
            set 
            {
            }
        }
        
        /// <summary>
        /// The fragment holds only the column name and the equals sign. In mode 2 the compared
        /// value is not in the string but sits behind the ?. In other modes the string stops after
        /// "= ", and the value must come from later appends.
        /// </summary>
        public ComparisonOperator HDIR_Password 
        { 
            get 
            {
                if (m_queryBuilder.m_queryType == 2) 
                    m_queryBuilder.m_sqlString += "HDIR_Password = ? ";
                else
                    m_queryBuilder.m_sqlString += "HDIR_Password = ";
           
                return new ComparisonOperator(m_queryBuilder);
            }
            set 
            {
            }
        }
        
        /// <summary>
        /// Reading is the only way to emit a column, so a getter evaluated just for inspection,
        /// e.g. in a debugger watch, also appends this fragment.
        /// </summary>
        public ComparisonOperator HDIR_PK 
        { 
            get 
            {
                if (m_queryBuilder.m_queryType == 2) 
                    m_queryBuilder.m_sqlString += "HDIR_PK = ? ";
                else
                    m_queryBuilder.m_sqlString += "HDIR_PK = ";
           
                return new ComparisonOperator(m_queryBuilder);
            }
            set 
            {
            }
        }
        
        /// <summary>
        /// Both literals carry the same column text and differ only in the "? " tail, so mode 2
        /// output is always two characters longer than the other form: "HDIR_Port = ? " versus
        /// "HDIR_Port = ".
        /// </summary>
        public ComparisonOperator HDIR_Port 
        { 
            get 
            {
                if (m_queryBuilder.m_queryType == 2) 
                    m_queryBuilder.m_sqlString += "HDIR_Port = ? ";
                else
                    m_queryBuilder.m_sqlString += "HDIR_Port = ";
           
                return new ComparisonOperator(m_queryBuilder);
            }
            set 
            {
            }
        }
        
        public ComparisonOperator HDIR_Process 
        { 
            get 
            {
                if (m_queryBuilder.m_queryType == 2) 
                    m_queryBuilder.m_sqlString += "HDIR_Process = ? ";
                else
                    m_queryBuilder.m_sqlString += "HDIR_Process = ";
           
                return new ComparisonOperator(m_queryBuilder);
            }
            set 
            {
            }
        }
        
        public ComparisonOperator HDIR_Proxy 
        { 
            get 
            {
                if (m_queryBuilder.m_queryType == 2) 
                    m_queryBuilder.m_sqlString += "HDIR_Proxy = ? ";
                else
                    m_queryBuilder.m_sqlString += "HDIR_Proxy = ";
           
                return new ComparisonOperator(m_queryBuilder);
            }
            set 
            {
            }
        }
        
        public ComparisonOperator HDIR_RootDirectory 
        { 
            get 
            {
                if (m_queryBuilder.m_queryType == 2) 
                    m_queryBuilder.m_sqlString += "HDIR_RootDirectory = ? ";
                else
                    m_queryBuilder.m_sqlString += "HDIR_RootDirectory = ";
           
                return new ComparisonOperator(m_queryBuilder);
            }
            set 
            {
            }
        }
        
        /// <summary>
        /// The getters are independent of one another, so reading this after HDIR_RootDirectory
        /// gives "HDIR_RootDirectory = ? HDIR_ServerOrPath = ? " in mode 2, in exactly that order.
        /// </summary>
        public ComparisonOperator HDIR_ServerOrPath 
        { 
            get 
            {
                if (m_queryBuilder.m_queryType == 2) 
                    m_queryBuilder.m_sqlString += "HDIR_ServerOrPath = ? ";
                else
                    m_queryBuilder.m_sqlString += "HDIR_ServerOrPath = ";
           
                return new ComparisonOperator(m_queryBuilder);
            }
            set 
            {
            }
        }
        
        public ComparisonOperator HDIR_Service 
        { 
            get 
            {
                if (m_queryBuilder.m_queryType == 2) 
                    m_queryBuilder.m_sqlString += "HDIR_Service = ? ";
                else
                    m_queryBuilder.m_sqlString += "HDIR_Service = ";
           
                return new ComparisonOperator(m_queryBuilder);
            }
            set 
            {
            }
        }
        
        public ComparisonOperator HDIR_ServiceOption 
        { 
            get 
            {
                if (m_queryBuilder.m_queryType == 2) 
                    m_queryBuilder.m_sqlString += "HDIR_ServiceOption = ? ";
                else
                    m_queryBuilder.m_sqlString += "HDIR_ServiceOption = ";
           
                return new ComparisonOperator(m_queryBuilder);
            }
            set 
            {
            }
        }
        
        public ComparisonOperator HDIR_ServiceType 
        { 
            get 
            {
                if (m_queryBuilder.m_queryType == 2) 
                    m_queryBuilder.m_sqlString += "HDIR_ServiceType = ? ";
                else
                    m_queryBuilder.m_sqlString += "HDIR_ServiceType = ";
           
                return new ComparisonOperator(m_queryBuilder);
            }
            set 
            {
            }
        }
        
        /// <summary>
        /// The += builds a new string each time and stores it back in the builder. Any reference to
        /// m_sqlString taken before this read still sees the old text.
        /// </summary>
        public ComparisonOperator HDIR_SortOrder 
        { 
            get 
            {
                if (m_queryBuilder.m_queryType == 2) 
                    m_queryBuilder.m_sqlString += "HDIR_SortOrder = ? ";
                else
                    m_queryBuilder.m_sqlString += "HDIR_SortOrder = ";
           
                return new ComparisonOperator(m_queryBuilder);
            }
            set 
            {
            }
        }
        
        public ComparisonOperator HDIR_Status 
        { 
            get 
            {
                if (m_queryBuilder.m_queryType == 2) 
                    m_queryBuilder.m_sqlString += "HDIR_Status = ? ";
                else
                    m_queryBuilder.m_sqlString += "HDIR_Status = ";
           
                return new ComparisonOperator(m_queryBuilder);
            }
            set 
            {
            }
        }
        
        public ComparisonOperator HDIR_SysData 
        { 
            get 
            {
                if (m_queryBuilder.m_queryType == 2) 
                    m_queryBuilder.m_sqlString += "HDIR_SysData = ? ";
                else
                    m_queryBuilder.m_sqlString += "HDIR_SysData = ";
           
                return new ComparisonOperator(m_queryBuilder);
            }
            set 
            {
            }
        }
        
        /// <summary>
        /// Each getter repeats the same branch and return, so a change to the fragment format has
        /// to be made in every property, including the bracketed one at the end.
        /// </summary>
        public ComparisonOperator HDIR_TimeStamp 
        { 
            get 
            {
                if (m_queryBuilder.m_queryType == 2) 
                    m_queryBuilder.m_sqlString += "HDIR_TimeStamp = ? ";
                else
                    m_queryBuilder.m_sqlString += "HDIR_TimeStamp = ";
           
                return new ComparisonOperator(m_queryBuilder);
            }
            set 
            {
            }
        }
        
        public ComparisonOperator HDIR_Type 
        { 
            get 
            {
                if (m_queryBuilder.m_queryType == 2) 
                    m_queryBuilder.m_sqlString += "HDIR_Type = ? ";
                else
                    m_queryBuilder.m_sqlString += "HDIR_Type = ";
           
                return new ComparisonOperator(m_queryBuilder);
            }
            set 
            {
            }
        }
        
        public ComparisonOperator HDIR_Usage 
        { 
            get 
            {
                if (m_queryBuilder.m_queryType == 2) 
                    m_queryBuilder.m_sqlString += "HDIR_Usage = ? ";
                else
                    m_queryBuilder.m_sqlString += "HDIR_Usage = ";
           
                return new ComparisonOperator(m_queryBuilder);
            }
            set 
            {
            }
        }
        
        public ComparisonOperator HDIR_User 
        { 
            get 
            {
                if (m_queryBuilder.m_queryType == 2) 
                    m_queryBuilder.m_sqlString += "HDIR_User = ? ";
                else
                    m_queryBuilder.m_sqlString += "HDIR_User = ";
           
                return new ComparisonOperator(m_queryBuilder);
            }
            set 
            {
            }
        }
        
        /// <summary>
        /// Assigning to this property, like every other one here, leaves m_sqlString as it was, so
        /// only the getter contributes text.
        /// </summary>
        public ComparisonOperator HDIR_WebVisible 
        { 
            get 
            {
                if (m_queryBuilder.m_queryType == 2) 
                    m_queryBuilder.m_sqlString += "HDIR_WebVisible = ? ";
                else
                    m_queryBuilder.m_sqlString += "HDIR_WebVisible = ";
           
                return new ComparisonOperator(m_queryBuilder);
            }
            set 
            {
            }
        }
        
        /// <summary>
        /// This is the last of the plain HDIR_ columns. Each of them writes its name without
        /// brackets, matching the property name character for character.
        /// </summary>
        public ComparisonOperator HDIR_Workstation_ID 
        { 
            get 
            {
                if (m_queryBuilder.m_queryType == 2) 
                    m_queryBuilder.m_sqlString += "HDIR_Workstation_ID = ? ";
                else
                    m_queryBuilder.m_sqlString += "HDIR_Workstation_ID = ";
           
                return new ComparisonOperator(m_queryBuilder);
            }
            set 
            {
            }
        }

        /// <summary>
        /// Unlike the others, this property wraps its name in square brackets, giving
        /// "[V_HDIR_DataSource] = ? " in mode 2 and "[V_HDIR_DataSource] = " otherwise. Its name
        /// also starts with V_ rather than HDIR_.
        /// </summary>
        public ComparisonOperator V_HDIR_DataSource 
        { 
            get 
            {
                // The brackets are part of both literals, so they appear whatever the value of
                // m_queryType is.
                if (m_queryBuilder.m_queryType == 2) 
                    m_queryBuilder.m_sqlString += "[V_HDIR_DataSource] = ? ";
                else
                    m_queryBuilder.m_sqlString += "[V_HDIR_DataSource] = ";
           
                // As in the other getters, the returned operator shares the builder, so its output
                // lands directly after the bracketed fragment.
                return new ComparisonOperator(m_queryBuilder);
            }
            // This setter is empty as well, so assigning V_HDIR_DataSource has no effect.
            set 
            {
            }
        }
    }
}

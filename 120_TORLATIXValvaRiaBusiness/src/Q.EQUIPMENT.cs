namespace TORLATIX.ValvaRia.Business
{
    /// <summary>
    /// Typed query columns of the equipment table; each property appends its column to the query string
    /// of the query builder.
    /// </summary>
    public class QEQUIPMENT
    {   
        /// <summary>
        /// Set once in the constructor and never replaced. If it is null, the first property read
        /// throws a NullReferenceException, not the constructor.
        /// </summary>
        private QueryBuilder m_queryBuilder;
        /// <summary>
        /// The builder is shared, not copied. Every property read adds text to the query that this
        /// builder holds, so one QEQUIPMENT must be used only with the query it was made for.
        /// </summary>
        public QEQUIPMENT(QueryBuilder qb)
        {
            this.m_queryBuilder = null; this.m_queryBuilder = qb; 
        }
        

        /// <summary>
        ///     This property appends a reference to modelcolumn "EQ_Brand" withe the alias "EQ_Brand"
        /// To this class. 
        /// </summary>
        public ComparisonOperator EQ_Brand
        {
          // Reading this property changes state: every read appends to m_sqlString. Reading it
          // twice, or letting a debugger watch window evaluate it, puts the column name into the
          // query twice.
          get
          {
            // This function appends the database column name to the query string.
            if (m_queryBuilder.m_queryType == QueryType.SQL_UPDATE)
              m_queryBuilder.m_sqlString += "EQ_Brand";
            else
              m_queryBuilder.m_sqlString += "P1.EQ_Brand";
            // A new operator is made on each read, but all of them point at the same builder.
            // Comparisons chained from it write into the same query string this property just
            // added to.
            return new ComparisonOperator(m_queryBuilder);
          }
          // The setter is empty, so assigning to the property changes nothing and adds nothing to
          // the query. Only reading it appends.
          set{
           }       
        }
        

        /// <summary>
        ///     This property appends a reference to modelcolumn "EQ_ChassisNumber" withe the alias "EQ_ChassisNumber"
        /// To this class. 
        /// </summary>
        public ComparisonOperator EQ_ChassisNumber
        {
          // Same rule as EQ_Brand: SQL_UPDATE gives "EQ_ChassisNumber", and every other query type
          // gives "P1.EQ_ChassisNumber".
          get
          {
            // This function appends the database column name to the query string.
            if (m_queryBuilder.m_queryType == QueryType.SQL_UPDATE)
              m_queryBuilder.m_sqlString += "EQ_ChassisNumber";
            else
              m_queryBuilder.m_sqlString += "P1.EQ_ChassisNumber";
            // Columns appear in the SQL in the order their properties are read, so the calling
            // expression sets the clause order.
            return new ComparisonOperator(m_queryBuilder);
          }
          set{
           }       
        }
        

        /// <summary>
        ///     This property appends a reference to modelcolumn "EQ_Color" withe the alias "EQ_Color"
        /// To this class. 
        /// </summary>
        public ComparisonOperator EQ_Color
        {
          // Every query type other than SQL_UPDATE takes the qualified branch, including any type
          // added to QueryType later.
          get
          {
            // This function appends the database column name to the query string.
            if (m_queryBuilder.m_queryType == QueryType.SQL_UPDATE)
              m_queryBuilder.m_sqlString += "EQ_Color";
            else
              m_queryBuilder.m_sqlString += "P1.EQ_Color";
            return new ComparisonOperator(m_queryBuilder);
          }
          set{
           }       
        }
        

        /// <summary>
        ///     This property appends a reference to modelcolumn "EQ_ContactMail" withe the alias "EQ_ContactMail"
        /// To this class. 
        /// </summary>
        public ComparisonOperator EQ_ContactMail
        {
          // The column text is fixed in code. A renamed database column needs this literal changed
          // in both branches.
          get
          {
            // This function appends the database column name to the query string.
            if (m_queryBuilder.m_queryType == QueryType.SQL_UPDATE)
              m_queryBuilder.m_sqlString += "EQ_ContactMail";
            else
              m_queryBuilder.m_sqlString += "P1.EQ_ContactMail";
            // The returned operator carries no record of which column was added. Everything it
            // knows comes from the builder's string.
            return new ComparisonOperator(m_queryBuilder);
          }
          set{
           }       
        }
        

        /// <summary>
        ///     This property appends a reference to modelcolumn "EQ_ContactVia" withe the alias "EQ_ContactVia"
        /// To this class. 
        /// </summary>
        public ComparisonOperator EQ_ContactVia
        {
          // Two reads with no operator step between them run the names together, for example
          // "P1.EQ_ContactViaP1.EQ_CostUnit".
          get
          {
            // This function appends the database column name to the query string.
            if (m_queryBuilder.m_queryType == QueryType.SQL_UPDATE)
              m_queryBuilder.m_sqlString += "EQ_ContactVia";
            else
              m_queryBuilder.m_sqlString += "P1.EQ_ContactVia";
            return new ComparisonOperator(m_queryBuilder);
          }
          set{
           }       
        }
        

        /// <summary>
        ///     This property appends a reference to modelcolumn "EQ_CostUnit" withe the alias "EQ_CostUnit"
        /// To this class. 
        /// </summary>
        public ComparisonOperator EQ_CostUnit
        {
          get
          {
            // This function appends the database column name to the query string.
            if (m_queryBuilder.m_queryType == QueryType.SQL_UPDATE)
              m_queryBuilder.m_sqlString += "EQ_CostUnit";
            else
              m_queryBuilder.m_sqlString += "P1.EQ_CostUnit";
            return new ComparisonOperator(m_queryBuilder);
          }
          set{
           }       
        }
        

        /// <summary>
        ///     This property appends a reference to modelcolumn "EQ_DateOfPurchase" withe the alias "EQ_DateOfPurchase"
        /// To this class. 
        /// </summary>
        public ComparisonOperator EQ_DateOfPurchase
        {
          // Only the column name is added here. How a date value is written in the comparison is
          // left to the ComparisonOperator.
          get
          {
            // This function appends the database column name to the query string.
            if (m_queryBuilder.m_queryType == QueryType.SQL_UPDATE)
              m_queryBuilder.m_sqlString += "EQ_DateOfPurchase";
            else
              m_queryBuilder.m_sqlString += "P1.EQ_DateOfPurchase";
            return new ComparisonOperator(m_queryBuilder);
          }
          set{
           }       
        }
        

        /// <summary>
        ///     This property appends a reference to modelcolumn "EQ_Deleted" withe the alias "EQ_Deleted"
        /// To this class. 
        /// </summary>
        public ComparisonOperator EQ_Deleted
        {
          // Same two-branch rule: bare name for SQL_UPDATE, and "P1." in front of it for all other
          // query types.
          get
          {
            // This function appends the database column name to the query string.
            if (m_queryBuilder.m_queryType == QueryType.SQL_UPDATE)
              m_queryBuilder.m_sqlString += "EQ_Deleted";
            else
              m_queryBuilder.m_sqlString += "P1.EQ_Deleted";
            return new ComparisonOperator(m_queryBuilder);
          }
          set{
           }       
        }
        

        /// <summary>
        ///     This property appends a reference to modelcolumn "EQ_Description" withe the alias "EQ_Description"
        /// To this class. 
        /// </summary>
        public ComparisonOperator EQ_Description
        {
          get
          {
            // This function appends the database column name to the query string.
            if (m_queryBuilder.m_queryType == QueryType.SQL_UPDATE)
              m_queryBuilder.m_sqlString += "EQ_Description";
            else
              m_queryBuilder.m_sqlString += "P1.EQ_Description";
            return new ComparisonOperator(m_queryBuilder);
          }
          set{
           }       
        }
        

        /// <summary>
        ///     This property appends a reference to modelcolumn "EQ_Display" withe the alias "EQ_Display"
        /// To this class. 
        /// </summary>
        public ComparisonOperator EQ_Display
        {
          get
          {
            // This function appends the database column name to the query string.
            if (m_queryBuilder.m_queryType == QueryType.SQL_UPDATE)
              m_queryBuilder.m_sqlString += "EQ_Display";
            else
              m_queryBuilder.m_sqlString += "P1.EQ_Display";
            return new ComparisonOperator(m_queryBuilder);
          }
          set{
           }       
        }
        

        /// <summary>
        ///     This property appends a reference to modelcolumn "EQ_EnrollingNumber" withe the alias "EQ_EnrollingNumber"
        /// To this class. 
        /// </summary>
        public ComparisonOperator EQ_EnrollingNumber
        {
          get
          {
            // This function appends the database column name to the query string.
            if (m_queryBuilder.m_queryType == QueryType.SQL_UPDATE)
              m_queryBuilder.m_sqlString += "EQ_EnrollingNumber";
            else
              m_queryBuilder.m_sqlString += "P1.EQ_EnrollingNumber";
            return new ComparisonOperator(m_queryBuilder);
          }
          set{
           }       
        }
        

        /// <summary>
        ///     This property appends a reference to modelcolumn "EQ_Equipment_REF" withe the alias "EQ_Equipment_REF"
        /// To this class. 
        /// </summary>
        public ComparisonOperator EQ_Equipment_REF
        {
          // Both branches must name the same column. If they differ, update statements and other
          // statements would address different columns through one property.
          get
          {
            // This function appends the database column name to the query string.
            if (m_queryBuilder.m_queryType == QueryType.SQL_UPDATE)
              m_queryBuilder.m_sqlString += "EQ_Equipment_REF";
            else
              m_queryBuilder.m_sqlString += "P1.EQ_Equipment_REF";
            return new ComparisonOperator(m_queryBuilder);
          }
          set{
           }       
        }
        

        /// <summary>
        ///     This property appends a reference to modelcolumn "EQ_Foreign_REF" withe the alias "EQ_Foreign_REF"
        /// To this class. 
        /// </summary>
        public ComparisonOperator EQ_Foreign_REF
        {
          get
          {
            // This function appends the database column name to the query string.
            if (m_queryBuilder.m_queryType == QueryType.SQL_UPDATE)
              m_queryBuilder.m_sqlString += "EQ_Foreign_REF";
            else
              m_queryBuilder.m_sqlString += "P1.EQ_Foreign_REF";
            return new ComparisonOperator(m_queryBuilder);
          }
          set{
           }       
        }
        

        /// <summary>
        ///     This property appends a reference to modelcolumn "EQ_FunctionMask" withe the alias "EQ_FunctionMask"
        /// To this class. 
        /// </summary>
        public ComparisonOperator EQ_FunctionMask
        {
          get
          {
            // This function appends the database column name to the query string.
            if (m_queryBuilder.m_queryType == QueryType.SQL_UPDATE)
              m_queryBuilder.m_sqlString += "EQ_FunctionMask";
            else
              m_queryBuilder.m_sqlString += "P1.EQ_FunctionMask";
            return new ComparisonOperator(m_queryBuilder);
          }
          set{
           }       
        }
        

        /// <summary>
        ///     This property appends a reference to modelcolumn "EQ_HourlyRate1" withe the alias "EQ_HourlyRate1"
        /// To this class. 
        /// </summary>
        public ComparisonOperator EQ_HourlyRate1
        {
          get
          {
            // This function appends the database column name to the query string.
            if (m_queryBuilder.m_queryType == QueryType.SQL_UPDATE)
              m_queryBuilder.m_sqlString += "EQ_HourlyRate1";
            else
              m_queryBuilder.m_sqlString += "P1.EQ_HourlyRate1";
            return new ComparisonOperator(m_queryBuilder);
          }
          set{
           }       
        }
        

        /// <summary>
        ///     This property appends a reference to modelcolumn "EQ_HourlyRate2" withe the alias "EQ_HourlyRate2"
        /// To this class. 
        /// </summary>
        public ComparisonOperator EQ_HourlyRate2
        {
          get
          {
            // This function appends the database column name to the query string.
            if (m_queryBuilder.m_queryType == QueryType.SQL_UPDATE)
              m_queryBuilder.m_sqlString += "EQ_HourlyRate2";
            else
              m_queryBuilder.m_sqlString += "P1.EQ_HourlyRate2";
            return new ComparisonOperator(m_queryBuilder);
          }
          set{
           }       
        }
        

        /// <summary>
        ///     This property appends a reference to modelcolumn "EQ_IncomeAccount" withe the alias "EQ_IncomeAccount"
        /// To this class. 
        /// </summary>
        public ComparisonOperator EQ_IncomeAccount
        {
          get
          {
            // This function appends the database column name to the query string.
            if (m_queryBuilder.m_queryType == QueryType.SQL_UPDATE)
              m_queryBuilder.m_sqlString += "EQ_IncomeAccount";
            else
              m_queryBuilder.m_sqlString += "P1.EQ_IncomeAccount";
            return new ComparisonOperator(m_queryBuilder);
          }
          set{
           }       
        }
        

        /// <summary>
        ///     This property appends a reference to modelcolumn "EQ_Interface_REF" withe the alias "EQ_Interface_REF"
        /// To this class. 
        /// </summary>
        public ComparisonOperator EQ_Interface_REF
        {
          get
          {
            // This function appends the database column name to the query string.
            if (m_queryBuilder.m_queryType == QueryType.SQL_UPDATE)
              m_queryBuilder.m_sqlString += "EQ_Interface_REF";
            else
              m_queryBuilder.m_sqlString += "P1.EQ_Interface_REF";
            return new ComparisonOperator(m_queryBuilder);
          }
          set{
           }       
        }
        

        /// <summary>
        ///     This property appends a reference to modelcolumn "EQ_InterfaceType" withe the alias "EQ_InterfaceType"
        /// To this class. 
        /// </summary>
        public ComparisonOperator EQ_InterfaceType
        {
          get
          {
            // This function appends the database column name to the query string.
            if (m_queryBuilder.m_queryType == QueryType.SQL_UPDATE)
              m_queryBuilder.m_sqlString += "EQ_InterfaceType";
            else
              m_queryBuilder.m_sqlString += "P1.EQ_InterfaceType";
            return new ComparisonOperator(m_queryBuilder);
          }
          set{
           }       
        }
        

        /// <summary>
        ///     This property appends a reference to modelcolumn "EQ_Key" withe the alias "EQ_Key"
        /// To this class. 
        /// </summary>
        public ComparisonOperator EQ_Key
        {
          // Same two-branch rule, giving "EQ_Key" or "P1.EQ_Key".
          get
          {
            // This function appends the database column name to the query string.
            if (m_queryBuilder.m_queryType == QueryType.SQL_UPDATE)
              m_queryBuilder.m_sqlString += "EQ_Key";
            else
              m_queryBuilder.m_sqlString += "P1.EQ_Key";
            return new ComparisonOperator(m_queryBuilder);
          }
          set{
           }       
        }
        

        /// <summary>
        ///     This property appends a reference to modelcolumn "EQ_LicenseTag" withe the alias "EQ_LicenseTag"
        /// To this class. 
        /// </summary>
        public ComparisonOperator EQ_LicenseTag
        {
          get
          {
            // This function appends the database column name to the query string.
            if (m_queryBuilder.m_queryType == QueryType.SQL_UPDATE)
              m_queryBuilder.m_sqlString += "EQ_LicenseTag";
            else
              m_queryBuilder.m_sqlString += "P1.EQ_LicenseTag";
            return new ComparisonOperator(m_queryBuilder);
          }
          set{
           }       
        }
        

        /// <summary>
        ///     This property appends a reference to modelcolumn "EQ_MaintInterval" withe the alias "EQ_MaintInterval"
        /// To this class. 
        /// </summary>
        public ComparisonOperator EQ_MaintInterval
        {
          get
          {
            // This function appends the database column name to the query string.
            if (m_queryBuilder.m_queryType == QueryType.SQL_UPDATE)
              m_queryBuilder.m_sqlString += "EQ_MaintInterval";
            else
              m_queryBuilder.m_sqlString += "P1.EQ_MaintInterval";
            return new ComparisonOperator(m_queryBuilder);
          }
          set{
           }       
        }
        

        /// <summary>
        ///     This property appends a reference to modelcolumn "EQ_Model" withe the alias "EQ_Model"
        /// To this class. 
        /// </summary>
        public ComparisonOperator EQ_Model
        {
          get
          {
            // This function appends the database column name to the query string.
            if (m_queryBuilder.m_queryType == QueryType.SQL_UPDATE)
              m_queryBuilder.m_sqlString += "EQ_Model";
            else
              m_queryBuilder.m_sqlString += "P1.EQ_Model";
            return new ComparisonOperator(m_queryBuilder);
          }
          set{
           }       
        }
        

        /// <summary>
        ///     This property appends a reference to modelcolumn "EQ_NumberOfCrew" withe the alias "EQ_NumberOfCrew"
        /// To this class. 
        /// </summary>
        public ComparisonOperator EQ_NumberOfCrew
        {
          get
          {
            // This function appends the database column name to the query string.
            if (m_queryBuilder.m_queryType == QueryType.SQL_UPDATE)
              m_queryBuilder.m_sqlString += "EQ_NumberOfCrew";
            else
              m_queryBuilder.m_sqlString += "P1.EQ_NumberOfCrew";
            return new ComparisonOperator(m_queryBuilder);
          }
          set{
           }       
        }
        

        /// <summary>
        ///     This property appends a reference to modelcolumn "EQ_OperatingHours" withe the alias "EQ_OperatingHours"
        /// To this class. 
        /// </summary>
        public ComparisonOperator EQ_OperatingHours
        {
          get
          {
            // This function appends the database column name to the query string.
            if (m_queryBuilder.m_queryType == QueryType.SQL_UPDATE)
              m_queryBuilder.m_sqlString += "EQ_OperatingHours";
            else
              m_queryBuilder.m_sqlString += "P1.EQ_OperatingHours";
            return new ComparisonOperator(m_queryBuilder);
          }
          set{
           }       
        }
        

        /// <summary>
        ///     This property appends a reference to modelcolumn "EQ_OperatingState" withe the alias "EQ_OperatingState"
        /// To this class. 
        /// </summary>
        public ComparisonOperator EQ_OperatingState
        {
          get
          {
            // This function appends the database column name to the query string.
            if (m_queryBuilder.m_queryType == QueryType.SQL_UPDATE)
              m_queryBuilder.m_sqlString += "EQ_OperatingState";
            else
              m_queryBuilder.m_sqlString += "P1.EQ_OperatingState";
            return new ComparisonOperator(m_queryBuilder);
          }
          set{
           }       
        }
        

        /// <summary>
        ///     This property appends a reference to modelcolumn "EQ_Participant_REF" withe the alias "EQ_Participant_REF"
        /// To this class. 
        /// </summary>
        public ComparisonOperator EQ_Participant_REF
        {
          get
          {
            // This function appends the database column name to the query string.
            if (m_queryBuilder.m_queryType == QueryType.SQL_UPDATE)
              m_queryBuilder.m_sqlString += "EQ_Participant_REF";
            else
              m_queryBuilder.m_sqlString += "P1.EQ_Participant_REF";
            return new ComparisonOperator(m_queryBuilder);
          }
          set{
           }       
        }
        

        /// <summary>
        ///     This property appends a reference to modelcolumn "EQ_PictureFile" withe the alias "EQ_PictureFile"
        /// To this class. 
        /// </summary>
        public ComparisonOperator EQ_PictureFile
        {
          get
          {
            // This function appends the database column name to the query string.
            if (m_queryBuilder.m_queryType == QueryType.SQL_UPDATE)
              m_queryBuilder.m_sqlString += "EQ_PictureFile";
            else
              m_queryBuilder.m_sqlString += "P1.EQ_PictureFile";
            return new ComparisonOperator(m_queryBuilder);
          }
          set{
           }       
        }
        

        /// <summary>
        ///     This property appends a reference to modelcolumn "EQ_PictureImage" withe the alias "EQ_PictureImage"
        /// To this class. 
        /// </summary>
        public ComparisonOperator EQ_PictureImage
        {
          get
          {
            // This function appends the database column name to the query string.
            if (m_queryBuilder.m_queryType == QueryType.SQL_UPDATE)
              m_queryBuilder.m_sqlString += "EQ_PictureImage";
            else
              m_queryBuilder.m_sqlString += "P1.EQ_PictureImage";
            return new ComparisonOperator(m_queryBuilder);
          }
          set{
           }       
        }
        

        /// <summary>
        ///     This property appends a reference to modelcolumn "EQ_PK" withe the alias "EQ_PK"
        /// To this class. 
        /// </summary>
        public ComparisonOperator EQ_PK
        {
          // Same two-branch rule, giving "EQ_PK" or "P1.EQ_PK". Like every other property here, it
          // adds text on each read.
          get
          {
            // This function appends the database column name to the query string.
            if (m_queryBuilder.m_queryType == QueryType.SQL_UPDATE)
              m_queryBuilder.m_sqlString += "EQ_PK";
            else
              m_queryBuilder.m_sqlString += "P1.EQ_PK";
            return new ComparisonOperator(m_queryBuilder);
          }
          set{
           }       
        }
        

        /// <summary>
        ///     This property appends a reference to modelcolumn "EQ_PurchasePrice" withe the alias "EQ_PurchasePrice"
        /// To this class. 
        /// </summary>
        public ComparisonOperator EQ_PurchasePrice
        {
          get
          {
            // This function appends the database column name to the query string.
            if (m_queryBuilder.m_queryType == QueryType.SQL_UPDATE)
              m_queryBuilder.m_sqlString += "EQ_PurchasePrice";
            else
              m_queryBuilder.m_sqlString += "P1.EQ_PurchasePrice";
            return new ComparisonOperator(m_queryBuilder);
          }
          set{
           }       
        }
        

        /// <summary>
        ///     This property appends a reference to modelcolumn "EQ_Responsible_REF" withe the alias "EQ_Responsible_REF"
        /// To this class. 
        /// </summary>
        public ComparisonOperator EQ_Responsible_REF
        {
          get
          {
            // This function appends the database column name to the query string.
            if (m_queryBuilder.m_queryType == QueryType.SQL_UPDATE)
              m_queryBuilder.m_sqlString += "EQ_Responsible_REF";
            else
              m_queryBuilder.m_sqlString += "P1.EQ_Responsible_REF";
            return new ComparisonOperator(m_queryBuilder);
          }
          set{
           }       
        }
        

        /// <summary>
        ///     This property appends a reference to modelcolumn "EQ_SerialNumber" withe the alias "EQ_SerialNumber"
        /// To this class. 
        /// </summary>
        public ComparisonOperator EQ_SerialNumber
        {
          get
          {
            // This function appends the database column name to the query string.
            if (m_queryBuilder.m_queryType == QueryType.SQL_UPDATE)
              m_queryBuilder.m_sqlString += "EQ_SerialNumber";
            else
              m_queryBuilder.m_sqlString += "P1.EQ_SerialNumber";
            return new ComparisonOperator(m_queryBuilder);
          }
          set{
           }       
        }
        

        /// <summary>
        ///     This property appends a reference to modelcolumn "EQ_ServiceTime" withe the alias "EQ_ServiceTime"
        /// To this class. 
        /// </summary>
        public ComparisonOperator EQ_ServiceTime
        {
          get
          {
            // This function appends the database column name to the query string.
            if (m_queryBuilder.m_queryType == QueryType.SQL_UPDATE)
              m_queryBuilder.m_sqlString += "EQ_ServiceTime";
            else
              m_queryBuilder.m_sqlString += "P1.EQ_ServiceTime";
            return new ComparisonOperator(m_queryBuilder);
          }
          set{
           }       
        }
        

        /// <summary>
        ///     This property appends a reference to modelcolumn "EQ_SortOrder" withe the alias "EQ_SortOrder"
        /// To this class. 
        /// </summary>
        public ComparisonOperator EQ_SortOrder
        {
          get
          {
            // This function appends the database column name to the query string.
            if (m_queryBuilder.m_queryType == QueryType.SQL_UPDATE)
              m_queryBuilder.m_sqlString += "EQ_SortOrder";
            else
              m_queryBuilder.m_sqlString += "P1.EQ_SortOrder";
            return new ComparisonOperator(m_queryBuilder);
          }
          set{
           }       
        }
        

        /// <summary>
        ///     This property appends a reference to modelcolumn "EQ_SysData" withe the alias "EQ_SysData"
        /// To this class. 
        /// </summary>
        public ComparisonOperator EQ_SysData
        {
          get
          {
            // This function appends the database column name to the query string.
            if (m_queryBuilder.m_queryType == QueryType.SQL_UPDATE)
              m_queryBuilder.m_sqlString += "EQ_SysData";
            else
              m_queryBuilder.m_sqlString += "P1.EQ_SysData";
            return new ComparisonOperator(m_queryBuilder);
          }
          set{
           }       
        }
        

        /// <summary>
        ///     This property appends a reference to modelcolumn "EQ_TimeStamp" withe the alias "EQ_TimeStamp"
        /// To this class. 
        /// </summary>
        public ComparisonOperator EQ_TimeStamp
        {
          // Same two-branch rule, giving "EQ_TimeStamp" or "P1.EQ_TimeStamp".
          get
          {
            // This function appends the database column name to the query string.
            if (m_queryBuilder.m_queryType == QueryType.SQL_UPDATE)
              m_queryBuilder.m_sqlString += "EQ_TimeStamp";
            else
              m_queryBuilder.m_sqlString += "P1.EQ_TimeStamp";
            return new ComparisonOperator(m_queryBuilder);
          }
          set{
           }       
        }
        

        /// <summary>
        ///     This property appends a reference to modelcolumn "EQ_Tracking_ID" withe the alias "EQ_Tracking_ID"
        /// To this class. 
        /// </summary>
        public ComparisonOperator EQ_Tracking_ID
        {
          get
          {
            // This function appends the database column name to the query string.
            if (m_queryBuilder.m_queryType == QueryType.SQL_UPDATE)
              m_queryBuilder.m_sqlString += "EQ_Tracking_ID";
            else
              m_queryBuilder.m_sqlString += "P1.EQ_Tracking_ID";
            return new ComparisonOperator(m_queryBuilder);
          }
          set{
           }       
        }
        

        /// <summary>
        ///     This property appends a reference to modelcolumn "EQ_Type" withe the alias "EQ_Type"
        /// To this class. 
        /// </summary>
        public ComparisonOperator EQ_Type
        {
          get
          {
            // This function appends the database column name to the query string.
            if (m_queryBuilder.m_queryType == QueryType.SQL_UPDATE)
              m_queryBuilder.m_sqlString += "EQ_Type";
            else
              m_queryBuilder.m_sqlString += "P1.EQ_Type";
            return new ComparisonOperator(m_queryBuilder);
          }
          set{
           }       
        }
        

        /// <summary>
        ///     This property appends a reference to modelcolumn "EQ_Weight" withe the alias "EQ_Weight"
        /// To this class. 
        /// </summary>
        public ComparisonOperator EQ_Weight
        {
          // The last table column. The two properties after it follow a different naming rule.
          get
          {
            // This function appends the database column name to the query string.
            if (m_queryBuilder.m_queryType == QueryType.SQL_UPDATE)
              m_queryBuilder.m_sqlString += "EQ_Weight";
            else
              m_queryBuilder.m_sqlString += "P1.EQ_Weight";
            return new ComparisonOperator(m_queryBuilder);
          }
          set{
           }       
        }

        /// <summary>
        ///     This property appends a reference "as-type" with the alias "V_EQ_AsType"
        /// To this class. 
        /// </summary>
        public ComparisonOperator V_EQ_AsType
        {
          // Unlike the EQ_ columns, this property appends "AsType" with no "P1." prefix whatever
          // the query type. The name must therefore be one the query can resolve without the table
          // alias.
          get
          {
            // Both branches append the same text, so the result does not depend on m_queryType
            // here.
            if (m_queryBuilder.m_queryType == QueryType.SQL_UPDATE)
              m_queryBuilder.m_sqlString += "AsType";
            else
              m_queryBuilder.m_sqlString += "AsType";
            // As with the table columns, the returned operator continues writing right after
            // "AsType" with no separator added.
            return new ComparisonOperator(m_queryBuilder);
          }
          // Assigning this property has no effect.
          set{}
        }
        

        /// <summary>
        ///     This property appends a reference "control" with the alias "V_EQ_Control"
        /// To this class. 
        /// </summary>
        public ComparisonOperator V_EQ_Control
        {
          // Appends "Control" with no table alias in every query type. Like the others, each read
          // appends again.
          get
          {
            // Both branches append the same text, so the query type does not change what is
            // written.
            if (m_queryBuilder.m_queryType == QueryType.SQL_UPDATE)
              m_queryBuilder.m_sqlString += "Control";
            else
              m_queryBuilder.m_sqlString += "Control";
            // Chained comparisons go straight after "Control" in the shared query string.
            return new ComparisonOperator(m_queryBuilder);
          }
          // Assigning this property has no effect. Only reading it appends.
          set{}
        }
    }
}

using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Linq;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database.Filter;
using TORLATIX.ValvaRia.Standards;
using Infragistics.Shared;

namespace TORLATIX.App.ValvaRia.VX.Models
{
    /// <summary>
    /// This is a container used to pass filter information between classses
    /// </summary>
    public class VxFilterModel
    {
        /// <summary>
        /// Both collections start empty so callers can add to them without null checks.
        /// </summary>
        public VxFilterModel()
        {
            FilterColumns = new List<SearchColumn>();
            // A BindingList is used so the filter grid is notified when rows are added or removed.
            FilterItems = new BindingList<VxFilterGridItem>();
        }

        /// <summary>
        /// This contains a list of available columns for filtering
        /// </summary>
        public List<SearchColumn> FilterColumns { get; set; }
        /// <summary>
        /// This is the backend model of the filter grid binding list
        /// </summary>
        public BindingList<VxFilterGridItem> FilterItems { get; set; }
    }
   
    /// <summary>
    /// This is a filter grid row item
    /// </summary>
    public class VxFilterGridItem
    {
        /// <summary>
        /// The Column name + description text that is bound to the filter cell in the filter grid.
        /// This is bound to the drop down list from which the user can select a column to filter
        /// </summary>
        public string FilterField { get; set; }
        /// <summary>
        /// The selected compare operator, this relates to the <see cref="FilterValue"/> and <see cref="FilterField"/>
        /// </summary>
        public string CompareOperator { get; set; }
        /// <summary>
        /// Gets or sets the filter value.
        /// </summary>
        /// <value>The filter value.</value>
        public string FilterValue { get; set; }
        /// <summary>
        /// This is the column information for the selected <see cref="FilterField"/>
        /// </summary>
        public SearchColumn SearchFieldColumn { get; set; }
    }
    
    /// <summary>
    /// This class is used  during SQL generation of a single query, that is to say 
    /// information about a column and table that is used in a specific portion, i.e: the WHERE clause
    /// </summary>
    public class VxFilterCondition
    {
        /// <summary>
        /// This is used to abort the query directly,
        /// Its mostly used when the user searches for a specific string that can not be found in INT or DEC columns 
        /// </summary>
        public bool ReturnNoResults { get; set; }
        /// <summary>
        /// The Column name of the table data
        /// </summary>
        public string Column { get; set; }
        /// <summary>
        /// The main table name
        /// </summary>
        public string TableName { get; set; }        
        /// <summary>
        /// This is the name of a referenced column in a Lookup Table(Ref Table), this is a core column (2_2_1 or 2_2_7)
        /// It is used to get the description column from the ref table in a join
        /// </summary>
        public string RefColumnToTable { get; set; }        
        /// <summary>
        /// This is the name of a referenced column in a Lookup Table(Ref Table), this is a TDB column (2_3)
        /// It is used to  get the name column from the ref table in a join
        /// </summary>
        public string RefColumnDatabase { get; set; }
        /// <summary>
        /// The Operator of the filter , i.e =, =*, *=  etc.
        /// </summary>
        public string Operator { get; set; }
        /// <summary>
        /// The Logic Operator For EF,   AND, OR etc.
        /// </summary>
        public string LogicOperator { get; set; }
        /// <summary>
        /// The Logic Operator For Linq, &amp;&amp;, || etc.
        /// </summary>
        public string LogicOperatorLinq { get; set; }
        /// <summary>
        /// This is the actual filter value
        /// </summary>
        public string Value { get; set; }
        /// <summary>
        /// This is the second column name when using the REL_Relations 
        /// </summary>
        public string Column2 { get; set; }
        /// <summary>
        /// This is an alias for the second table, this is used when the sorts joins itself
        /// </summary>
        public string Table2Name { get; set; }
        /// <summary>
        /// A IENumerable, used when the Users searches for more than one specific record with the "etc" operator.
        /// </summary>
        public List<string> ValueIn { get; set; }
        /// <summary>
        /// The Column data type, is used to cast data
        /// </summary>
        public string  ColumnType { get; set; }
        /// <summary>
        /// This is the Primary Key name form the users selected table, the column is used to decide if we need
        /// to use or not the Reference table when rehab is called (i.e Party_FK)
        /// </summary>
        public string PrimaryKeyColumn { get; set; }
    }

    /// <summary>
    /// This is the sorting information for one sort
    /// </summary>
    public class VxFilterSorting
    {
        /// <summary>
        /// The Column name of the table data
        /// </summary>
        public string Column { get; set; }
        /// <summary>
        /// The table name where the column resides
        /// </summary>
        public string TableName { get; set; }
        /// <summary>
        /// This column name is used to sort on column from other tables
        /// </summary>
        public string RefColumn { get; set; }        
        /// <summary>
        /// This is the table name where the reference column points to
        /// </summary>
        public string RefTableName { get; set; }        
        /// <summary>
        /// This is the Primary Key name form the users selected table, the column is used to decide if we need
        /// to use or not the Reference table when rehab is called (i.e Party_FK)
        /// </summary>
        public string PrimaryKeyColumn { get; set; }
        /// <summary>
        /// The sort direction i.e DESC OR ASC
        /// </summary>
        public string OrderType { get; set; }
    }
    /// <summary>
    /// This is a container object that holds a list of conditions that forms one logical part
    /// in the filter
    /// </summary>
    public class VxFilterQueryData
    {
        /// <summary>
        /// The individual filter conditions
        /// </summary>
        public List<VxFilterCondition> Conditions { get; set; }
        /// <summary>
        /// The relations of joins
        /// </summary>
        public List<VXFilterRelation> Relations { get; set; }
        /// <summary>
        /// Flag to indicate if we shoult filter on null or empty records
        /// </summary>
        public bool FilterEmptyValues { get; set; }

        /// <summary>
        /// Lists start empty. FilterEmptyValues defaults to true, so null or empty records are
        /// filtered unless a caller turns this off.
        /// </summary>
        public VxFilterQueryData()
        {
            Conditions = new List<VxFilterCondition>();
            Relations = new List<VXFilterRelation>();
            FilterEmptyValues = true;
        }
    }
}

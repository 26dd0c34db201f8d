using TORLATIX.Core;
using TORLATIX.Core.Logs;
using TORLATIX.UniDataProvider.Schema;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.Descriptor;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Extensions;
using TORLATIX.ValvaRia.Database;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Linq;

namespace TORLATIX.App.ValvaRia.MetaDB.Model
{
    /// <summary>
    /// Contains all data needed for the fast generation
    /// </summary>
    public class EFDTOContext
    {

        #region static and const

        // string array with the required columns per table
        private static readonly Dictionary<string, string[]> _requiredTableFields = new Dictionary<string, string[]>()
            {
                { "SECTION", new string[] { "OBJ_PK", "OBJ_Project_FK", "OBJ_Type", "OBJ_FromNode_REF", "OBJ_ToNode_REF", }},
                { "SECINSP", new string[] { "INS_PK", "INS_Section_FK", "INS_Job_FK", "INS_Camera_REF", "INS_Equipment_REF", "INS_Present_REF", "INS_Operator_REF", }},
                { "NODE", new string[] { "OBJ_PK", "OBJ_Type" } },
                { "JOB", new string[] { "JOB_PK", "JOB_Type", } },
                { "JOBVAR", new string[] { "JV_PK", "JV_Job_FK"} },
                { "WORKGROUP", new string[] { "WG_PK", "WG_Type"} },
                { "JOBPX", new string[] { "JPX_Job_FK", "JPX_Participant_REF", "JPX_Type" } },
                { "JOBPOS", new string[] { "POS_PK", "POS_JobVariant_FK" , "POS_Job_FK","POS_Object_REF", "POS_WorkGroup_REF", "POS_WorkProc_REF" } },
                { "OPERATOR", new string[] { "OP_PK", "OP_Type" } },
                { "EQUIPMENT", new string[] { "EQ_PK", "EQ_Type" } },
                { "PARTICIPANT", new string[] { "P_PK", "P_Type" } }
            };
        #endregion

        #region ctor

        /// <summary>
        /// Exists only so the type cannot be built without a user database; every lookup needs
        /// _userDatabase and _metaDatabase set.
        /// </summary>
        private EFDTOContext()
        {
        }

        /// <summary>
        /// The meta database is always taken from the user database, so both queries run against
        /// the same pair. tableFields is used by reference and GetTableFields appends to its lists.
        /// </summary>
        public EFDTOContext(UserDatabase userDatabase, Dictionary<string, List<string>> tableFields)
        {
            _userDatabase = userDatabase;
            _metaDatabase = userDatabase.MetaDatabase;
            _tableFields = tableFields;
        }
        #endregion

        #region fields and properties

        private UserDatabase _userDatabase;
        private MetaDatabase _metaDatabase;
        //  key is the tablename, and the value is a list of fields (columnnames) which are required to process the calc rules
        private Dictionary<string, List<string>> _tableFields;

        #endregion

        #region private methods

        /// <summary>
        /// Returns the column names (fields) for the specified database table
        /// </summary>
        /// <param name="tableName">tablename</param>
        /// <returns>list of field names</returns>
        private List<string> GetTableFields(string tableName)
        {
            // get all columns needed for the calc rules
            List<string> lstFields;
            // When calc rules name the table, the required columns are appended to that same list
            // in the shared dictionary, so later calls find them already present and add nothing
            // twice.
            if (!_tableFields.TryGetValue(tableName, out lstFields))
            {
                // if no calc rules exists and this function is called, just query for the primary keys and OBJ_TYPE etc.
                lstFields = new List<string>(_requiredTableFields[tableName]);
            }
            else
            {
                // add the required columns (pk etc.) if they are currently not specified in the calc rules
                lstFields.AddRange(_requiredTableFields[tableName].Where(t => !lstFields.Contains(t)));
            }

            // An unknown table name has no entry in _requiredTableFields, so the indexer throws
            // KeyNotFoundException rather than returning an empty list.
            return lstFields;
        }

        /// <summary>
        /// returns the projected data (specified fields) from the database for the specified type
        /// </summary>
        /// <typeparam name="T">type for the entity framework object to query</typeparam>
        /// <returns><see cref="EFProjectedData"/></returns>
        private EFProjectedData GetProjectedData<T>() where T : EntityObject
        {
            // The entity type name must equal both the eSQL entity set name and a key of
            // _requiredTableFields; a renamed EF class breaks both lookups.
            string tableName = typeof(T).Name;
            var lstFields = GetTableFields(tableName);
            // get the _deleted - column, which is typically _deleted
            var deletedColumnName = DataDescriptor.Instance.GetSchemaObject(tableName).SchemaProperties.FirstOrDefault(t => t.Name.EndsWith("_Deleted", StringComparison.OrdinalIgnoreCase))?.Name;
            // create the query-string
            string esql = "SELECT VALUE " + tableName + " FROM " + tableName;
            // Tables without a column ending in "_Deleted" are read whole; otherwise only rows
            // whose delete marker is NULL are kept.
            if (deletedColumnName != null)
            {
                esql += " WHERE " + tableName + "." + deletedColumnName + " IS NULL";
            }

            // Tables of the WCMETA schema live in the meta database, all others in the project
            // database, so each needs its own context type.
            if (DataDescriptor.Instance.GetSchemaOfObject(tableName) == "WCMETA")
            {
                return _metaDatabase.ExecuteFunc<EFProjectedData>(delegate (WCMETAEntities context)
                {
                    var baseQuery = context.CreateQuery<T>(esql);
                    // Field names are prefixed with the query alias, e.g. "SECTION.OBJ_PK",
                    // because the projection is parsed as eSQL against that alias.
                    lstFields = lstFields.Select(t => baseQuery.Name + "." + t).ToList();

                    // NoTracking keeps the rows out of the context, and EFProjectedData.Create
                    // reads them all before the delegate returns.
                    return EFProjectedData.Create(baseQuery.Select(string.Join(",", lstFields)).Execute(MergeOption.NoTracking));
                });
            }
            else
            {
                return _userDatabase.ExecuteFunc<EFProjectedData>(delegate (WCUSEREntities context)
                {

                    var baseQuery = context.CreateQuery<T>(esql);
                    lstFields = lstFields.Select(t => baseQuery.Name + "." + t).ToList();

                    return EFProjectedData.Create(baseQuery.Select(string.Join(",", lstFields)).Execute(MergeOption.NoTracking));
                });
            }
        }
        #endregion

        #region properties
        /// <summary>
        /// Each table property loads once on first read and is then cached; setting null forces a
        /// reload on the next read.
        /// </summary>
        private EFProjectedData _sections;
        public EFProjectedData Sections
        {
            get
            {
                if (_sections == null)
                {
                    _sections = GetProjectedData<SECTION>();
                }

                return _sections;
            }

            set
            {
                _sections = value;
            }
        }

        private EFProjectedData _sectionInspections;
        public EFProjectedData SectionInspections
        {
            get
            {
                if (_sectionInspections == null)
                {
                    _sectionInspections = GetProjectedData<SECINSP>();
                }

                return _sectionInspections;
            }

            set
            {
                _sectionInspections = value;
            }
        }

        private EFProjectedData _nodes;
        public EFProjectedData Nodes
        {
            get
            {
                if (_nodes == null)
                {
                    _nodes = GetProjectedData<NODE>();
                }

                return _nodes;
            }

            set
            {
                _nodes = value;
            }
        }

        private EFProjectedData _jobs;
        public EFProjectedData Jobs
        {
            get
            {
                if (_jobs == null)
                {
                    _jobs = GetProjectedData<JOB>();
                }

                return _jobs;
            }

            set
            {
                _jobs = value;
            }
        }

        private EFProjectedData _jobVariants;
        public EFProjectedData JobVariants
        {
            get
            {
                if (_jobVariants == null)
                {
                    _jobVariants = GetProjectedData<JOBVAR>();
                }

                return _jobVariants;
            }

            set
            {
                _jobVariants = value;
            }
        }

        private EFProjectedData _jobPositions;
        public EFProjectedData JobPositions
        {
            get
            {
                if (_jobPositions == null)
                {
                    _jobPositions = GetProjectedData<JOBPOS>();
                }

                return _jobPositions;
            }

            set
            {
                _jobPositions = value;
            }
        }

        private EFProjectedData _jobParticipants;
        public EFProjectedData JobParticipants
        {
            get
            {
                if (_jobParticipants == null)
                {
                    _jobParticipants = GetProjectedData<JOBPX>();
                }

                return _jobParticipants;
            }

            set
            {
                _jobParticipants = value;
            }
        }

        private EFProjectedData _operators;
        public EFProjectedData Operators
        {
            get
            {
                if (_operators == null)
                {
                    _operators = GetProjectedData<global::TORLATIX.ValvaRia.Data.EF.OPERATOR>();
                }

                return _operators;
            }

            set
            {
                _operators = value;
            }
        }

        private EFProjectedData _equipments;
        public EFProjectedData Equipments
        {
            get
            {
                if (_equipments == null)
                {
                    _equipments = GetProjectedData<EQUIPMENT>();
                }

                return _equipments;
            }

            set
            {
                _equipments = value;
            }
        }


        /// <summary>
        /// Reads the whole PARTICIPANT table; the per-job contractor is picked through
        /// JobParticipants in MapSectionInspection.
        /// </summary>
        EFProjectedData _contractors;
        /// <summary>
        /// all participants in the project
        /// </summary>
        public EFProjectedData Contractors
        {
            get
            {
                if (_contractors == null)
                    _contractors = GetProjectedData<PARTICIPANT>();
                return _contractors;
            }

            set
            {
                _contractors = value;
            }
        }

        EFProjectedData _workGroups;
        /// <summary>
        /// all workgroups in the project (arbeitsorganisationen)
        /// </summary>
        public EFProjectedData WorkGroups
        {
            get
            {
                if (_workGroups == null)
                    _workGroups = GetProjectedData<WORKGROUP>();
                return _workGroups;
            }

            set
            {
                _workGroups = value;
            }
        }
        #endregion

        #region public methods

        /// <summary>
        /// Maps a column to an inspection. depends on the column definition 
        /// </summary>
        /// <param name="columnDef">column definition. indicates what get be copied into a column of the section inspection</param>
        /// <param name="section">data of the section</param>
        /// <param name="jobPosition">data of the position (rehab)</param>
        public void MapRehab(METACOL columnDef, METAIDX index, EFProjectedDataItem section, EFProjectedDataItem jobPosition)
        {
            object value = null;
            // MC_TableDir_REF.Value throws when the reference is null; an unknown schema object
            // yields an empty name and falls to the last branch.
            string tableName = DataDescriptor.Instance.GetSchemaObject(columnDef.MC_TableDir_REF.Value)?.Name ?? string.Empty;

            // Only JOBPOS and WORKGROUP columns come from the position; any other table is mapped
            // as for an inspection with no inspection row.
            if (tableName == "JOBPOS")
            {
                value = jobPosition[columnDef.MC_Column];
            }

            else if (tableName == "WORKGROUP")
            {
                var wgPk = jobPosition.GetGuid("POS_WorkGroup_REF");
                value = WorkGroups.FirstOrDefault(t => t.PrimaryKey == wgPk)?[columnDef.MC_Column];
            }

            else
            {
                // That call writes its own value, so value stays null here and nothing is written
                // twice.
                MapSectionInspection(columnDef, index, section, null);
            }

            if (value != null)
            {
                SetMetaIndexValue(index, columnDef.MC_IndexCol, value);
            }
        }

        /// <summary>
        /// Maps a column to an inspection. depends on the column definition 
        /// </summary>
        /// <param name="columnDef">column definition. indicates what get be copied into a column of the section inspection</param>
        /// <param name="section">data of the section</param>
        /// <param name="inspection">data of the inspection</param>
        public void MapSectionInspection(METACOL columnDef, METAIDX index, EFProjectedDataItem section, EFProjectedDataItem inspection)
        {
            object value = null;
            string tableName = DataDescriptor.Instance.GetSchemaObject(columnDef.MC_TableDir_REF.Value)?.Name ?? string.Empty;

            // Non-null values are written into the index; a null result leaves the index column as
            // it was.
            if (tableName == "SECTION")
            {
                //just copy the section data

                value = section[columnDef.MC_Column];
            }

            else if (tableName == "SECINSP")
            {
                value = inspection?[columnDef.MC_Column];
            }

            else if (tableName == "NODE")
            {
                // MC_Column must have the form "from.<column>" or "<other>.<column>"; anything but
                // "from" selects the to-node, and a name without a dot makes splits[1] throw.
                string[] splits = columnDef.MC_Column.Split('.');
                // splits[0] has either from or to

                var pkLookup = (splits[0] == "from") ? section.GetGuid("OBJ_FromNode_REF") : section.GetGuid("OBJ_ToNode_REF");
                var node = Nodes.FirstOrDefault(t => t.PrimaryKey == pkLookup);

                if (node != null)
                {
                    value = node[splits[1]];
                }
            }

            else if (tableName == "JOB")
            {
                // first of all, get the right data for the job

                var jobPk = inspection?.GetGuid("INS_Job_FK");
                // GetGuid returns Guid.Empty rather than null for a missing key, so this only
                // guards a null inspection; Guid.Empty just finds no job.
                if (jobPk != null)
                {
                    var job = Jobs.FirstOrDefault(t => t.PrimaryKey == jobPk.Value);
                    if (job != null)
                        value = job[columnDef.MC_Column];
                }
            }

            else if (tableName == "EQUIPMENT" && inspection != null)
            {
                // Same "<prefix>.<column>" form: "camera" selects INS_Camera_REF, any other prefix
                // INS_Equipment_REF.
                string[] splits = columnDef.MC_Column.Split('.');
                // splits[0] has either camera or equipment
                var pkLookup = (splits[0] == "camera") ? inspection.GetGuid("INS_Camera_REF") : inspection.GetGuid("INS_Equipment_REF");

                value = Equipments.FirstOrDefault(t => t.PrimaryKey == pkLookup)?[splits[1]];
            }

            else if (tableName == "OPERATOR" && inspection != null)
            {
                // "present" selects INS_Present_REF, any other prefix INS_Operator_REF.
                string[] splits = columnDef.MC_Column.Split('.');
                // splits[0] has either present or operator
                var pkLookup = (splits[0] == "present") ? inspection.GetGuid("INS_Present_REF") : inspection.GetGuid("INS_Operator_REF");

                value = Operators.FirstOrDefault(t => t.PrimaryKey == pkLookup)?[splits[1]];
            }

            else if (tableName == "PARTICIPANT" && inspection != null)
            {
                // first of all, get the right data for the job

                var jobPk = inspection?.GetGuid("INS_Job_FK");

                if (jobPk != null)
                {

                    // Only the first job participant of type "CON" is used as the contractor of
                    // the inspection's job.
                    var participantPk = JobParticipants.FirstOrDefault(t => t.GetGuid("JPX_Job_FK") == jobPk.Value && Convert.ToString(t["JPX_Type"]) == "CON")?.GetGuid("JPX_Participant_REF");

                    if (participantPk != null)
                        value = Contractors.FirstOrDefault(t => t.PrimaryKey == participantPk.Value)?[columnDef.MC_Column];
                }
            }

            if (value != null)
            {
                SetMetaIndexValue(index, columnDef.MC_IndexCol, value);
            }
        }

        /// <summary>
        /// Just a helper method to apply the database value into the metaIndex instance
        /// </summary>
        /// <param name="index"></param>
        /// <param name="indexColumn"></param>
        /// <param name="value"></param>
        private static void SetMetaIndexValue(METAIDX index, string indexColumn, object value)
        {

            // indexColumn names a METAIDX property; the accessor comes from the provider keyed by
            // that name.
            var accessor = PropertyCallAdapterProvider<METAIDX>.GetInstance(indexColumn);

            // A null value reaching a non-nullable property falls through and throws at
            // value.GetType(); the callers above only pass non-null values.
            if (accessor.IsNullable && value == null)
            {
                accessor.InvokeSet(index, null);
                return;
            }

            var valueType = value.GetType();
            if (accessor.IsNullable)
            {
                // the value already has the correct type, so directly set them value
                if (valueType == accessor.DataType || valueType == accessor.UnderliningDataType)
                {
                    accessor.InvokeSet(index, value);
                    return;
                }
            }


            try
            {
                // A failed conversion keeps the original value, e.g. a date stored as text still
                // reaches a text column unchanged.
                value = Convert.ChangeType(value, accessor.IsNullable ? accessor.UnderliningDataType : accessor.DataType);
            }
            catch
            {
                //do nothing. just try to write the value.
                //also there could be the case, that the prefilled text in the database is a date, but the destination column has the type text
            }
            try
            {
                // Any value the property rejects is dropped silently, so a bad column definition
                // leaves that index column unset without an error.
                accessor.InvokeSet(index, value);
            }
            catch (Exception)
            {
                //do nothing. just skip
            }
        }
        #endregion
    }
}

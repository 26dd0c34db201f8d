/*
 * Adapts a WCProject to the IObjectCreatorProject interface that the object creator uses. It
 * exposes project settings, the user database connection and default jobs, and it computes the
 * next sort order for new rows by querying the user or meta database. For value transfer, it picks
 * a named view of the section or node template by entity type name, turns that view into column
 * infos and filters or matches them against destination properties. Most members read the static
 * WCProject.CurrentProject, but the current template ids and UserTemplates go through the instance
 * given to the constructor.
 */
using TORLATIX.Core;
using TORLATIX.Core.UI.Infrastructure;
using TORLATIX.ValvaRia.CommonBase.Extensions;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.EFModelCreation;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Template;
using TORLATIX.ValvaRia.Template.Conversion;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Linq;
using System.Reflection;

namespace TORLATIX.ValvaRia.LOGIC.EFModelCreation
{
    public class ObjectCreatrorWcProjectAdapter : IObjectCreatorProject
    {
        private readonly WCProject _wcProject;
        private Dictionary<string,Type> _defaultValuesTypes = new Dictionary<string, Type>();

        public ObjectCreatrorWcProjectAdapter(WCProject wcProject)
        {
            _wcProject = wcProject;
        }

        #region Properties

        public Guid CurrentTemplateSectionId => _wcProject.CurrentTemplateSection.Id();

        public Guid CurrentTemplateLateralId => _wcProject.CurrentTemplateLateral.Id();

        public Guid CurrentTemplateNodeId => _wcProject.CurrentTemplateNode.Id();

        public PROJECT ThisProject => WCProject.CurrentProject.ThisProject;

        /// <summary>
        /// The cast to the concrete Database.Database reaches the underlying DbConnection; any
        /// other UserDatabase implementation makes this throw InvalidCastException.
        /// </summary>
        public DbConnection UserDatabaseConnection =>
            ((Database.Database)WCProject.CurrentProject.UserDatabase).Connector.Connector.Connection;

        public string ProjectCountry => WCProject.CurrentProject.ThisProject.PRJ_Country;

        public string ProjectLanguage => WCProject.CurrentProject.ThisProject.PRJ_Language;

        public Guid ProjectId => WCProject.CurrentProject.ThisProject.PRJ_PK;

        public Guid? ProjectDefaultTemplate => WCProject.CurrentProject.ThisProject.PRJ_DefTemplate_REF;

        public string RuntimeVersion => TORLATIXCommon.Application.ShortName;

        /// <summary>
        /// Takes the default or first job of type "TVI"; when there is none it returns an empty
        /// ObjectCreatorJob instead of null, unlike GetDefaultJobOfGivenType.
        /// </summary>
        public ObjectCreatorJob DefaultJob
        {
            get
            {
                ObjectCreatorJob objectCreatorJob;
                JOB defaultJobOrFirst = WCProject.CurrentProject.GetJobDefaultOrFirst("TVI");
                objectCreatorJob = defaultJobOrFirst != null ? new ObjectCreatorJob(defaultJobOrFirst) : new ObjectCreatorJob();
                return objectCreatorJob;
            }
        }
        #endregion Properties

        /// <summary>
        /// Returns an empty list for a null or empty name and for any name other than the four
        /// listed entity types; otherwise the columns of one fixed view of the section or node
        /// template.
        /// </summary>
        private List<GridColumnInfo> GetColumnsForTransfer(string entityTypeName, ObjectCreatorTemplates templates)
        {
            List<GridColumnInfo> gridColumnInfos = new List<GridColumnInfo>();
            if (string.IsNullOrEmpty(entityTypeName))
            {
                return gridColumnInfos;
            }
            // Cases use nameof on the entity classes, so callers must pass the entity's runtime
            // type name, e.g. "SECINSP" selects the "detail_s_inspection" view.
            switch (entityTypeName)
            {
                case nameof (SECTION):
                    TemplateView templateView1 = templates.SectionTemplate.Views.Find(view => view.Name == "detail_s");
                    gridColumnInfos = templateView1.ToColumnInfo(templates.SectionTemplate);
                    break;
                case nameof (SECINSP):
                    TemplateView templateView2 = templates.SectionTemplate.Views.Find(view => view.Name == "detail_s_inspection");
                    gridColumnInfos = templateView2.ToColumnInfo(templates.SectionTemplate);
                    break;
                case nameof (NODE):
                    TemplateView templateView3 = templates.NodeTemplate.Views.Find(view => view.Name == "detail_n");
                    gridColumnInfos = templateView3.ToColumnInfo(templates.NodeTemplate);
                    break;
                case nameof (NODINSP):
                    TemplateView templateView4 = templates.NodeTemplate.Views.Find(view => view.Name == "detail_n_inspection");
                    gridColumnInfos = templateView4.ToColumnInfo(templates.NodeTemplate);
                    break;
            }
            return gridColumnInfos;
        }

        /// <summary>
        /// The same template fills all three slots, so whichever section or node view the entity
        /// type needs is read from it. The result is false when the filtered list is null or has no
        /// column whose BoundColumn matches under EqualsCaseLess.
        /// </summary>
        public bool IsValueTransferSetFor(string boundColumn, string entityTypeName, WCTemplate template)
        {
            ObjectCreatorTemplates templates = new ObjectCreatorTemplates()
            {
                SectionTemplate = template,
                LateralTemplate = template,
                NodeTemplate = template
            };
            List<GridColumnInfo> gridColumnInfosForValueTransfer = GetGridColumnInfosForValueTransfer(entityTypeName, templates);
            return gridColumnInfosForValueTransfer?.Exists(t => t.BoundColumn.EqualsCaseLess(boundColumn)) ?? false;
        }

        /// <summary>
        /// Keeps columns with ValueTransfer set that are either plain columns (RefersTo null) or
        /// reference columns marked IsReferenceSelection; other reference columns are dropped.
        /// </summary>
        private List<GridColumnInfo> GetGridColumnInfosForValueTransfer(string entityTypeName, ObjectCreatorTemplates templates)
        {
            List<GridColumnInfo> source = GetColumnsForTransfer(entityTypeName, templates);
            if (source == null)
                return null;
            return source.Where(col => col.ValueTransfer &&
                (col.RefersTo == null || col.IsReferenceSelection)).ToList();
        }

        /// <summary>
        /// Reference columns keep only the part of BoundColumn before the first '|', e.g. "X|Y"
        /// yields "X"; plain columns are returned whole.
        /// </summary>
        public List<string> GetColumnsForValueTransfer(string entityTypeName, ObjectCreatorTemplates templates)
        {
            return GetGridColumnInfosForValueTransfer(entityTypeName, templates)
                .Select(col => col.RefersTo == null ? col.BoundColumn : col.BoundColumn.Split('|')[0])
                .ToList();
        }

        /// <summary>
        /// Uses the destination's runtime type name, so a null destObject gives a null name and so
        /// an empty list.
        /// </summary>
        public List<string> GetColumnsForValueTransfer(EntityObject destObject, ObjectCreatorTemplates templates)
        {
            return GetColumnsForValueTransfer(destObject?.GetType()
                .Name, templates);
        }

        public List<ObjectCreatorTransferToDTO> GetColumnsForTransferTo(EntityObject sourceObject, EntityObject destObject, ObjectCreatorTemplates templates)
        {
            List<ObjectCreatorTransferToDTO> listProperty = new List<ObjectCreatorTransferToDTO>();
            // A null sourceObject gives a null type name and so no columns, which returns the
            // empty list before destObject is read.
            List<GridColumnInfo> gridColumnInfos = GetColumnsForTransfer(sourceObject?.GetType().Name, templates);
            if (gridColumnInfos.Count == 0)
            {
                return listProperty;
            }

            // Only the public properties of the destination's runtime type can be targets.
            List<PropertyInfo> properties = destObject.GetType().GetProperties().ToList();
            IEnumerable<GridColumnInfo> enumerable = from col in gridColumnInfos
                                                     where !string.IsNullOrEmpty(col.TransferTo)
                                                     select col;
            using (IEnumerator<GridColumnInfo> enumerator = enumerable.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    GridColumnInfo current = enumerator.Current;
                    // This is the same source-name rule as in GetColumnsForValueTransfer:
                    // reference columns use the part before '|'.
                    string str = current.RefersTo == null ? current.BoundColumn : current.BoundColumn.Split('|')[0];
                    // TransferTo is a comma list of destination property names matched by exact,
                    // case-sensitive name with no trimming, so a name after ", " would not match.
                    // Names with no property are skipped silently.
                    foreach (string destPropertyName in current.TransferTo.Split(',').ToList())
                    {
                        PropertyInfo propertyInfo = properties.FirstOrDefault<PropertyInfo>(prop => prop.Name == destPropertyName);
                        if (propertyInfo != null)
                        {
                            // Equal types give a plain copy (flag false); a numeric source into a
                            // string property gives a converting entry (flag true), e.g. an int?
                            // column into a string property. Any other type pair is skipped.
                            if (this.TypesAreEqualOrGuids(propertyInfo.PropertyType, current.DBType))
                            {
                                listProperty.Add(new ObjectCreatorTransferToDTO(str, propertyInfo.Name, false, current.RefersTo != null));
                            }
                            else if (IsFromNumericTypeToString(propertyInfo.PropertyType, current.DBType))
                            {
                                listProperty.Add(new ObjectCreatorTransferToDTO(str, propertyInfo.Name, true, current.RefersTo != null));
                            }
                        }
                    }
                }
            }
            return listProperty;
        }
        /// <summary>
        /// Guid and Guid? match each other in either direction; no other nullable pairing, such as
        /// int with int?, counts as equal.
        /// </summary>
        private bool TypesAreEqualOrGuids(Type destType, Type sourceType)
        {
            return destType == sourceType ||
                   ((sourceType == typeof(Guid) || sourceType == typeof(Guid?)) && 
                    (destType == typeof(Guid) || destType == typeof(Guid?)));
        }

        /// <summary>
        /// Only int, int?, double and decimal sources qualify, so double? or decimal? into string
        /// is not allowed.
        /// </summary>
        private bool IsFromNumericTypeToString(Type destType, Type sourceType)
        {
            return (sourceType == typeof(int) || sourceType == typeof(int?) ||
                    sourceType == typeof(double) || sourceType == typeof(decimal)) && destType == typeof(string);
        }

        /// <summary>
        /// Unlike the properties above, this reads the connection of the project passed to the
        /// constructor.
        /// </summary>
        public List<WCTemplate> UserTemplates => TemplateConverter.GetUserTemplates(
                ((Database.Database)_wcProject.UserDatabase).Connector.Connector.Connection);

        /// <summary>
        /// Next order is the highest NOE_SortOrder among non-deleted entries of the node plus one.
        /// With none it is 0 + 1 = 1, and with a highest value of 5 it is 6.
        /// </summary>
        public int GetNextNodeEntrySortOrder(Guid nodePk) => WCProject.CurrentProject.UserDatabase.ExecuteFunc(
            context => (context.NODENTRY.Where(noe => noe.NOE_Node_FK.Equals(nodePk) && noe.NOE_Deleted == null).Max(noe => noe.NOE_SortOrder) ?? 0) + 1);

        /// <summary>
        /// Counts every inspection of the node, with no deleted filter, and adds one: three
        /// inspections give 4. The observation and inspection methods below use the same count
        /// rule.
        /// </summary>
        public int GetNextNodeInspectionSortOrder(Guid nodeId) => WCProject.CurrentProject.UserDatabase.ExecuteFunc(
            context => context.NODINSP.Where(nodinsp => nodinsp.INS_Node_FK == nodeId).Count() + 1);
        
        public int GetNextNodeObservationSortOrder(Guid inspId) => WCProject.CurrentProject.UserDatabase.ExecuteFunc(
            context => context.NODOBS.Where(obs => obs.OBS_Inspection_FK == inspId).Count() + 1);
        
        /// <summary>
        /// Like node entries: the highest NOP_SortOrder among non-deleted parts of the node plus
        /// one, or 1 when there are none.
        /// </summary>
        public int GetNextNodePartSortOrder(Guid nodePk) => WCProject.CurrentProject.UserDatabase.ExecuteFunc(
            context => (context.NODPART.Where(nop => nop.NOP_Node_FK.Equals(nodePk) && nop.NOP_Deleted == null).Max(nodpart => nodpart.NOP_SortOrder) ??
                        0) + 1);


        public int GetNextSectionInspectionSortOrder(Guid sectionId) => WCProject.CurrentProject.UserDatabase.ExecuteFunc(
            context => context.SECINSP.Where(secinsp => secinsp.INS_Section_FK == sectionId).Count() + 1);
        
        public int GetNextSectionObservationSortOrder(Guid inspId) => WCProject.CurrentProject.UserDatabase.ExecuteFunc(
            context => context.SECOBS.Where(obs => obs.OBS_Inspection_FK == inspId).Count() + 1);

        /// <summary>
        /// Any secType other than "LAT" is treated as "SEC". The maximum runs over all non-deleted
        /// sections of that type, not over one parent.
        /// </summary>
        public int GetNextSectionSortOrder(string secType) => WCProject.CurrentProject.UserDatabase.ExecuteFunc(
            context =>
            {
                string objType = secType == "LAT" ? "LAT" : "SEC";
                return (context.SECTION.Where(sec => sec.OBJ_Deleted == null && sec.OBJ_Type == objType).Max(sec => sec.OBJ_SortOrder) ?? 0) + 1;
            });

        /// <summary>
        /// Prefers a non-deleted "TVI" job flagged as default, then any non-deleted "TVI" job, and
        /// returns null when neither exists.
        /// </summary>
        public JOB GetDefaultJob() => WCProject.CurrentProject.UserDatabase.ExecuteFunc(
            context => context.JOB.FirstOrDefault(job => job.JOB_IsDefault.HasValue
                                                         && job.JOB_IsDefault.Value
                                                         && job.JOB_Type == "TVI"
                                                         && job.JOB_Deleted == null) ??
                       context.JOB.FirstOrDefault(job => job.JOB_Type == "TVI" && job.JOB_Deleted == null));

        /// <summary>
        /// Both names are quoted as identifiers before being put into the SQL text. MAX over an
        /// empty table returns NULL, which becomes 0 + 1 = 1; every row in the table counts.
        /// </summary>
        public int GetNextUserDbSortOrder(string sortOrderPropName, string tableName) => WCProject.CurrentProject.UserDatabase.ExecuteFunc(
            context => (context.ExecuteStoreQuery<int?>(
                    $"SELECT MAX({QuoteIdentifier(sortOrderPropName)}) FROM {QuoteIdentifier(tableName)}")
                .FirstOrDefault() ?? 0) + 1);

        /// <summary>
        /// Same query as GetNextUserDbSortOrder, but run against the meta database.
        /// </summary>
        public int GetNextMetaDbSortOrder(string sortOrderPropName, string tableName) => WCProject.CurrentProject.MetaDatabase.ExecuteFunc(
            context => (context.ExecuteStoreQuery<int?>(
                    $"SELECT MAX({QuoteIdentifier(sortOrderPropName)}) FROM {QuoteIdentifier(tableName)}")
                .FirstOrDefault() ?? 0) + 1);

        /// <summary>
        /// Wraps the name in double quotes and doubles any quote inside it, e.g. a"b becomes
        /// "a""b", so the name cannot end the identifier early.
        /// </summary>
        private static string QuoteIdentifier(string name)
        {
            return "\"" + name?.Replace("\"", "\"\"") + "\"";
        }

        public void SetStandardSpecific(EntityObject newInstance, WCTemplate template)
        {
            // Only projects with IsCybetorProject set get these extra values; the template
            // argument is not used here.
            if (WCProject.CurrentProject.IsCybetorProject)
                SetValuesForCybetor(newInstance);
        }

        private void SetValuesForCybetor(EntityObject newInstance)
        {
            // Only the NWRenderer and TVrenderer user levels change anything; every other level
            // leaves the instance untouched.
            if (TORLATIXCommon.Application.CurrentUser.UserLevel != TORLATIXUserRights.NWRenderer &&
                TORLATIXCommon.Application.CurrentUser.UserLevel != TORLATIXUserRights.TVrenderer)
                return;
            bool removeNw = TORLATIXCommon.Application.CurrentUser.UserLevel ==
                            TORLATIXUserRights.NWRenderer;

            switch (newInstance)
            {
                case SECTION section:
                    // NWRenderer gives work status "2" and TVrenderer gives "1".
                    section.OBJ_WORKStatus = (removeNw ? 2 : 1).ToString();
                    break;
                case JOBPOS pos:
                    if (removeNw)
                    {
                        SECTION secTmp = null;
                        // Without POS_Object_REF the position's section is taken from the
                        // project's current SECTION object; otherwise it is loaded by primary key
                        // from the user database.
                        if (!pos.POS_Object_REF.HasValue)
                            secTmp = WCProject.CurrentProject.GetCurrentObject(typeof(SECTION), false) as SECTION;
                        else
                            WCProject.CurrentProject.UserDatabase.ExecuteAction(context => secTmp =
                                context.SECTION.FirstOrDefault(t => t.OBJ_PK == pos
                                                                        .POS_Object_REF
                                                                        .Value));

                        // Only a section in work status "1" is changed: the position gets GAEB
                        // status "1" and the section moves to "4". With no section found, nothing
                        // changes.
                        if (secTmp?.OBJ_WORKStatus == "1")
                        {
                            pos.POS_GAEBStatus = "1";
                            secTmp.OBJ_WORKStatus = "4";
                        }
                    }
                    else
                        pos.POS_GAEBStatus = "0";
                    break;
            }
        }

        /// <summary>
        /// Returns null when the project has no job of this type, unlike DefaultJob, which returns
        /// an empty job.
        /// </summary>
        public ObjectCreatorJob GetDefaultJobOfGivenType(string jobType)
        {
            JOB defaultJob = WCProject.CurrentProject.GetJobDefaultOrFirst(jobType);
            if (defaultJob != null)
                return new ObjectCreatorJob(defaultJob);
            return null;
        }
    }
}

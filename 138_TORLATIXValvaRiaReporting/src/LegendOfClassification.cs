/*
 * Builds a classification legend report with List & Label 18. It loads the project, one inspection
 * with its section, node or lateral object, and the classes of the inspection's template, and puts
 * them in a DataSet: a project table and a colour-annotated class table joined by a relation.
 * GenerateReport is the entry point: it picks node or section preparation by legend type, creates
 * the List & Label engine, then adds contact and general variables, which need that engine to
 * exist. It then either opens the source template for the designer or copies a standard-prefixed
 * template to the output folder, adjusts paper and page numbers, saves, and prints or exports a
 * preview. GeneralPrintSettings must be set before any call, because every step reads databases,
 * paths and paper settings from it, and preview runs add to static counters on PrintSettings.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;

using combit.ListLabel18;
using combit.ListLabel18.Dom;

using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Business;

using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;

using TORLATIX.Core;
using System.Security.AccessControl;
using System.Drawing;
using System.Windows.Forms;

namespace TORLATIX.ValvaRia.Reporting
{
    /// <summary>
    /// Class for printing the legend of classification
    /// </summary>
    public class LegendOfClassification
    {
        /// <summary>
        /// Shared settings object that supplies databases, project, paths and paper size. It must
        /// be assigned through GeneralPrintSettings before GenerateReport, since every preparation
        /// and output step dereferences it, and the preparation methods write template column sets
        /// back into it.
        /// </summary>
        private PrintSettings m_generalPrintSettings;

        /// <summary>
        /// general print settings of the legend
        /// </summary>
        public PrintSettings GeneralPrintSettings
        {
            get { return m_generalPrintSettings; }
            set { m_generalPrintSettings = value; }
        }

        /// <summary>
        /// Object key of the inspected section. It is read from the first loaded inspection or,
        /// when designing without an inspection, set to a fresh GUID for an in-memory placeholder
        /// section.
        /// </summary>
        private Guid m_secID;
        private Guid m_inspID;
        /// <summary>
        /// Node counterpart of m_secID, filled by PrepareNodeDataSet in the same two ways.
        /// </summary>
        private Guid m_nodeID;
        /// <summary>
        /// Lateral section key, taken from the first lateral inspection by PrepareLataralDataSet.
        /// </summary>
        private Guid m_lsID;
        private string m_URL;
        /// <summary>
        /// Selects the legend kind. 2 takes the node preparation, standard and preview name. 3 uses
        /// the section preparation, but with the lateral default template, lateral template
        /// columns, lateral standard and lateral preview name. Any other value, including the
        /// constructor default of 1, is a section legend.
        /// </summary>
        private int m_legendType;
        /// <summary>
        /// Report file name. It is combined with SourceReportPath to find the template and,
        /// prefixed with a random number, with OutputReportPath to name the working copy.
        /// </summary>
        private string m_reportFile;
        /// <summary>
        /// GenerateReport stores only the file-name part of the chosen template here, without its
        /// folder.
        /// </summary>
        private string m_reportTemplateFullPath;

        /// <summary>
        /// input report template full path
        /// </summary>
        public string ReportTemplateFullPath
        {
            get { return m_reportTemplateFullPath; }
            set { m_reportTemplateFullPath = value; }
        }

        /// <summary>
        /// Wrapper created anew in each GenerateReport call from the settings; m_LL is its engine.
        /// The engine is disposed after design, print or preview, and when the standard template
        /// file is missing.
        /// </summary>
        private LLMain m_LLMain;
        private ListLabel m_LL;

        /// <summary>
        /// Rows from the inner join of project, object and inspection; it is the parent side of
        /// Relation1 through PRJ_PK.
        /// </summary>
        private DataTable m_tblProject;
        /// <summary>
        /// Classes of the inspection's template, ordered by CLASS_NumberFrom, with an added
        /// ColourDec column; it is the child side of Relation1 through CLASS_REF.
        /// </summary>
        private DataTable m_tblClass;

        /// <summary>
        /// Created once per instance in the constructors. Each preparation call adds its two tables
        /// and Relation1 to this same set, which GenerateReport then binds to List &amp; Label as
        /// the report's data source.
        /// </summary>
        private DataSet m_dsClass;

        /// <summary>
        /// Holds the paper choice that SetPrintingOptions copies from the settings.
        /// </summary>
        private struct PrintOptions
        {
            public bool printA4;
        }

        private PrintOptions m_printOptions;

        /// <summary>
        /// Leaves every key empty, m_legendType at 0 and the report file null, so GenerateReport
        /// would take the section path with no inspection.
        /// </summary>
        public LegendOfClassification()
        {
            m_dsClass = new DataSet();
        }

        /// <summary>
        /// Only stores the inspection key, report file, sURL and legend type; nothing is loaded
        /// until GenerateReport runs.
        /// </summary>
        public LegendOfClassification(Guid inspID, string reportFile, string sURL, int legendType = 1)
        {
            m_dsClass = new DataSet();
            m_inspID = inspID;
            m_reportFile = reportFile;
            m_URL = sURL;
            m_legendType = legendType;
        }

        /// <summary>
        /// Loads project, section and section inspection, then builds the project and class tables
        /// for section and lateral legends. With designTemplate set and no inspection key, it
        /// invents a placeholder section and inspection in memory, so the designer gets data shaped
        /// like a real report. It returns true whenever it completes; failures surface only as
        /// exceptions.
        /// </summary>
        private bool PrepareDataSet(bool designTemplate = false)
        {
            // The project is looked up by ProjectID; an empty result only makes the later joins
            // produce no rows.
            PROJECT[] projects = m_generalPrintSettings.CommonUserDatabase.PROJECTS("T.PRJ_PK = HEXTORAW('" + m_generalPrintSettings.ProjectID + "')", "");
            if (projects.Length == 0)
            {
                projects = new PROJECT[] { };
            }

            SECINSP[] inspections = new SECINSP[] { };
            SECTION[] sections = new SECTION[] { };
            if (designTemplate)
            {
                // No inspection chosen: fresh GUIDs create an unsaved section tied to the current
                // project and an inspection pointing at it. The joins below can still yield one
                // row with the real project, e.g. ProjectID P gives sec.OBJ_Project_FK = P, which
                // matches the project row whose PRJ_PK is P.
                if (m_inspID == Guid.Empty)
                {
                    m_inspID = Guid.NewGuid();
                    m_secID = Guid.NewGuid();

                    SECTION sec = new SECTION();
                    sec.OBJ_PK = m_secID;
                    sec.OBJ_Project_FK = m_generalPrintSettings.ProjectID;
                    sections = new SECTION[]
                    {
                        sec
                    };
                    SECINSP insp = new SECINSP();
                    insp.INS_PK = m_inspID;
                    insp.INS_Section_FK = m_secID;

                    // The first job supplies the placeholder's template: type 3 takes the lateral
                    // default, every other type the section default. Without a job the reference
                    // stays unset, and the template key below falls back to the empty GUID.
                    JOB job = m_generalPrintSettings.CommonUserDatabase.Entity.JOB.FirstOrDefault();

                    if (job != null)
                    {
                        if (m_legendType.Equals(3))
                        {
                            insp.INS_Template_REF = job.JOB_DefLateralTpl_REF;
                        }
                        else
                        {
                            insp.INS_Template_REF = job.JOB_DefSectionTpl_REF;
                        }
                    }

                    inspections = new SECINSP[]
                    {
                        insp
                    };
                }
                else
                {
                    // With a given inspection, the section key comes from the first inspection
                    // found. If none is found, m_secID keeps its current value (empty on a new
                    // instance) and the section query searches for that key.
                    inspections = m_generalPrintSettings.CommonUserDatabase.SECINSPS("T.INS_PK = HEXTORAW('" + m_inspID + "')", "");
                    if (inspections.Length == 0)
                    {
                        inspections = new SECINSP[] { };
                    }
                    else
                    {
                        m_secID = new Guid(inspections[0].INS_Section_FK.ToString());
                    }

                    sections = m_generalPrintSettings.Project.SECTIONS("T.OBJ_PK = HEXTORAW('" + m_secID + "')", (string) null);

                    if (sections.Length == 0)
                    {
                        sections = new SECTION[] { };
                    }
                }
            }
            else
            {
                // Outside design mode the same lookup runs as in the branch above; the first
                // inspection found decides which section is loaded.
                inspections = m_generalPrintSettings.CommonUserDatabase.SECINSPS("T.INS_PK = HEXTORAW('" + m_inspID + "')", "");
                if (inspections.Length == 0)
                {
                    inspections = new SECINSP[] { };
                }
                else
                {
                    m_secID = new Guid(inspections[0].INS_Section_FK.ToString());
                }

                sections = m_generalPrintSettings.Project.SECTIONS("T.OBJ_PK = HEXTORAW('" + m_secID + "')", (string) null);
                if (sections.Length == 0)
                {
                    sections = new SECTION[] { };
                }
            }

            // Inner-joins project to section on the project key, then section to inspection on the
            // section key, and keeps only the requested inspection. If the project, section or
            // inspection is missing, the result is empty and m_tblProject gets no rows.
            var projSecSecInspQuery =
                projects.Join(sections,
                    proj => proj.PRJ_PK,
                    sec => sec.OBJ_Project_FK,
                    (proj, sec) => new { proj, sec })
                    .Join(inspections,
                        c => c.sec.OBJ_PK,
                        insp => insp.INS_Section_FK,
                        (c, insp) => new { c, insp })
                        .Where(c => c.insp.INS_PK == m_inspID)
                        .Select(c => new { proj = c.c.proj, sec = c.c.sec, insp = c.insp });

            m_tblProject = projSecSecInspQuery.CopyEntityObjectToDataTable("T",
                 "PRJ_PK", "PRJ_Number", "PRJ_Name", "PRJ_DefTemplate_REF");

            // Starts as the empty GUID. It stays empty when there is no inspection, and a missing
            // template reference also becomes the empty GUID string. In both cases Guid.Empty is
            // then passed to FindSysTemplateByPK and GetWorkingClasses.
            Guid templateID = new Guid();

            if (inspections.Length > 0)
            {
                templateID = new Guid(inspections[0].INS_Template_REF.HasValue ? inspections[0].INS_Template_REF.ToString() : new Guid().ToString());
            }
            SysTemplate tpl = m_generalPrintSettings.CommonSystemDatabase.FindSysTemplateByPK(templateID);

            // Class name passed to GetWorkingClasses when the template is invalid or names no
            // default section class.
            string classNames = "Schaeden";

            if (tpl.IsValid())
            {
                if (!string.IsNullOrEmpty(tpl.Data.TPL_DefaultSecClassName))
                {
                    classNames = tpl.Data.TPL_DefaultSecClassName;
                }
            }

            USRCLASS[] classes = m_generalPrintSettings.CommonSystemDatabase.GetWorkingClasses(templateID, m_generalPrintSettings.CommonUserDatabase, classNames, null);

            // Drops classes without CLASS_NumberFrom and orders the rest ascending by it, so the
            // legend lists classes in number order. Each class is wrapped in an anonymous object
            // with member cls for the table copy.
            var classesQuery = classes
                .Where(cls => cls.CLASS_NumberFrom != null)
                .OrderBy(cls => cls.CLASS_NumberFrom)
                .Select(cls => new { cls });

            m_tblClass = classesQuery.CopyEntityObjectToDataTable("T",
                "CLASS_REF");

            // ColourDec is added after the copy and filled row by row below; Int32 holds the
            // packed colour value.
            DataColumn c1 = new DataColumn();
            c1.ColumnName = "ColourDec";
            c1.DataType = Type.GetType("System.Int32");
            m_tblClass.Columns.Add(c1);

            // Turns each stored ARGB colour into R + G*256 + B*65536, putting red in the lowest
            // byte. Red 0xFFFF0000 gives 255; blue 0xFF0000FF gives 16711680. White is swapped for
            // black before packing, giving 0. A null colour is also written as 0, the same value
            // as black.
            for (int i = 0; i < m_tblClass.Rows.Count; i++ )
            {
                if (m_tblClass.Rows[i]["CLASS_DefViewColour"] != DBNull.Value)
                {
                    // The cast expects the column to hold a boxed int; any other type throws
                    // InvalidCastException.
                    int colourARGB = (int)m_tblClass.Rows[i]["CLASS_DefViewColour"];

                    if (colourARGB == Color.White.ToArgb()) //White
                    {
                        colourARGB = Color.Black.ToArgb();

                        Color myColor = Color.FromArgb(colourARGB);
                        int colourRGB = myColor.R + myColor.G * 256 + myColor.B * 256 * 256; //RRGGBB...
                        m_tblClass.Rows[i]["ColourDec"] = colourRGB;
                    }
                    else
                    {
                        Color myColor = Color.FromArgb(colourARGB);
                        int colourRGB = myColor.R + myColor.G * 256 + myColor.B * 256 * 256; //RRGGBB...
                        m_tblClass.Rows[i]["ColourDec"] = colourRGB;
                    }
                } else
                {
                    m_tblClass.Rows[i]["ColourDec"] = 0;
                }
                
            }

            m_dsClass.Tables.Add(m_tblProject);
            m_dsClass.Tables.Add(m_tblClass);

            // Links PRJ_PK to CLASS_REF with createConstraints false. No unique or foreign-key
            // constraints are added, so class rows whose CLASS_REF matches no project row are
            // still accepted.
            DataRelation relClass = new DataRelation(@"Relation1", m_tblProject.Columns["PRJ_PK"], m_tblClass.Columns["CLASS_REF"], false);
            m_dsClass.Relations.Add(relClass);

            // Stores template columns on the shared settings: lateral legends fill
            // LateralTemplateColumns, all others SectionTemplateColumns.
            if (m_legendType.Equals(3))
            {
                m_generalPrintSettings.LateralTemplateColumns = m_generalPrintSettings.GetTemplatePerObjectType(m_inspID, "LATERALINSPECTION");
            }
            else
            {
                m_generalPrintSettings.SectionTemplateColumns = m_generalPrintSettings.GetTemplatePerObjectType(m_inspID, "LATERALINSPECTION");
            }

            // Project template columns come from the loaded project's default template; the cast
            // expects that reference to be present.
            Guid template_REF = (Guid)m_generalPrintSettings.Project.Data.PRJ_DefTemplate_REF;
            m_generalPrintSettings.ProjectTemplateColumns = m_generalPrintSettings.CommonSystemDatabase.GetWorkingTemplateForReports(template_REF, m_generalPrintSettings.CommonUserDatabase);

            return true;
        }

        /// <summary>
        /// Node counterpart of PrepareDataSet, used for legend type 2. It joins project, node and
        /// node inspection; for a design placeholder it takes the first job's default node
        /// template; and it fills the same two tables and relation as the section path.
        /// </summary>
        private bool PrepareNodeDataSet(bool designTemplate = false)
        {
            PROJECT[] projects = m_generalPrintSettings.CommonUserDatabase.PROJECTS("T.PRJ_PK = HEXTORAW('" + m_generalPrintSettings.ProjectID + "')", "");
            if (projects == null)
            {
                projects = new PROJECT[] { };
            }

            NODINSP[] inspections = new NODINSP[] { };
            NODE[] nodes = new NODE[] { };
            if (designTemplate)
            {
                if (m_inspID == Guid.Empty)
                {
                    m_inspID = Guid.NewGuid();
                    m_nodeID = Guid.NewGuid();

                    NODE node = new NODE();
                    node.OBJ_PK = m_nodeID;
                    node.OBJ_Project_FK = m_generalPrintSettings.ProjectID;
                    nodes = new NODE[]
                    {
                        node
                    };
                    NODINSP insp = new NODINSP();
                    insp.INS_PK = m_inspID;
                    insp.INS_Node_FK = m_nodeID;

                    JOB job = m_generalPrintSettings.CommonUserDatabase.Entity.JOB.FirstOrDefault();

                    if (job != null)
                    {
                        insp.INS_Template_REF = job.JOB_DefNodeTpl_REF;
                    }

                    inspections = new NODINSP[]
                    {
                        insp
                    };
                }
                else
                {
                    inspections = m_generalPrintSettings.CommonUserDatabase.NODINSPS("T.INS_PK = HEXTORAW('" + m_inspID + "')", "");
                    if (inspections.Length == 0)
                    {
                        inspections = new NODINSP[] { };
                    }

                    // Only a found inspection sets m_nodeID; otherwise the node query uses
                    // whatever key is already held.
                    if (inspections.Length > 0)
                    {
                        m_nodeID = new Guid(inspections[0].INS_Node_FK.ToString());
                    }

                    nodes = m_generalPrintSettings.Project.NODES("T.OBJ_PK = HEXTORAW('" + m_nodeID + "')", (string) null);
                    if (nodes.Length == 0)
                    {
                        nodes = new NODE[] { };
                    }
                }
            }
            else
            {
                // Outside design mode the first node inspection found decides which node is
                // loaded.
                inspections = m_generalPrintSettings.CommonUserDatabase.NODINSPS("T.INS_PK = HEXTORAW('" + m_inspID + "')", "");
                if (inspections.Length == 0)
                {
                    inspections = new NODINSP[] { };
                }
                else
                {
                    m_nodeID = new Guid(inspections[0].INS_Node_FK.ToString());
                }
                nodes = m_generalPrintSettings.Project.NODES("T.OBJ_PK = HEXTORAW('" + m_nodeID + "')", (string)null);
                if (nodes == null)
                {
                    nodes = new NODE[] { };
                }

            }

            // Same inner-join shape as the section query, with nodes; if anything is missing, the
            // project table is empty.
            var projNodeNodInspQuery =
                projects.Join(nodes,
                    proj => proj.PRJ_PK,
                    node => node.OBJ_Project_FK,
                    (proj, node) => new { proj, node })
                    .Join(inspections,
                        c => c.node.OBJ_PK,
                        insp => insp.INS_Node_FK,
                        (c, insp) => new { c, insp })
                        .Where(c => c.insp.INS_PK == m_inspID)
                        .Select(c => new { proj = c.c.proj, node = c.c.node, insp = c.insp });

            m_tblProject = projNodeNodInspQuery.CopyEntityObjectToDataTable("T",
                 "PRJ_PK", "PRJ_Number", "PRJ_Name", "PRJ_DefTemplate_REF");

            Guid templateID = new Guid();

            if (inspections.Length > 0)
            {
                templateID = new Guid(inspections[0].INS_Template_REF.HasValue ? inspections[0].INS_Template_REF.ToString() : new Guid().ToString());
            }
            SysTemplate tpl = m_generalPrintSettings.CommonSystemDatabase.FindSysTemplateByPK(templateID);

            string classNames = "Schaeden";

            if (tpl.IsValid())
            {
                if (!string.IsNullOrEmpty(tpl.Data.TPL_DefaultSecClassName))
                {
                    classNames = tpl.Data.TPL_DefaultSecClassName;
                }
            }

            USRCLASS[] classes = m_generalPrintSettings.CommonSystemDatabase.GetWorkingClasses(templateID, m_generalPrintSettings.CommonUserDatabase, classNames, null);

            var classesQuery = classes
                .Where(cls => cls.CLASS_NumberFrom != null)
                .OrderBy(cls => cls.CLASS_NumberFrom)
                .Select(cls => new { cls });

            m_tblClass = classesQuery.CopyEntityObjectToDataTable("T",
                "CLASS_REF");

            DataColumn c1 = new DataColumn();
            c1.ColumnName = "ColourDec";
            c1.DataType = Type.GetType("System.Int32");
            m_tblClass.Columns.Add(c1);

            // Same colour packing as in PrepareDataSet: white becomes black, and a null colour
            // becomes 0.
            for (int i = 0; i < m_tblClass.Rows.Count; i++)
            {
                if (m_tblClass.Rows[i]["CLASS_DefViewColour"] != DBNull.Value)
                {
                    int colourARGB = (int)m_tblClass.Rows[i]["CLASS_DefViewColour"];

                    if (colourARGB == Color.White.ToArgb()) //White
                    {
                        colourARGB = Color.Black.ToArgb();

                        Color myColor = Color.FromArgb(colourARGB);
                        int colourRGB = myColor.R + myColor.G * 256 + myColor.B * 256 * 256; //RRGGBB...
                        m_tblClass.Rows[i]["ColourDec"] = colourRGB;
                    }
                    else
                    {
                        Color myColor = Color.FromArgb(colourARGB);
                        int colourRGB = myColor.R + myColor.G * 256 + myColor.B * 256 * 256; //RRGGBB...
                        m_tblClass.Rows[i]["ColourDec"] = colourRGB;
                    }
                }
                else
                {
                    m_tblClass.Rows[i]["ColourDec"] = 0;
                }

            }

            m_dsClass.Tables.Add(m_tblProject);
            m_dsClass.Tables.Add(m_tblClass);

            DataRelation relClass = new DataRelation(@"Relation1", m_tblProject.Columns["PRJ_PK"], m_tblClass.Columns["CLASS_REF"], false);
            m_dsClass.Relations.Add(relClass);

            // Node template columns are stored on the shared settings for the report.
            m_generalPrintSettings.NodeTemplateColumns = m_generalPrintSettings.GetTemplatePerObjectType(m_inspID, "NODEINSPPECTION");

            // Reads the project template key from the first joined row, so this path needs at
            // least one row; with none, Rows[0] throws.
            Guid template_REF = new Guid(m_tblProject.Rows[0]["PRJ_DefTemplate_REF"].ToString());
            m_generalPrintSettings.ProjectTemplateColumns = m_generalPrintSettings.CommonSystemDatabase.GetWorkingTemplateForReports(template_REF, m_generalPrintSettings.CommonUserDatabase);

            return true;
        }


        /// <summary>
        /// Lateral variant. It always loads the lateral inspection and lateral section from the
        /// database, with no design placeholder, and uses the template's lateral class name
        /// default. It fills the same tables and relation but sets only the project template
        /// columns.
        /// </summary>
        private bool PrepareLataralDataSet()
        {
            PROJECT[] projects = m_generalPrintSettings.CommonUserDatabase.PROJECTS("T.PRJ_PK = HEXTORAW('" + m_generalPrintSettings.ProjectID + "')", "");
            if (projects == null)
            {
                projects = new PROJECT[] { };
            }

            LSINSP[] inspections = m_generalPrintSettings.CommonUserDatabase.LSINSPS("T.INS_PK = HEXTORAW('" + m_inspID + "')", "");
            if (inspections == null)
            {
                inspections = new LSINSP[] { };
            }

            
            // m_lsID comes from the first inspection's lateral section key; without an inspection
            // it keeps its earlier value.
            if (inspections.Length > 0)
            {
                m_lsID = new Guid(inspections[0].INS_LateralSection_FK.ToString());
            }
            LS[] lss = m_generalPrintSettings.Project.LSS("T.OBJ_PK = HEXTORAW('" + m_lsID + "')", (string)null);
            if (lss == null)
            {
                lss = new LS[] { };
            } 



            // Joins project to lateral section and lateral section to its inspection, keeping only
            // the row for m_inspID.
            var projSecSecInspQuery =
                projects.Join(lss,
                    proj => proj.PRJ_PK,
                    ls => ls.OBJ_Project_FK,
                    (proj, ls) => new { proj, ls })
                    .Join(inspections,
                        c => c.ls.OBJ_PK,
                        insp => insp.INS_LateralSection_FK,
                        (c, insp) => new { c, insp })
                        .Where(c => c.insp.INS_PK == m_inspID)
                        .Select(c => new { proj = c.c.proj, ls = c.c.ls, insp = c.insp });

            m_tblProject = projSecSecInspQuery.CopyEntityObjectToDataTable("T",
                 "PRJ_PK", "PRJ_Number", "PRJ_Name", "PRJ_DefTemplate_REF");

            Guid templateID = new Guid();

            if (inspections.Length > 0)
            {
                templateID = new Guid(inspections[0].INS_Template_REF.ToString());
            }
            SysTemplate tpl = m_generalPrintSettings.CommonSystemDatabase.FindSysTemplateByPK(templateID);

            // Class name passed to GetWorkingClasses when the template is invalid or names no
            // default lateral class.
            string classNames = "Schaeden";

            if (tpl.IsValid())
            {
                if (!string.IsNullOrEmpty(tpl.Data.TPL_DefaultLatClassName))
                {
                    classNames = tpl.Data.TPL_DefaultLatClassName;
                }
            }

            USRCLASS[] classes = m_generalPrintSettings.CommonSystemDatabase.GetWorkingClasses(templateID, m_generalPrintSettings.CommonUserDatabase, classNames, null);

            var classesQuery = classes
                .Where(cls => cls.CLASS_NumberFrom != null)
                .OrderBy(cls => cls.CLASS_NumberFrom)
                .Select(cls => new { cls });

            m_tblClass = classesQuery.CopyEntityObjectToDataTable("T",
                 "CLASS_REF");

            DataColumn c1 = new DataColumn();
            c1.ColumnName = "ColourDec";
            c1.DataType = Type.GetType("System.Int32");
            m_tblClass.Columns.Add(c1);

            // Same colour conversion as in the other two preparation methods.
            for (int i = 0; i < m_tblClass.Rows.Count; i++)
            {
                if (m_tblClass.Rows[i]["CLASS_DefViewColour"] != DBNull.Value)
                {
                    int colourARGB = (int)m_tblClass.Rows[i]["CLASS_DefViewColour"];

                    if (colourARGB == Color.White.ToArgb()) //White
                    {
                        colourARGB = Color.Black.ToArgb();

                        Color myColor = Color.FromArgb(colourARGB);
                        int colourRGB = myColor.R + myColor.G * 256 + myColor.B * 256 * 256; //RRGGBB...
                        m_tblClass.Rows[i]["ColourDec"] = colourRGB;
                    }
                    else
                    {
                        Color myColor = Color.FromArgb(colourARGB);
                        int colourRGB = myColor.R + myColor.G * 256 + myColor.B * 256 * 256; //RRGGBB...
                        m_tblClass.Rows[i]["ColourDec"] = colourRGB;
                    }
                }
                else
                {
                    m_tblClass.Rows[i]["ColourDec"] = 0;
                }

            }

            m_dsClass.Tables.Add(m_tblProject);
            m_dsClass.Tables.Add(m_tblClass);

            DataRelation relClass = new DataRelation(@"Relation1", m_tblProject.Columns["PRJ_PK"], m_tblClass.Columns["CLASS_REF"], false);
            m_dsClass.Relations.Add(relClass);


            // Like the node path, this needs at least one joined project row, or Rows[0] throws.
            Guid template_REF = new Guid(m_tblProject.Rows[0]["PRJ_DefTemplate_REF"].ToString());
            m_generalPrintSettings.ProjectTemplateColumns = m_generalPrintSettings.CommonSystemDatabase.GetWorkingTemplateForReports(template_REF, m_generalPrintSettings.CommonUserDatabase);
           
            return true;
        }

        /// <summary>
        /// Writes general report variables into m_LL, so in GenerateReport it must run after the
        /// engine is created. ProjectDataRoot always ends with a backslash, e.g. root X gives
        /// X\Images\.
        /// </summary>
        private void AddVariables()
        {
            if (!m_generalPrintSettings.PaperA4)
            {
                m_LL.Variables.Add("IsA4", true);
            }
            else
            {
                m_LL.Variables.Add("IsA4", false);
            }

            // Path.Combine starts over at any later part that begins with a separator, so the
            // trailing "\\" for ProjectDataRoot is appended after the combine.
            m_LL.Variables.Add("CommonDataRoot", Path.Combine(new string[] { m_generalPrintSettings.CommonDataRoot, "Reports", "ValvaRiaData\\CompanyLogo.png" }));
            m_LL.Variables.Add("ProjectDataRoot", Path.Combine(new string[] { m_generalPrintSettings.ProjectRootFolder, "Images" }) + "\\");
            m_LL.Variables.Add("IsDemoMode", m_generalPrintSettings.IsDemoMode);
        }

        /// <summary>
        /// Copies PaperA4 from the settings into m_printOptions; GeneralPrintSettings must be set
        /// first, and GenerateReport calls this before anything else.
        /// </summary>
        public void SetPrintingOptions()
        {
            m_printOptions.printA4 = m_generalPrintSettings.PaperA4;

        }



        /// <summary>
        /// For each of three participant roles, it finds the inspection's participant link, loads
        /// that participant and turns the returned contact header table into List &amp; Label
        /// variables named role_column. For example, a column X gives OWNER_X. Node legends (type
        /// 2) read node links, all other types section links. It always returns true.
        /// </summary>
        private bool PrepareContacts()
        {
            string tmpPRFilter = "";
            string sReportTable = "";

            // The loop index only selects a pair per role: tmpPRFilter is placed in the link query
            // and passed to GetContactHeader, and sReportTable becomes the variable-name prefix.
            for (int i = 0; i < 3; i++)
            {
                switch (i)
                {
                    case 0:
                        tmpPRFilter = "O.OBJ_PK";
                        sReportTable = "OWNER";
                        break;
                    case 1:
                        tmpPRFilter = "PR.PRJ_Client_FK";
                        sReportTable = "PROJECTOR";
                        break;
                    case 2:
                        tmpPRFilter = "PR.PRJ_Performer_FK";
                        sReportTable = "PERFORMER";
                        break;
                }

                DataTable tblRL = new DataTable();

                // Starts empty, so GetContactHeader still receives an array when no link or
                // participant is found.
                PARTICIPANT[] partipants = new PARTICIPANT[] { };
                if (m_legendType.Equals(2))
                {
                    NODPX[] nodpx = m_generalPrintSettings.CommonUserDatabase.NODPXS("T.OPX_CRModule_REF = HEXTORAW('" 
                        + m_inspID+ "') and T.OPX_ParticipantRole_REF = HEXTORAW('"
                        + tmpPRFilter + "')", "", 0, 1);

                    // Only the first link returned is used to look up the participant.
                    if (nodpx.Length > 0)
                    {
                        NODPX tmpNodPX = nodpx[0];
                        partipants = m_generalPrintSettings.CommonUserDatabase.PARTICIPANTS("T.OBJ_PK = HEXTORAW('" + tmpNodPX.OPX_Participant_REF + "')", "SCH_Time", 0, 1);
                    }
                }
                else
                {
                    SECPX[] secpx = m_generalPrintSettings.CommonUserDatabase.SECPXS("T.OPX_CRModule_REF = HEXTORAW('"
                        + m_inspID + "') and T.OPX_ParticipantRole_REF = HEXTORAW('"
                        + tmpPRFilter + "')", "", 0, 1);

                    if (secpx.Length > 0)
                    {
                        SECPX tmpSecPX = secpx[0];
                        partipants = m_generalPrintSettings.CommonUserDatabase.PARTICIPANTS("T.OBJ_PK = HEXTORAW('" + tmpSecPX.OPX_Participant_REF + "')", "SCH_Time", 0, 1);
                    }
                }
                

                tblRL = m_generalPrintSettings.GetContactHeader(tmpPRFilter, sReportTable, partipants);

                // A header with rows yields the first row's values. A header without rows still
                // declares every column with an empty string, so the variables exist in both
                // cases.
                if (tblRL != null)
                {
                    if (tblRL.Rows.Count > 0)
                    {
                        for (int j = 0; j < tblRL.Columns.Count; j++)
                        {
                            m_LL.Variables.Add(sReportTable + "_" + tblRL.Columns[j].ColumnName, tblRL.Rows[0][j].ToString());
                        }
                    }
                    else
                    {
                        for (int j = 0; j < tblRL.Columns.Count; j++)
                        {
                            m_LL.Variables.Add(sReportTable + "_" + tblRL.Columns[j].ColumnName, "");
                        }
                    }
                }
                else
                {
                    // When no contact table comes back, this loop runs over an empty table, so it
                    // adds no variables.
                    tblRL = new DataTable();
                    for (int j = 0; j < tblRL.Columns.Count; j++)
                    {
                        m_LL.Variables.Add(sReportTable + "_" + tblRL.Columns[j].ColumnName, "");
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Prepares data, configures List &amp; Label, then opens the designer, prints, or exports
        /// a preview. It returns false when preparation fails or when, outside design mode, the
        /// standard-prefixed template file does not exist. Otherwise it returns true, including
        /// when a ListLabelException from Design or Print is caught.
        /// </summary>
        public bool GenerateReport(bool designTemplate, bool createPreview, string reportTitle)
        {
            SetPrintingOptions();

            // Legend type 2 uses node data; every other type, including lateral type 3, goes
            // through PrepareDataSet.
            if (m_legendType.Equals(2))
            {
                if (!PrepareNodeDataSet(designTemplate))
                {
                    return false;
                }
            }
            else
            {
                if (!PrepareDataSet(designTemplate))
                {
                    return false;
                }
            }

            // The engine is created only after the data is ready. Binding, contacts and variables
            // below all write into this m_LL, so they cannot move above this line.
            m_LLMain = new LLMain(m_generalPrintSettings);
            m_LL = m_LLMain.LL;

            // set connection and data members (= bind to data)
            m_LL.SetDataBinding(m_dsClass, "");

            // AsFields exposes the parent project table's columns as fields of the class rows, and
            // AddVarsToFields makes the variables usable as fields as well.
            m_LL.AutoMasterMode = LlAutoMasterMode.AsFields;
            m_LL.AddVarsToFields = true;


            PrepareContacts();

            AddVariables();


            m_LL.Variables.Add("ReportTitle", reportTitle);

            // A random number prefixes the working-copy and preview file names to keep names from
            // separate runs apart, e.g. 1804289383_Legend.rpt.
            int iPID = PrintSettings.rand.Next();
            
            // open existent project file
            String projectFileName; //inputFile
            String outputFileName; //outputFile

            // create project wizard
            using (ProjectList projectWizard = new ProjectList(m_LL))
            {
                // Designing edits the source template itself; the output name is still computed,
                // though only print and preview use it.
                if (designTemplate)
                {
                    projectFileName = Path.Combine(m_generalPrintSettings.SourceReportPath, m_reportFile);
                    outputFileName = Path.Combine(m_generalPrintSettings.OutputReportPath, iPID
                        + "_"
                        + m_reportFile);
                }
                else
                {
                    //Try to get from standard usr definitions
                    string strTypeDefinitionPref = "";
                   
                    // Printing picks a standard-specific template. It uses the standard name
                    // stored for this inspection (PR_Stand_REF for nodes, LS_Stand_REF for
                    // laterals, SEC_MasterStand_REF otherwise), or the default standard when that
                    // name is empty. For example, standard X and report file Legend.rpt open
                    // X_Legend.rpt, while the copy is named <random>_Legend.rpt without the
                    // prefix.
                    if (m_legendType.Equals(2))
                    {
                        strTypeDefinitionPref = m_generalPrintSettings.GetStandardName(m_inspID, "PR_Stand_REF");

                        if (strTypeDefinitionPref.Equals(""))
                        {
                            strTypeDefinitionPref = m_generalPrintSettings.GetDefaultNODStandard();
                        }   
                    }
                    else if (m_legendType.Equals(3))
                    {
                        strTypeDefinitionPref = m_generalPrintSettings.GetStandardName(m_inspID, "LS_Stand_REF");

                        if (strTypeDefinitionPref.Equals(""))
                        {
                            strTypeDefinitionPref = m_generalPrintSettings.GetDefaultLATStandard();
                        }
                    }
                    else
                    {
                        strTypeDefinitionPref = m_generalPrintSettings.GetStandardName(m_inspID, "SEC_MasterStand_REF");

                        if (strTypeDefinitionPref.Equals(""))
                        {
                            strTypeDefinitionPref = m_generalPrintSettings.GetDefaultSECStandard();
                        }   

                    }
                    projectFileName = Path.Combine(m_generalPrintSettings.SourceReportPath, strTypeDefinitionPref + "_" + m_reportFile);
                    outputFileName = Path.Combine(m_generalPrintSettings.OutputReportPath, iPID
                      + "_"
                      + m_reportFile);
                }
                

                FileInfo fiTemplateFile = new FileInfo(projectFileName);
                m_reportTemplateFullPath = fiTemplateFile.Name;

                if (designTemplate)
                {
                    //make file editable

                    // Get the file attributes for the file
                    FileAttributes attributes = File.GetAttributes(projectFileName);

                    // Clears the read-only bit, so the ReadWrite open and the Save below can
                    // write; the attributes are written back either way.
                    if ((attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                    {
                        // Make the file RW
                        attributes = attributes & ~FileAttributes.ReadOnly;
                    }

                    // set attribute: RW
                    File.SetAttributes(projectFileName, attributes);

                    projectWizard.Open(projectFileName, LlDomFileMode.Open, LlDomAccessMode.ReadWrite);

                    // AutoProjectFile points List & Label at the same file the DOM edits and
                    // saves, so the designer opens the edited template.
                    m_LL.AutoProjectFile = projectFileName;
                }
                else
                {
                    // Works on a copy in the output folder, created if needed and overwriting any
                    // file with that name, so printing opens and saves only the copy, not the
                    // source template.
                    if (File.Exists(projectFileName))
                    {
                        if (!Directory.Exists(m_generalPrintSettings.OutputReportPath))
                        {
                            Directory.CreateDirectory(m_generalPrintSettings.OutputReportPath);
                        }
                        System.IO.File.Copy(projectFileName, outputFileName, true);

                        // Get the file attributes for the file
                        FileAttributes attributes = File.GetAttributes(outputFileName);

                        if ((attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                        {
                            // Make the file RW
                            attributes = attributes & ~FileAttributes.ReadOnly;
                        }

                        // set attribute: RW
                        File.SetAttributes(outputFileName, attributes);
                        projectWizard.Open(outputFileName, LlDomFileMode.Open, LlDomAccessMode.ReadWrite);
                    }
                    else
                    {
                        // A missing template ends the run with false after the project list and
                        // the engine are disposed.
                        projectWizard.Dispose();
                        m_LL.Dispose(); return false;
                    }
                        

                    m_LL.AutoProjectFile = outputFileName;
                }

                // Only the first region is adjusted, so the project needs at least one region. It
                // forces A4, then sets the paper to A3 when PaperA4 is false and to A4 otherwise.
                combit.ListLabel18.Dom.Region ro1 = projectWizard.Regions[0];
                ro1.ForcePaperFormat = "A4";
                if (!m_generalPrintSettings.PaperA4)
                {
                    ro1.Paper.Format = "A3";
                }
                else
                {
                    ro1.Paper.Format = "A4";
                }

                CollectionObjectBases projectObjects = projectWizard.Objects;
                // PrintPageNumber is applied to the project objects only outside design mode.
                if (!designTemplate)
                {
                    m_LLMain.PrintPageNumber(projectObjects, null);
                }

                // save project file
                projectWizard.Save();
            }

            if (designTemplate)
            {
                // design project
                try
                {
                    // The designer opens directly on AutoProjectFile without a file selection
                    // dialog; the engine is disposed whether or not Design throws.
                    m_LL.AutoShowSelectFile = false;
                    m_LL.DesignerWorkspace.Caption = "Template Designer";
                    m_LL.Design();

                }
                catch (ListLabelException ex1) { }
                finally { m_LL.Dispose(); }
            }
            else
            {
                if (!createPreview)
                {
                    // print without preview
                    try
                    {
                        // Prints without the file and print-option dialogs; the engine is disposed
                        // afterwards, even when Print throws.
                        m_LL.AutoShowSelectFile = false;
                        m_LL.AutoShowPrintOptions = false;
                        m_LL.ExportOptions.Add(LlExportOption.ExportQuiet, "false"); //allow print settings
                        m_LL.Print();
                    }
                    catch (ListLabelException ex1) { }
                    finally { m_LL.Dispose(); }
                }
                else
                {
                    // preview project

                    try
                    {
                        string _strPreviewPath = m_generalPrintSettings.OutputPreviewPath;

                        if (!Directory.Exists(_strPreviewPath))
                        {
                            Directory.CreateDirectory(_strPreviewPath);
                        }

                        string sPreviewFile = "";
                        // The preview name reflects the legend type, e.g.
                        // preview_node_<random>.lla for type 2, and preview_section_<random>.lla
                        // for any type other than 2 and 3.
                        if (m_legendType.Equals(2))
                        {
                            sPreviewFile = @"preview_node_" + iPID + ".lla";
                        }
                        else if (m_legendType.Equals(3))
                        {
                            sPreviewFile = @"preview_lateral_" + iPID + ".lla";
                        }
                        else
                        {
                            sPreviewFile = @"preview_section_" + iPID + ".lla";
                        }

                        m_LL.AutoShowSelectFile = false;
                        m_LL.AutoShowPrintOptions = false;
                        m_LL.ExportOptions.Add(LlExportOption.ExportQuiet, "false"); //allow print settings
                        // These options send the export to the preview folder under the chosen
                        // name, and the box type turns off List & Label's progress box. Print
                        // below therefore writes the file that is reopened right after it.
                        m_LL.ExportOptions.Add(LlExportOption.ExportFile, sPreviewFile); //output file
                        m_LL.ExportOptions.Add(LlExportOption.ExportPath, _strPreviewPath); //output path
                        m_LL.ExportOptions.Add(LlExportOption.ExportShowResult, "lla");
                        m_LL.AutoBoxType = LlBoxType.None;


                        m_LL.Print();


                        //open lla
                        using (PreviewFile pf = new PreviewFile(Path.Combine(_strPreviewPath, sPreviewFile)))
                        {

                            //get the number of preview pages
                            PrintSettings.previewPageNumber += pf.Count;
                            // PrintSettings keeps these counters and lists statically, so page
                            // counts and file names add up across every preview generated in the
                            // process.
                            PrintSettings.previewFilesList.Add(pf.Filename);

                            PrintSettings.previewFilesListPerObject.Add(pf.Filename);
                        }

                    }
                    finally { m_LL.Dispose(); }

                    // After a preview, the working copy and its companion files are removed. Each
                    // companion name replaces ".rpt" in the output name, e.g. 123_Legend.rpt gives
                    // 123_Legend.lst, .lsp and .lsi. Plain print runs leave the working copy in
                    // place.
                    if (File.Exists(outputFileName))
                    {
                        File.Delete(outputFileName);
                    }


                    if (File.Exists(outputFileName.Replace(".rpt", ".lst")))
                    {
                        File.Delete(outputFileName.Replace(".rpt", ".lst"));
                    }

                    if (File.Exists(outputFileName.Replace(".rpt", ".lsp")))
                    {
                        File.Delete(outputFileName.Replace(".rpt", ".lsp"));
                    }

                    if (File.Exists(outputFileName.Replace(".rpt", ".lsi")))
                    {
                        File.Delete(outputFileName.Replace(".rpt", ".lsi"));
                    }

                }
            }

            return true;
        }

    }
}

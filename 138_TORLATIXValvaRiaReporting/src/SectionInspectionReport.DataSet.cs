/*
 * Builds the in-memory data behind the section inspection print report. PrepareDataSet reads the
 * project, section and inspection rows for m_inspID. In template design mode with no inspection
 * set, it creates a placeholder section and inspection with fresh Guids instead. It then loads the
 * inspection's observations with thumbnail and schema image paths, four kinds of statistics joined
 * into one Stat table, and the working classes with a display colour. Results land in member
 * fields and in m_generalPrintSettings, so they are only usable after this method has run;
 * m_inspID and m_secID are both read and may be overwritten here.
 */
using System;
using System.Data;
using System.Linq;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Business;

namespace TORLATIX.ValvaRia.Reporting
{
    public partial class SectionInspectionReport
    {
        /// <summary>
        /// Load the print report data.
        /// </summary>
        private void PrepareDataSet(bool designTemplate = false)
        {
            // column is reused for every extra DataColumn below; each use creates a new instance
            // first, because a DataColumn can belong to only one table.
            DataColumn column;

            // Looks up the current project through a filter expression built from ProjectID;
            // PRJ_PK must match it.
            var tblProjects = m_generalPrintSettings.CommonUserDatabase.PROJECTS("PRJ_PK='" + m_generalPrintSettings.ProjectID + "'", "");
            if (tblProjects.Length == 0)
            {
                tblProjects = new PROJECT[] { };
            }

            // Both arrays start empty and are filled by one of the two branches below, so the
            // later joins and the tblSecInsp.Length check always see an array.
            SECINSP[] tblSecInsp = new SECINSP[] { };
            SECTION[] tblSectSection = new SECTION[] { };

            // new Guid() equals Guid.Empty, so the design branch runs only when no inspection ID
            // has been set.
            Guid tmpID = new Guid();
            if (designTemplate && (m_inspID == tmpID))
            {
                // The fresh Guids give a placeholder section and inspection that point to each
                // other and to the current project by key, so the designer gets data to lay out
                // without a stored inspection.
                m_inspID = System.Guid.NewGuid();
                m_secID = System.Guid.NewGuid();
                tblSectSection = new SECTION[]{
                    new SECTION()
                    {
                        OBJ_PK = m_secID,
                        OBJ_Project_FK = m_generalPrintSettings.ProjectID
                    }
                };

                SECINSP secInsp = new SECINSP()
                {
                    INS_PK = m_inspID,
                    INS_Section_FK = m_secID
                };
                // The template reference is copied from the first JOB entity; with no JOB,
                // INS_Template_REF stays unset and templateFK below remains Guid.Empty.
                var job = m_generalPrintSettings.CommonUserDatabase.Entity.JOB.FirstOrDefault();
                if(job!=null)
                {
                    secInsp.INS_Template_REF = job.JOB_DefSectionTpl_REF;
                }

                tblSecInsp = new SECINSP[]{
                    secInsp
               };
            }
            else
            {
                // On the normal path, m_secID is derived from the stored inspection's
                // INS_Section_FK rather than taken from its previous value.
                tblSecInsp = m_generalPrintSettings.CommonUserDatabase.SECINSPS("INS_PK='" + m_inspID + "'", "");
                if (tblSecInsp.Length == 0)
                {
                    // With no inspection found, m_secID is reset to Guid.Empty and the section
                    // query below filters on that value.
                    m_secID = default(Guid);
                    tblSecInsp = new SECINSP[] { };
                }
                else
                {
                    Guid tmp = new Guid();
                    tmp = tblSecInsp[0].INS_Section_FK;
                    m_secID = new System.Guid(tmp.ToString());
                }

                // Sections are read from the Project object rather than CommonUserDatabase, and
                // this call takes a single filter argument.
                tblSectSection = m_generalPrintSettings.Project.SECTIONS("OBJ_PK='" + m_secID + "'");
                if (tblSectSection.Length == 0)
                {
                    tblSectSection = new SECTION[] { };
                }
            }

            // Inner joins project to section on the project key and section to inspection on the
            // section key. The where clause keeps only pairs whose inspection's linked section has
            // the same project. Any empty input makes the result empty, so m_tblSectionInspection
            // can have zero rows.
            var x = from prjSecInsp in (from tblProject1 in tblProjects
                                        join tblSection1 in tblSectSection on tblProject1.PRJ_PK equals tblSection1.OBJ_Project_FK
                                        select new { tblProject1, tblSection1 })
                    join tblSecInsp1 in tblSecInsp on prjSecInsp.tblSection1.OBJ_PK equals tblSecInsp1.INS_Section_FK
                    where prjSecInsp.tblSection1.OBJ_Project_FK == tblSecInsp1.Data.SECTION.OBJ_Project_FK
                    select new { prjSecInsp.tblProject1, prjSecInsp.tblSection1, tblSecInsp1 };

            // Flattens the joined objects into a DataTable named SectionInspection. Its OBJ_PK
            // column feeds the relation and its PRJ_DataPath column feeds the image path below.
            m_tblSectionInspection = x.CopyEntityObjectToDataTable("SectionInspection", "PRJ_PK", "OBJ_PK", "INS_PK", "INS_Section_FK");

            // Observations are matched by OBS_SecInsp_REF, with a second condition on
            // OBS_EditFlag; a null result is turned into an empty array.
            SECOBS[] tblNoteEntries = m_generalPrintSettings.CommonUserDatabase.SECOBSS("OBS_SecInsp_REF='" + m_inspID + "'", "OBS_EditFlag <> '-1'");
            if (tblNoteEntries == null)
            {
                tblNoteEntries = new SECOBS[0];
            }

            m_tblObservations = tblNoteEntries.CopyEntityObjectToDataTable("Observation", "OBS_PK");

            //Create additional columns for images

            column = new DataColumn();
            // The four string columns added here are filled by the loop below and stay DBNull for
            // observations without matching media.
            column.ColumnName = "OBS_PictureMin";
            {
                var withBlock = column;
                withBlock.DataType = Type.GetType("System.String");
            }
            m_tblObservations.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName = "OBS_SchemaMin";
            {
                var withBlock = column;
                withBlock.DataType = Type.GetType("System.String");
            }
            m_tblObservations.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName = "OMM_PictureFile";
            {
                var withBlock = column;
                withBlock.DataType = Type.GetType("System.String");
            }
            m_tblObservations.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName = "OMM_SchemaFile";
            {
                var withBlock = column;
                withBlock.DataType = Type.GetType("System.String");
            }
            m_tblObservations.Columns.Add(column);

            //Load path to images
            string imagePath = (m_tblSectionInspection.Rows.Count > 0 ? m_tblSectionInspection.Rows[0]["PRJ_DataPath"] : "") + @"\Presentation\";

            // imagePath is the first section inspection row's PRJ_DataPath plus \Presentation\, or
            // just \Presentation\ when there is no row. Each image path adds the observation key
            // as a folder, for example DataPath\Presentation\OBS_PK\file. intI is reused later by
            // the class loop.
            var intI = 0;

            for (intI = 0; intI < m_tblObservations.Rows.Count; intI++)
            {
                var obsID = new Guid(m_tblObservations.Rows[intI]["OBS_PK"].ToString());
                SECOBSMM[] setObsMedia = new SECOBSMM[0];
                // The LIKE pattern matches file names ending in min.jpg; when several match, only
                // the first is used.
                setObsMedia = m_generalPrintSettings.CommonUserDatabase.SECOBSMMS("OMM_Observation_REF='" + obsID + "' and OMM_FileName like '%min.jpg'", "");

                if (setObsMedia.Length > 0)
                {
                    // The full path goes to OBS_PictureMin, and the bare file name, or "" if null,
                    // goes to OMM_PictureFile.
                    m_tblObservations.Rows[intI]["OBS_PictureMin"] = imagePath + m_tblObservations.Rows[intI]["OBS_PK"] + @"\" + setObsMedia[0].OMM_FileName;
                    m_tblObservations.Rows[intI]["OMM_PictureFile"] = setObsMedia[0].OMM_FileName ?? "";
                }

                // The same lookup for names ending in schema.gif fills the two schema columns.
                setObsMedia = m_generalPrintSettings.CommonUserDatabase.SECOBSMMS("OMM_Observation_REF='" + obsID + "' and OMM_FileName like '%schema.gif'", "");

                if (setObsMedia.Length > 0)
                {
                    m_tblObservations.Rows[intI]["OBS_SchemaMin"] = imagePath + m_tblObservations.Rows[intI]["OBS_PK"] + @"\" + setObsMedia[0].OMM_FileName;
                    m_tblObservations.Rows[intI]["OMM_SchemaFile"] = setObsMedia[0].OMM_FileName ?? "";
                }

            }

            // The four statistics sets for the inspection differ only by STA_Type.
            SECSTAT[] tblInspectionStats = m_generalPrintSettings.CommonUserDatabase.SECSTATS("STA_Inspection_FK ='" + m_inspID + "' and STA_Type ='SECINS_STAT'", "");
            SECSTAT[] tblSectorStats = m_generalPrintSettings.CommonUserDatabase.SECSTATS("STA_Inspection_FK ='" + m_inspID + "' and STA_Type ='SECINS_SECT'", "");
            SECSTAT[] tblLengthStats = m_generalPrintSettings.CommonUserDatabase.SECSTATS("STA_Inspection_FK ='" + m_inspID + "' and STA_Type ='SECINS_LENG'", "");
            SECSTAT[] tblMassStats = m_generalPrintSettings.CommonUserDatabase.SECSTATS("STA_Inspection_FK ='" + m_inspID + "' and STA_Type = 'SECINS_MASC'", "");
            if (tblInspectionStats == null)
            {
                tblInspectionStats = new SECSTAT[] { };
            }
            if (tblSectorStats == null)
            {
                tblSectorStats = new SECSTAT[] { };
            }
            if (tblLengthStats == null)
            {
                tblLengthStats = new SECSTAT[] { };
            }
            if (tblMassStats == null)
            {
                tblMassStats = new SECSTAT[] { };
            }
            // Each empty set gets one placeholder SECSTAT that carries only the inspection key.
            // Without it, the chain of inner joins below would drop the inspection from m_tblStat;
            // with it, an existing inspection yields at least one Stat row.
            if (tblInspectionStats.Length == 0)
            {
                var tmp = new SECSTAT
                {
                    STA_Inspection_FK = m_inspID,
                };

                tblInspectionStats = new SECSTAT[] { tmp };
            }

            if (tblSectorStats.Length == 0)
            {
                var tmp = new SECSTAT
                {
                    STA_Inspection_FK = m_inspID,
                };

                tblSectorStats = new SECSTAT[] { tmp };
            }

            if (tblLengthStats.Length == 0)
            {
                var tmp = new SECSTAT
                {
                    STA_Inspection_FK = m_inspID,
                };

                tblLengthStats = new SECSTAT[] { tmp };
            }

            if (tblMassStats.Length == 0)
            {
                var tmp = new SECSTAT
                {
                    STA_Inspection_FK = m_inspID,
                };

                tblMassStats = new SECSTAT[] { tmp };
            }

            //create stats

            var combine = from secp1 in (from secp in (from secp in (from secp in tblSecInsp
                                                                     join secs1 in tblInspectionStats on secp.INS_PK equals secs1.STA_Inspection_FK
                                                                     select new { secp, secs1 })
                                                       join secs2 in tblSectorStats on secp.secp.INS_PK equals secs2.STA_Inspection_FK
                                                       select new { secp.secp, secp.secs1, secs2 })
                                         join secs3 in tblLengthStats on secp.secs2.STA_Inspection_FK equals secs3.STA_Inspection_FK
                                         select new { secp.secp, secp.secs1, secp.secs2, secs3 })
                          join secs4 in tblMassStats on secp1.secs3.STA_Inspection_FK equals secs4.STA_Inspection_FK
                          select new { secp1.secp, secp1.secs1, secp1.secs2, secp1.secs3, secs4 };


            // All four joins use the same inspection key, so the rows multiply. One inspection
            // with 1 status row, 2 sector rows, 3 length rows and 1 mass row gives 1×2×3×1 = 6
            // Stat rows.
            m_tblStat = combine.CopyEntityObjectToDataTable("Stat", null);

            // Only the section inspection and observation tables go into m_dsSECINSP; the stats
            // and class tables stay in their own fields.
            m_dsSECINSP = new DataSet();
            m_dsSECINSP.Tables.Add(m_tblSectionInspection);
            m_dsSECINSP.Tables.Add(m_tblObservations);

            // Links section rows to observations by OBJ_PK and OBS_Section_FK, and both columns
            // must exist in the copied tables. Passing false creates no constraints, so
            // observations with no matching section do not make the add fail.
            m_dsSECINSP.Relations.Add(new DataRelation(
                "rSectionInspectionObservations",
                m_tblSectionInspection.Columns["OBJ_PK"],
                m_tblObservations.Columns["OBS_Section_FK"],
                false));


            // templateFK stays Guid.Empty when there is no inspection or its template reference is
            // null; otherwise it is rebuilt from the string form of INS_Template_REF.
            Guid templateFK = new Guid();
            if (tblSecInsp.Length > 0)
            {
                templateFK = tblSecInsp[0].INS_Template_REF == null ? default(Guid) : new System.Guid(tblSecInsp[0].INS_Template_REF.ToString());
            }

            SysTemplate template = m_generalPrintSettings.CommonSystemDatabase.FindSysTemplateByPK(templateFK);

            var defSecClassName = "Sect";

            // A valid template with a non-empty TPL_DefaultSecClassName replaces the default class
            // name "Sect".
            if (BaseObjects.IsValid(template))
            {
                if (!String.IsNullOrEmpty(template.Data.TPL_DefaultSecClassName))
                {
                    defSecClassName = template.Data.TPL_DefaultSecClassName;
                }
            }
            // Classes are filtered of deleted entries and sorted by CLA_Sorting twice. ls wraps
            // each class in an anonymous object for the DataTable copy, while tmpClasses keeps the
            // plain objects for m_classColours.
            var classes = m_generalPrintSettings.CommonSystemDatabase.GetWorkingClasses(templateFK, m_generalPrintSettings.CommonUserDatabase, defSecClassName);
            var ls = (from c in classes
                      where !c.CLA_Deleted
                      orderby c.CLA_Sorting
                      select new { c });

            var tmpClasses = (from c in classes
                              where !c.CLA_Deleted
                              orderby c.CLA_Sorting
                              select c).ToArray();
            m_classColours = tmpClasses;

            m_tblClass = ls.CopyEntityObjectToDataTable("Class", "CLA_PK");
            column = new DataColumn();
            column.ColumnName = "CLA_DisplayColour";
            {
                var withBlock = column;
                withBlock.DataType = Type.GetType("System.Int64");
            }
            m_tblClass.Columns.Add(column);

            for (intI = 0; intI < m_tblClass.Rows.Count; intI++)
            {
                // CLA_Colour must hold a boxed int for the cast. White becomes black, then the
                // colour is packed as R + G*256 + B*65536, which drops alpha. Pure red gives 255
                // and pure blue 255*65536 = 16711680. White, black and a missing colour all end up
                // as 0.
                if (m_tblClass.Rows[intI]["CLA_Colour"] != null && m_tblClass.Rows[intI]["CLA_Colour"] != DBNull.Value)
                {
                    var clr = (int)m_tblClass.Rows[intI]["CLA_Colour"];
                    if (clr == System.Drawing.Color.White.ToArgb())
                    {
                        clr = System.Drawing.Color.Black.ToArgb();
                        var color = System.Drawing.Color.FromArgb(clr);
                        var dissClr = color.R + color.G * 256 + color.B * 256 * 256;
                        m_tblClass.Rows[intI]["CLA_DisplayColour"] = dissClr;
                    }

                    else
                    {
                        var color = System.Drawing.Color.FromArgb(clr);
                        var dissClr = color.R + color.G * 256 + color.B * 256 * 256;
                        m_tblClass.Rows[intI]["CLA_DisplayColour"] = dissClr;
                    }
                }
                else
                {
                    m_tblClass.Rows[intI]["CLA_DisplayColour"] = 0;
                }

            }

            // The class table is published as the same instance held in m_tblClass. The last step
            // fetches SECINSP template columns for m_inspID, which in design mode is the
            // placeholder Guid.
            m_generalPrintSettings.TblClass = m_tblClass;

            //Load SectionTemplate columns
            m_generalPrintSettings.SectionTemplateColumns = m_generalPrintSettings.GetTemplatePerObjectType(m_inspID, "SECINSP");
        }
    }
}

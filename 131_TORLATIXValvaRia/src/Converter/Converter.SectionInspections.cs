/*
 * Converts the source inspection rows of one section or lateral into new target inspections, one
 * per SI_T row, each with its dependent records. ConvertSI_T reads the rows in SI_Counter order,
 * creates an inspection for each and fills it from mapped columns, state flags, job, participants,
 * drawing, catalog, template, operators, equipment and statistics, then inserts it. Only after
 * that insert does it call ConvertInclination, ConvertSO_T and CreateHistory. Along the way it
 * reads converter state such as m_job, m_jobsList and m_drawings and adds to the m_loadedCatalogs
 * cache. ConvertInclination turns a source inclination file into a measurement with numbered
 * points, then either copies the file or writes an xcopy line for a batch.
 */
using TORLATIX.Core;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Database;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;

namespace TORLATIX.ValvaRia.Converter
{
  public partial class Converter : BaseConverter
  {
    /// <summary>
    /// Returns true once the SI_T rows were read to the end, and false when the conversion is
    /// switched off or a setup step fails. The arrays are read by fixed index: defaultType needs
    /// five entries, statType two, and histType and the others passed on as needed.
    /// </summary>
    private bool ConvertSI_T(
      bool convertLaterals,
      string[] defaultType,
      string[] mediaType,
      string[] statType,
      string[] histType,
      string[] obsStatType,
      BaseObjects sectionOrLateral,
      string mediaSubDir,
      string mediaPrefix,
      BaseReader parentReader)
    {
      // With m_convertSI_T off nothing is read and the method falls through to return false.
      if (m_convertSI_T)
      {
        // str1 holds the key built for the current row's inspection.
        string str1 = "";
        string str2;
        int objType = 0;
        // objType is 1 for a Section and 2 otherwise; only the Section branch creates an inspection,
        // so for any other object every row is skipped.
        if (((object)sectionOrLateral).GetType().Equals(typeof(Section)))
          objType = 1;
        else
          objType = 2;
        ProgressMessage("...", Color.Black, FontStyle.Regular, 0);
        // baseObjects keeps the last inspection created, so error logs name it; it is null until
        // the first row produces one.
        BaseObjects baseObjects = null;
        BaseReader enumeratorV8 = null;
        try
        {
          // The SECINSP mapping rows are fetched once and reused by CopyRow for every row.
          DataRow[] mappedRows = m_mapping.MappedRows("SI_T.SECINSP", "", "");
          // If no reader is created the method skips to the final return false.
          enumeratorV8 = m_v8Connector.CreateReader();
          if (enumeratorV8 != null)
          {
            Dictionary<string, BaseReader.FieldProperty> mappingInfo = new Dictionary<string, BaseReader.FieldProperty>();
            string query;
            // The Oracle query wraps the key in square brackets and passes the whole text through
            // CoreLib.UCase, while the other source quotes the key as is. The {0} placeholder is
            // left unfilled and handed to PrepareMapping together with the table name SI_T.
            if (m_sourceIsOracle)
              query = CoreLib.UCase((object)("SELECT * FROM {0} WHERE (SI_Section_ID = '[" + sectionOrLateral.PrimaryKey.ToString() + "]') ORDER BY SI_Counter"));
            else
              query = "SELECT * FROM {0} WHERE (SI_Section_ID = '" + sectionOrLateral.PrimaryKey.ToString() + "') ORDER BY SI_Counter";
            Exception result;
            if (enumeratorV8.PrepareMapping("SI_T", query, mappingInfo, out result))
            {
              // The job key field list is built lazily from the first row read and then passed by
              // ref to GetJobKey for every later row.
              List<string> jobKeys = null;
              while (enumeratorV8.Read())
              {
                ProgressNumber(".");
                if (jobKeys == null)
                  jobKeys = GetFieldListJobKeys(enumeratorV8);
                // Each row has its own try, so a failing row is logged and the loop goes on with
                // the next one.
                BaseObjects sectionObj = (BaseObjects)null;
                try
                {
                  if (objType == 1)
                  {
                    object objKey = ((Section)sectionOrLateral).Data.OBJ_Key;
                    object obj = enumeratorV8.GetValue("SI_InspName");
                    // The inspection key is the section's OBJ_Key, a dot and SI_InspName, e.g.
                    // "S100" and "A" give "S100.A". A null SI_InspName gives "S100.".
                    str1 = objKey + "." + (obj != null ? obj.ToString() : (string)null);
                    sectionObj = (BaseObjects)((Section)sectionOrLateral).NewInspection(str1, defaultType[0], new DateTime?(), m_seekFirst);
                    baseObjects = sectionObj;
                  }
                  // Only an inspection that IsNew accepts is filled and inserted. Any other result
                  // adds nothing for this row.
                  if (BaseObjects.IsNew(sectionObj))
                  {
                    // The five excluded columns are handled separately: SI_ID becomes the primary
                    // key, SI_Counter the sort order and SI_InclinationFileName the inclination
                    // import. SI_Node_ID and SI_AutoNumber are not copied.
                    CopyRow(sectionObj, "SECINSP", mappedRows, enumeratorV8, true, new string[5]
                    {
                  "SI_ID",
                  "SI_Node_ID",
                  "SI_AutoNumber",
                  "SI_Counter",
                  "SI_InclinationFileName"
                    });
                    // The direct Guid cast needs a non-null SI_ID; otherwise the row fails and is
                    // logged.
                    sectionObj.PrimaryKey = (Guid)enumeratorV8.GetValue("SI_ID");
                    double inspectedLength = CoreLib.ToDouble(enumeratorV8.GetValue("SI_InspectedLength"), 4, 0d);
                    int internalState = CoreLib.ToInt(enumeratorV8.GetValue("SI_InternalState"), 0);
                    SecInspection secInspection = sectionObj as SecInspection;
                    secInspection.Data.V_INS_Completed = false;
                    secInspection.Data.V_INS_Abandoned = false;
                    secInspection.Data.V_INS_Combined = false;
                    // All three flags stay false unless the inspected length is positive. Then
                    // state 0 sets Completed, 1 Abandoned, 2 Completed and Combined, and 3
                    // Abandoned and Combined. For example, length 12.5 with state 2 gives
                    // Completed and Combined, and state 5 leaves all false.
                    if (inspectedLength > 0d)
                    {
                      switch (internalState)
                      {
                        case 0:
                          secInspection.Data.V_INS_Completed = true;
                          break;
                        case 1:
                          secInspection.Data.V_INS_Abandoned = true;
                          break;
                        case 2:
                          secInspection.Data.V_INS_Completed = true;
                          secInspection.Data.V_INS_Combined = true;
                          break;
                        case 3:
                          secInspection.Data.V_INS_Abandoned = true;
                          secInspection.Data.V_INS_Combined = true;
                          break;
                      }
                    }
                    // The job comes from m_jobsList by the row's job key; when that gives none,
                    // the inspection falls back to the current m_job if it is valid.
                    str2 = GetJobKey(enumeratorV8, ref jobKeys);
                    if (!string.IsNullOrEmpty(str2) && m_jobsList.ContainsKey(str2))
                      sectionObj["INS_Job_FK"] = (object)m_jobsList[str2];
                    if (sectionObj["INS_Job_FK"] == null && BaseObjects.IsValid((BaseObjects)m_job))
                      sectionObj["INS_Job_FK"] = (object)m_job.PrimaryKey;
                    // Client, manager and contractor IDs are read as nullable Guids and linked
                    // under the roles CLI, MAN and CON.
                    Guid? nullable = (Guid?)enumeratorV8.GetValue("SI_Client_ID");
                    ConnectParticipantPX(sectionObj, nullable, "CLI");
                    Guid? parentPk = (Guid?)enumeratorV8.GetValue("SI_Manager_ID");
                    ConnectParticipantPX(sectionObj, parentPk, "MAN");
                    Guid? parentPk1 = (Guid?)enumeratorV8.GetValue("SI_Contractor_ID");
                    ConnectParticipantPX(sectionObj, parentPk1, "CON");
                    object pk = enumeratorV8.GetValue("SI_Drawing_ID");
                    // A drawing is attached only when its ID was converted earlier into
                    // m_drawings; the document link is inserted right away.
                    if (pk != null && m_drawings.ContainsKey((Guid)pk))
                    {
                      Docu insDrawing = m_drawings[(Guid)pk];
                      m_userDatabase.Insert((BaseObjects)sectionObj.AddDocument(insDrawing, false), 1);
                    }

                    Guid? nullable2;
                    // Laterals take the lateral catalog and template GUIDs, and sections the
                    // section ones.
                    if (convertLaterals)
                      nullable2 = this.m_latCatalogGuid;
                    else
                      nullable2 = this.m_secCatalogGuid;
                    // The catalog header's name is kept for loading the XML catalog further down.
                    // If no header matches, the name is null and no XML catalog is used.
                    Template.CatalogHeader defCatalog = Template.TemplateCatalogProvider.Instance.CatalogHeaders.FirstOrDefault((Template.CatalogHeader x) => x.CAT_PK == nullable2);
                    sectionObj["INS_Catalog_REF"] = (object)nullable2;
                    string str4 = defCatalog?.CatalogName;
                    object templateRef;
                    if (!convertLaterals)
                      templateRef = (object)this.m_secTemplateGuid;
                    else
                      templateRef = (object)this.m_latTemplateGuid;
                    sectionObj["INS_Template_REF"] = templateRef;
                    ConvertUp("SI_T", "SECTION", enumeratorV8, (BaseObjects)sectionOrLateral);
                    Job inspectionJob = m_job;
                    // When the inspection's job differs from m_job, that job is looked up and its
                    // default section and lateral catalog and template are both set to this
                    // inspection's. A job that is not found is dropped, so ConvertUp for JOB is
                    // skipped.
                    if ((Guid)sectionObj["INS_Job_FK"] != (Guid)m_job.PrimaryKey)
                    {
                      inspectionJob = m_userDatabase.FindJobByPK((Guid)sectionObj["INS_Job_FK"]);
                      if (BaseObjects.IsFound((BaseObjects)inspectionJob))
                      {
                        inspectionJob["JOB_DefSectionCat_REF"] = inspectionJob["JOB_DefLateralCat_REF"] = sectionObj["INS_Catalog_REF"];
                        inspectionJob["JOB_DefSectionTpl_REF"] = inspectionJob["JOB_DefLateralTpl_REF"] = sectionObj["INS_Template_REF"];
                      }
                      else
                        inspectionJob = (Job)null;
                    }
                    if (inspectionJob != null)
                      ConvertUp("SI_T", "JOB", enumeratorV8, (BaseObjects)inspectionJob);

                    // The parent section's row, read through parentReader, is mapped down onto the
                    // new inspection.
                    ConvertDown("S_T", "SECINSP", parentReader, sectionObj);
                    // Index use of defaultType: 1 operator, 2 present person, 4 vehicle, 3 camera.
                    // Each reference is set only if the returned object is valid.
                    _Operator operatorPK = ConvertOperator("SI_T", "OPERATOR", defaultType[1], enumeratorV8);
                    if (BaseObjects.IsValid((BaseObjects)operatorPK))
                      sectionObj["INS_Operator_REF"] = (object)operatorPK.PrimaryKey;
                    _Operator responsiblePK = ConvertOperator("SI_T", "PRESENT", defaultType[2], enumeratorV8);
                    if (BaseObjects.IsValid((BaseObjects)responsiblePK))
                      sectionObj["INS_Present_REF"] = (object)responsiblePK.PrimaryKey;
                    Equipment vehiclePK = ConvertEquipment("SI_T", "VEHICLE", defaultType[4], enumeratorV8);
                    if (BaseObjects.IsValid((BaseObjects)vehiclePK))
                      sectionObj["INS_Equipment_REF"] = (object)vehiclePK.PrimaryKey;
                    Equipment cameraPK = ConvertEquipment("SI_T", "CAMERA", defaultType[3], enumeratorV8);
                    if (BaseObjects.IsValid((BaseObjects)cameraPK))
                      sectionObj["INS_Camera_REF"] = (object)cameraPK.PrimaryKey;

                    ConvertStatistic("SI_T", "STRUCT", statType[0], enumeratorV8, sectionObj);
                    ConvertStatistic("SI_T", "OPERATING", statType[1], enumeratorV8, sectionObj);

                    Standards.CatalogBase xmlCatalog = (Standards.CatalogBase)null;
                    // XML catalogs are cached by name. A missing file or a failed load leaves
                    // xmlCatalog null and is not cached, so a later row tries the load again.
                    if (!string.IsNullOrEmpty(str4))
                    {
                      if (!m_loadedCatalogs.ContainsKey(str4))
                      {
                        string path2 = str4 + ".xml";
                        if (File.Exists(Path.Combine(m_catalogFilePath, path2)))
                        {
                          try
                          {
                            xmlCatalog = new Standards.CatalogBase();
                            xmlCatalog.CatalogPath = m_catalogFilePath;
                            xmlCatalog.SchemaPath = m_schemaFilePath;
                            if (xmlCatalog.LoadFromFile(str4, true))
                            {
                              m_loadedCatalogs.Add(str4, xmlCatalog);
                            }
                            else
                              xmlCatalog = (Standards.CatalogBase)null;
                          }
                          catch (Exception ex)
                          {
                            xmlCatalog = (Standards.CatalogBase)null;
                            WriteErrorText("ConvertSI_T(LoadXMLCatalog)", baseObjects, m_userDatabase.CurrentState, ex, m_userDatabase);
                          }
                        }
                      }
                      else
                        xmlCatalog = m_loadedCatalogs[str4];
                    }

                    // Unless objects are being renumbered, SI_Counter is kept as INS_SortOrder and
                    // BypassSortOrder is set on the inspection.
                    if (!m_renumberObjects)
                    {
                      object counter = enumeratorV8.GetValue("SI_Counter");
                      if (counter != null)
                      {
                        sectionObj["INS_SortOrder"] = (object)CoreLib.ToInt(counter, 0);
                        sectionObj.BypassSortOrder = true;
                      }
                    }

                    // Write Special Mapping to Object
                    foreach (var m in m_quuSpecialMapping.Where(r => r.Key.Contains(".SECINSP.")))
                    {
                      // The last dot-separated part of the key names the field, e.g.
                      // "X.SECINSP.INS_Remark" writes its value into INS_Remark.
                      string[] split = m.Key.Split('.');
                      sectionObj[split.Last()] = m.Value;
                    }

                    // The inspection is inserted before the inclination measurement and
                    // observations that refer to its primary key are created.
                    m_userDatabase.Insert((BaseObjects)sectionObj, 1);

                    // The cast requires SI_InclinationFileName to be a string or null.
                    string inclinationFileName = (string)enumeratorV8.GetValue("SI_InclinationFileName");
                    if (!string.IsNullOrEmpty(inclinationFileName))
                    {
                      ConvertInclination(objType, "INC", sectionObj, inclinationFileName);
                    }

                    // Observations are converted for this inspection, using the XML catalog
                    // resolved above, which may be null.
                    ConvertSO_T(mediaType, obsStatType, sectionObj, mediaSubDir, mediaPrefix, xmlCatalog);
                    // The history entry is attached to the section or lateral, not to the
                    // inspection.
                    CreateHistory("SI_T", histType[0], enumeratorV8, sectionOrLateral);
                  }
                }
                catch (Exception ex)
                {
                  WriteErrorText("ConvertSI_T()", baseObjects, m_userDatabase.CurrentState, ex, m_userDatabase);
                }
              }
              // The reader is disposed here on the normal path; when the loop is left by an
              // exception the outer catch disposes it.
              enumeratorV8.Dispose();
              // True is returned even when single rows failed, since those were caught and logged
              // inside the loop.
              return true;
            }
            enumeratorV8.Dispose();
            // This exception is caught by the outer catch below, which logs it, and the method
            // then returns false.
            throw new Exception("$ERR: DataReader for [" + query + "]\n-> " + result.Message);
          }
        }
        catch (Exception ex)
        {
          // The reader may still be open when the exception came from the row loop, so it is
          // disposed here if it exists.
          enumeratorV8?.Dispose();
          WriteErrorText("ConvertSI_T()", baseObjects, m_userDatabase.CurrentState, ex, m_userDatabase);
        }
      }
      return false;
    }

    /// <summary>
    /// Imports one inclination file for an inspection as a measurement with points, then copies the
    /// file or queues its copy. A file missing from m_v8InclinationPath is skipped entirely.
    /// </summary>
    private void ConvertInclination(int objType, string incType, BaseObjects inspection, string incFile)
    {
      string sourcePath = Path.Combine(m_v8InclinationPath, incFile);
      if (File.Exists(sourcePath))
      {
        Core.LOGIC.Inclination inclination = new Core.LOGIC.Inclination();
        // If Load fails no measurement is created, but the file is still copied below.
        if (inclination.Load(sourcePath))
        {
          try
          {
            // The file name, passed through CoreLib.ToString with 50, is the measurement's name,
            // and the file's own date is its date.
            BaseObjects insMessurement = m_userDatabase.NewSecMes(CoreLib.ToString((object)incFile, 50), incType, inclination.Date);
            if (BaseObjects.IsValid(insMessurement))
            {
              insMessurement["MES_Inspection_FK"] = (object)inspection.PrimaryKey;
              // The measurement is tied to m_job whenever that job is valid, not to the
              // inspection's own job.
              if (BaseObjects.IsValid((BaseObjects)m_job))
              {
                insMessurement["MES_Job_FK"] = (object)m_job.PrimaryKey;
              }
              insMessurement["MES_Visa"] = (object)inclination.Visa;
              insMessurement["MES_Method"] = (object)inclination.Method;
              insMessurement["MES_X_Axis"] = (object)Translation.Txt(CLASS_NAME, "TxtXAxis", "Start Offset/End Length/Scale Position/Unit");
              insMessurement["MES_X_StartRef"] = (object)inclination.StartOffset;
              // The X end reference is StartOffset combined with EndLength through
              // CoreLib.AddDecimal, while the Z axis takes the start and end altitudes directly.
              insMessurement["MES_X_EndRef"] = (object)CoreLib.AddDecimal((object)inclination.StartOffset, (object)inclination.EndLength);
              insMessurement["MES_X_AxisFrom"] = (object)inclination.ScalePosition;
              insMessurement["MES_X_AxisUnit"] = (object)inclination.Unit;
              insMessurement["MES_Y_Axis"] = (object)Translation.Txt(CLASS_NAME, "TxtYAxis", "Unit");
              insMessurement["MES_Y_AxisUnit"] = (object)inclination.Unit;
              insMessurement["MES_Z_Axis"] = (object)Translation.Txt(CLASS_NAME, "TxtZAxis", "Start-/End-/Scale-Altitude/Unit");
              insMessurement["MES_Z_StartRef"] = (object)inclination.StartAltitude;
              insMessurement["MES_Z_EndRef"] = (object)inclination.EndAltitude;
              insMessurement["MES_Z_AxisFrom"] = (object)inclination.ScaleAltitude;
              insMessurement["MES_Z_AxisUnit"] = (object)inclination.Unit;
              m_userDatabase.Insert(insMessurement, 1);

              // Points are numbered from 1 in file order. The counter moves on before
              // NewSecMesPoint runs, so a point that fails is logged and the next point still gets
              // the next number.
              int pointCounter = 1;
              foreach (var p in inclination.Points)
              {
                try
                {
                  BaseObjects insMessurementPoint = m_userDatabase.NewSecMesPoint(pointCounter++, null);
                  if (BaseObjects.IsValid(insMessurementPoint))
                  {
                    insMessurementPoint["MP_Measurement_FK"] = (object)insMessurement.PrimaryKey;
                    insMessurementPoint["MP_X_Value"] = (object)p.m_X;
                    insMessurementPoint["MP_Y_Value"] = (object)p.m_Y;
                    m_userDatabase.Insert(insMessurementPoint, 1);
                  }
                }
                catch (Exception ex)
                {
                  WriteErrorText("ConvertInclination()", inspection, m_userDatabase.CurrentState, ex, m_userDatabase);
                }
              }
            }
          }
          catch (Exception ex)
          {
            WriteErrorText("ConvertInclination()", inspection, m_userDatabase.CurrentState, ex, m_userDatabase);
          }
        }

        // The file goes into the module's inclination folder under its original name.
        string sourceFilePath = sourcePath;
        string destinationFilePath = Path.Combine(m_v9FileStructure.ModuleInclinationPath, incFile);
        if (m_createCopyBatch)
        {
          // In batch mode only a command line is logged, e.g. xcopy /F /Y "src\a.inc" "dest\*",
          // and no file is copied now.
          string copyCommand = "xcopy /F /Y \"" + sourceFilePath + "\" \"" + Path.GetDirectoryName(destinationFilePath) + "\\*\"";
          this.m_mediaLogger.WriteText(copyCommand);
          this.m_mediaLogger.WriteNewLine();
        }
        else
        {
          CoreLib.CopyFileUI(sourceFilePath, destinationFilePath, true, FileAttributes.Normal);
        }
      }
    }
  }
}

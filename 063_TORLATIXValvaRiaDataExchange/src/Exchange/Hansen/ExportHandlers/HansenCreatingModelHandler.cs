/*
 * Builds the Hansen export's standard model from the ValvaRia export model and prepares the Access
 * database file the export writes into. HandleRequestInternal first copies a Hansen .mdb from the
 * project's Misc\Transfer folder to the export file name. From the source file it reads the
 * existing CCTVFLEX asset rows, the SUFFIX column length and the direction codes into fields, and
 * it empties SRCESCTV and SRCESMFO in the copy. CreateInspectionsMapping then depends on those
 * fields. For each filtered section it turns one finished inspection into either an edit of an
 * existing Hansen asset or a new-section record, and adds its observations and their media files.
 * A return-info record is appended last, and both models are stored back in the context.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using System.Collections.Generic;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure.Providers;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;
using TORLATIX.ValvaRia.Data.EF;

using TORLATIX.ValvaRia.DataExchange.Exchange.Hansen.Entities;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.Hansen.ExportHandlers
{
    /// <summary>
    /// Handler in the data-exchange chain; all fields hold per-run state that is filled during
    /// HandleRequestInternal.
    /// </summary>
    internal class HansenCreatingModelHandler : ModelCreatingHandler
    {
        private ValvariaModelExport m_model;

        private DataExchangeExportConfig m_config;

        /// <summary>
        /// Direction codes exactly as spelled in the source DIRECTION table; they stay null when
        /// the table is absent or has no matching code, and a null then ends up in each section's
        /// Direction.
        /// </summary>
        private string m_directionDownstream;

        private string m_directionUpstream;

        /// <summary>
        /// Maximum length of SRCESCTV.SUFFIX in the source database, used when splitting street
        /// names into address parts; null when the table or column is missing.
        /// </summary>
        private int? m_addressSuffixLenght;

        public MediaModel m_mediaModel { get; set; }

        /// <summary>
        /// Source CCTVFLEX rows keyed by COMPKEY; a section whose asset number is a key here is
        /// exported as an edit of that existing record instead of as a new section.
        /// </summary>
        private Dictionary<string, DataRow> m_existingCCTVFlexAssetNumbers = new Dictionary<string, DataRow>();

        /// <summary>
        /// Only observations with one of these codes get a Meas value from GetMeas; all other codes
        /// get null.
        /// </summary>
        private HashSet<string> _measObsCodes = new HashSet<string> { "DEC", "DEE", "DEF", "DEG", "DER", "DES", "DEW", "DEZ", "JXB", "JXSR", "OBB", "OBC" };



        public HansenCreatingModelHandler(DataExchangeHandler successor) : base(successor)
        {
        }

        /// <summary>
        /// The copy step must succeed before any mapping, because it fills the direction codes,
        /// suffix length and existing asset numbers that the mapping reads.
        /// </summary>
        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            base.EnsureStandardIsValid(context, "HANSEN");

            m_config = context.GetConfig<DataExchangeExportConfig>();

            m_model = context.GetValvariaModel<ValvariaModelExport>();

            // Falls back to an empty media model so observation media can still be collected when
            // the context has none.
            m_mediaModel = context.GetMediaModel<MediaModel>() ?? new MediaModel();

            bool copyDBexist = CopyImportFileToExportFile();

            // On failure the method returns without setting a standard or media model in the
            // context.
            if (!copyDBexist)
            {
                context.LogError("This export synchronizes Hansen data, but the original Hansen database for this project can't be found.");

                return;
            }

            // Reuses a standard model already in the context, so records are added to it rather
            // than replacing it.
            var standardModel = context.GetStandardModel<HansenStandardModel>() ?? new HansenStandardModel();

            CreateInspectionsMapping(standardModel);

            CreateHansenReturnInfo(standardModel);

            context.SetStandardModel(standardModel);

            context.SetMediaModel(m_mediaModel);            
        }

        /// <summary>
        /// Deletes every row of the two tables in the given file through its own provider
        /// connection, which is disposed when the using block ends.
        /// </summary>
        private static void ClearExportTables(string dbImportFile)
        {
            using (IMdbAccessProvider mdbProvider = MdbAccessProviderFactory.GetProvider(MdbAccessProviderFactory.DefaultAccessConnection, dbImportFile))
            {
                mdbProvider.ExecuteNonQuery(new[] { "DELETE FROM SRCESCTV", "DELETE FROM SRCESMFO" });
            }
        }

        /// <summary>
        /// Appends one return-info record per run, creating the list first when it is null.
        /// </summary>
        private void CreateHansenReturnInfo(HansenStandardModel standardModel)
        {
            if (standardModel.ReturnInfos == null) standardModel.ReturnInfos = new List<HansenReturnInfo>();

            HansenReturnInfo returnInfo = new HansenReturnInfo();

            returnInfo.ProgramName = "ValvaRia VX v" + TORLATIXCommon.Application.Version;

            standardModel.ReturnInfos.Add(returnInfo);
        }

        /// <summary>
        /// Looks for .mdb files in Misc\Transfer and prefers one named after the configured
        /// database name, compared case-insensitively; otherwise it takes the first file GetFiles
        /// returned. For example, with Alpha.mdb and Proj.mdb present and DatabaseName "proj",
        /// Proj.mdb is chosen. Returns false when the folder is missing or holds no .mdb.
        /// </summary>
        private bool CopyImportFileToExportFile()
        {
            bool result = false;
            var fileName = m_config.ExportFileName;

            DirectoryInfo transferDir = new DirectoryInfo(Path.Combine(m_config.ProjectPath, "Misc\\Transfer"));
            if (!transferDir.Exists)
            {
                return result;
            }

            FileInfo[] dbFiles = transferDir.GetFiles("*.mdb");

            FileInfo dbFirstExportFile = dbFiles.FirstOrDefault(t => t.Name.Equals($"{m_config.FileName.DatabaseName}.mdb", StringComparison.OrdinalIgnoreCase));

            if (dbFirstExportFile == null && dbFiles.Length > 0)
            {
                dbFirstExportFile = dbFiles.First();
            }

            if (dbFirstExportFile != null)
            {
                File.Copy(dbFirstExportFile.FullName, fileName);

                // Values are read from the source file, not the copy. ClearExportTables then
                // empties tables only in the copied file, so the source database is left
                // unchanged.
                ReadExistingValues(dbFirstExportFile.FullName);

                // Empty the SRCESCTV and SRCESMFO tables, otherwise more than 1 export will write duplicates in these tables
                ClearExportTables(fileName);

                result = true;
            }

            return result;
        }

        /// <summary>
        /// Loads lookup data from the source database into fields that CreateInspectionsMapping
        /// reads. ToDictionary throws if two CCTVFLEX rows share a non-empty COMPKEY.
        /// </summary>
        private void ReadExistingValues(string dbImportFile)
        {
            using (IMdbAccessProvider mdbProvider = MdbAccessProviderFactory.GetProvider(MdbAccessProviderFactory.DefaultAccessConnection, dbImportFile))
            {
                //COMPKEY Unique id !=""
                m_existingCCTVFlexAssetNumbers = mdbProvider.ReadSingleTable("CCTVFLEX").AsEnumerable().Where(t => !string.IsNullOrEmpty(Convert.ToString(t["COMPKEY"])))
                 .ToDictionary(g => Convert.ToString(g["COMPKEY"]), g => g);

                // Null-conditional access gives null when the table or column is not found; an
                // ADO.NET column with no set length reports -1.
                m_addressSuffixLenght = mdbProvider.ReadSingleTable("SRCESCTV")?.Columns["SUFFIX"]?.MaxLength;

                //Load from the DB directions
                if (mdbProvider.GetTablesAndFieldNames().TryGetValue("DIRECTION", out List<string> cols))
                {
                    // Rows with a null CODE are skipped, matching is done on the upper-cased code,
                    // but the original spelling is stored. When several rows match the same
                    // direction, the last one wins; rows "d" then "DN" leave m_directionDownstream
                    // as "DN".
                    foreach (var item in mdbProvider.ReadSingleTable("DIRECTION").AsEnumerable().Select(t => new { Code = t.Field<string>("CODE"), Descript = t.Field<string>("DESCRIPT") }).ToList().Where(t => t.Code != null))
                    {
                        switch (item.Code.ToUpper())
                        {
                            case "U":
                                m_directionUpstream = item.Code;
                                break;
                            case "UP":
                                m_directionUpstream = item.Code;
                                break;
                            case "D":
                                m_directionDownstream = item.Code;
                                break;
                            case "DN":
                                m_directionDownstream = item.Code;
                                break;
                            case "DOWN":
                                m_directionDownstream = item.Code;
                                break;
                        }
                    }
                }
            }               
        }


        /// <summary>
        /// Does nothing when either the node or the target is null. City and district prefer the
        /// key field over the plain name.
        /// </summary>
        private void MapNodeData(NODE node, SectionNodeInfo model)
        {
            if (node == null || model == null) return;
            model.Id = node.OBJ_Key;
            model.Depth.Value = node.OBJ_DepthToInvert;
            model.GradeToInvert = node.OBJ_GradeToInvert;
            model.RimToGrade = node.OBJ_RimToGrade;
            model.RimToInvert = node.OBJ_RimToInvert;
            model.Address.City = node.OBJ_CityKey ?? node.OBJ_City;
            model.Address.District = node.OBJ_DistrictKey ?? node.OBJ_District;
            model.Address.SetFromFullStreetName(node.OBJ_Street, m_addressSuffixLenght);
        }

        /// <summary>
        /// newInspNo is null for sections that edit an existing Hansen asset and non-null for new
        /// sections; that choice picks the record type and list. The record is added to the list
        /// before its fields are set, and later assignments land on the same object.
        /// </summary>
        private void CreateObservationMapping(HansenStandardModel standardModel, SECOBS obs, SCTV itemSCTV, int obsUniqueId, string newInspNo = null)
        {
            SMFO itemSmfo = null;
            if (newInspNo == null)
            {
                SectionObservationHansen itemForMedia = new SectionObservationHansen();
                itemForMedia.Inspkey = itemSCTV.Inspkey;
                standardModel.SectionObservations.Add(itemForMedia);
                itemSmfo = itemForMedia;
            }
            else
            {
                NewSectionObservationHansen itemForMedia = new NewSectionObservationHansen();
                itemForMedia.Inspkey = itemSCTV.Inspkey;
                itemForMedia.INSPNO = newInspNo;
                standardModel.NewSectionObservations.Add(itemForMedia);
                itemSmfo = itemForMedia;
            }
            
            // obsUniqueId comes from a counter shared across all sections, so observation ids do
            // not repeat within one export.
            itemSmfo.Obsid = (long)obsUniqueId;

            itemSmfo.Obposfrom = Convert.ToString(obs.OBS_ClockPos1); //21.51.1.2
            itemSmfo.Obposto = Convert.ToString(obs.OBS_ClockPos2);

            SetDistances(obs, itemSmfo);

            itemSmfo.Meas = GetMeas(obs); //21.51.2.2
            itemSmfo.Width = GetWidth(obs); //21.51.2.3
            itemSmfo.Comments = obs.OBS_Memo;
            itemSmfo.Obcode = obs.OBS_OpCode;

            // A missing at-joint flag is exported as "N", the same as false.
            if (obs.OBS_AtJoint.HasValue)
            {
                itemSmfo.Joint = obs.OBS_AtJoint.Value ? "Y" : "N";
            }
            else
            {
                itemSmfo.Joint = "N";
            }

            // Each media row linked to this observation's primary key becomes one media record
            // carrying the observation's id.
            var mmList = m_model.SectionObservationMedias?.Where(t => t.OMM_Observation_FK == obs.OBS_PK)?.ToArray();
            if (mmList != null)
            {
                foreach (var mm in mmList)
                {
                    CreateObservationMediaMapping(standardModel, itemSmfo, mm, newInspNo);
                }
            }
        }

        /// <summary>
        /// Section length comes from the section, else the inspected length, else 0. For direction
        /// 2, distances are turned around: length 50 and an observation at 12 give Distfrom 38 and
        /// Measfrom "U"; otherwise Distfrom equals the recorded distance. For a continuous-defect
        /// start (Code2 "1") with an end found at 20, the upstream case gives Reldistto 20, Distto
        /// 38 and Distfrom 30, so from stays the smaller value. Without a usable end, both "to"
        /// values stay 0.
        /// </summary>
        private void SetDistances(SECOBS obs, SMFO itemSmfo)
        {
            decimal sectionLength = obs.SECINSP.SECTION.OBJ_Length ?? obs.SECINSP.INS_InspectedLength ?? 0;
            itemSmfo.Reldistfr = obs.OBS_Distance ?? 0;
            if (obs.SECINSP.INS_InspectionDir.GetValueOrDefault() == 2) //Upstream =2
            {
                itemSmfo.Distfrom = sectionLength - itemSmfo.Reldistfr;
                itemSmfo.Measfrom = "U";
            }
            else //Downstream = 1
            {
                itemSmfo.Distfrom = itemSmfo.Reldistfr;
                itemSmfo.Measfrom = "D";
            }
            itemSmfo.Distto = 0;
            itemSmfo.Reldistto = 0;
            if (obs.OBS_CD_Code2 != "1") return;
            var cdEndObsToForOtherDesctiption = GetCdEndObs(obs);
            // A missing end observation, or one with a null or zero distance, leaves the start as
            // a single-point observation.
            if ((cdEndObsToForOtherDesctiption?.OBS_Distance ?? 0) == 0) return;
            itemSmfo.Reldistto = (decimal)cdEndObsToForOtherDesctiption.OBS_Distance;
            if (obs.SECINSP.INS_InspectionDir.GetValueOrDefault() == 2)
            {
                itemSmfo.Distto = itemSmfo.Distfrom;
                itemSmfo.Distfrom = sectionLength - itemSmfo.Reldistto;
                return;
            }
            itemSmfo.Distto = itemSmfo.Reldistto;
        }

        /// <summary>
        /// Drops the first character of CD_Code1 to get the defect number, for example "S01" gives
        /// "01". It then returns the first non-deleted observation in the same inspection whose
        /// CD_Code1 contains that number and whose CD_Code2 is "9". Codes shorter than two
        /// characters or blank numbers give null.
        /// </summary>
        private SECOBS GetCdEndObs(SECOBS obs)
        {
            string cdNumber = null;
            if (obs.OBS_CD_Code1 != null && obs.OBS_CD_Code1.Length > 1)
            {
                cdNumber = obs.OBS_CD_Code1.Substring(1);
            }

            if (string.IsNullOrWhiteSpace(cdNumber))
            {
                return null;
            }

            return obs.SECINSP.SECOBS
                .Where(o => o.OBS_Deleted == null && !string.IsNullOrEmpty(o.OBS_CD_Code1) && o.OBS_CD_Code1.Contains(cdNumber) && o.OBS_CD_Code2 == "9")
                .FirstOrDefault();
        }

        /// <summary>
        /// Maps the Q1 band of JDL and JDR observations to a fixed width, for example JDR with
        /// "11-20mm" gives 5. Any other code or band gives 0, not null.
        /// </summary>
        private decimal? GetWidth(SECOBS obs)
        {
            int d = 2;
            int m = 5;
            int u = 15;
            if (obs.OBS_OpCode == "JDL")
            {
                if (obs.OBS_Q1_Value == "10-20mm") return 0.5m;
                if (obs.OBS_Q1_Value == "21-30mm") return d;
                if (obs.OBS_Q1_Value == ">30mm") return m;
            }
            else if (obs.OBS_OpCode == "JDR")
            {
                if (obs.OBS_Q1_Value == "5-10mm") return d;
                if (obs.OBS_Q1_Value == "11-20mm") return m;
                if (obs.OBS_Q1_Value == ">20mm") return u;
            }

            return 0;
        }

        /// <summary>
        /// Maps percentage bands to fixed values for the listed codes, for example "5-20%" gives
        /// 30. An unlisted band or code gives null.
        /// </summary>
        private decimal? GetMeas(SECOBS obs)
        {
            int _5 = 5;
            int _30 = 30;
            int _40 = 40;
            int _50 = 50;
            int _60 = 60;

            if (!_measObsCodes.Contains(obs.OBS_OpCode)) return null;

            if (obs.OBS_Q1_Value == "<5%")
                return _5;
            if (obs.OBS_Q1_Value == "5-20%")
                return _30;
            if (obs.OBS_Q1_Value == "21-50%")
                return _40;
            if (obs.OBS_Q1_Value == "51-75%")
                return _50;
            if (obs.OBS_Q1_Value == ">75%")
                return _60;

            return null;
        }

        /// <summary>
        /// Edit-path media records are linked by Inspkey and new-section ones by Inspno, matching
        /// how their observation was linked. Imgid takes the string passed to the callback, cut to
        /// at most 100 characters.
        /// </summary>
        private void CreateObservationMediaMapping(HansenStandardModel standardModel, SMFO itemSmfo, SECOBSMM obsMM, string newInspNo = null)
        {
            var itemMedia = new MediaHansen();
            if (newInspNo == null)
            {
                itemMedia.Inspkey = itemSmfo.Inspkey;
            }
            else
            {
                itemMedia.Inspno = newInspNo;
            }
            itemMedia.Obsid = itemSmfo.Obsid;
            PrepareMediaModel(obsMM, item => { itemMedia.Imgid = item.SubstringSafe(0, 100); });
            standardModel.ObservationMediaFiles.Add(itemMedia);
        }

        /// <summary>
        /// Builds the result from a base of 1000-01-01, taking year, month and day from date and
        /// hour, minute and second from time. Milliseconds are dropped, a missing time gives
        /// midnight, and a missing date leaves year 1000. Starting on day 1 keeps AddMonths from
        /// clamping days, so date 2020-03-31 and time 14:05:09 give 2020-03-31 14:05:09.
        /// </summary>
        private DateTime MergeDateAndTime(DateTime? date, DateTime? time)
        {
            var result = new DateTime(1000, 1, 1);

            if (date != null)
            {
                result = result.AddYears(date.Value.Year - 1000);
                result = result.AddMonths(date.Value.Month - 1);
                result = result.AddDays(date.Value.Day - 1);
            }

            if (time != null)
            {
                result = result.AddHours(time.Value.Hour);
                result = result.AddMinutes(time.Value.Minute);
                result = result.AddSeconds(time.Value.Second);
            }

            return result;
        }

        /// <summary>
        /// For each filtered section it takes the first inspection that is abandoned or completed,
        /// and skips sections with no such inspection or no observations. inspeAutoInc numbers only
        /// edit-path sections from 1. compkeyAutoInc numbers observations across all sections.
        /// </summary>
        private void CreateInspectionsMapping(HansenStandardModel standardModel)
        {
            int compkeyAutoInc = 1;
            int inspeAutoInc = 1;

            foreach (var section in m_model.FilteredSections)
            {
                var insp = m_model.SectionInspections.FirstOrDefault(t => t.INS_Section_FK == section.OBJ_PK && (t.V_INS_Abandoned || t.V_INS_Completed));

                if (insp == null) continue;

                var observations = m_model.SectionObservations.Where(t => t.OBS_Inspection_FK == insp.INS_PK).OrderBy(t => t.OBS_SortOrder);

                if (!observations.Any()) continue;

                string newInspNo = null;
                SCTV itemSCTV = null;
                // Convert.ToInt32 throws a FormatException for an asset number that matched a
                // COMPKEY but is not numeric.
                if (!string.IsNullOrEmpty(section.OBJ_AssetNumber) && m_existingCCTVFlexAssetNumbers.ContainsKey(section.OBJ_AssetNumber))
                {
                    DataRow existingAssetNumber = m_existingCCTVFlexAssetNumbers[section.OBJ_AssetNumber];
                    var itemforEdit = new SectionExtendedHansen();
                    itemforEdit.Compkey = Convert.ToInt32(section.OBJ_AssetNumber);
                    // GRPKEY and HISTKEY are copied only when the source row holds a non-DBNull
                    // value.
                    if (!existingAssetNumber.IsNull("GRPKEY"))
                    {
                        itemforEdit.Grpkey = Convert.ToInt64(existingAssetNumber["GRPKEY"]); //21.3.1.3
                    }
                    if (!existingAssetNumber.IsNull("HISTKEY"))
                    {
                        itemforEdit.Histkey = Convert.ToInt64(existingAssetNumber["HISTKEY"]); //21.3.1.4
                    }
                    standardModel.SectionsExtended.Add(itemforEdit);
                    itemSCTV = itemforEdit;
                    itemSCTV.Inspkey = inspeAutoInc++;
                }
                else
                {
                    // New sections are identified by their sort order, which serves as both INSPNO
                    // and Inspkey, with Inspkey falling back to 1.
                    newInspNo = Convert.ToString(section.OBJ_SortOrder);
                    var itemForNewSection = new NewSectionExtendedHansen();
                    itemForNewSection.Inspkey = section.OBJ_SortOrder ?? 1; //21.3.1.5
                    itemForNewSection.INSPNO = newInspNo;
                    standardModel.NewSections.Add(itemForNewSection);
                    itemSCTV = itemForNewSection;
                }

                var nodeUp = section.OBJ_FromNode_REF.HasValue ? m_model.Nodes.FirstOrDefault(t => t.OBJ_PK == section.OBJ_FromNode_REF.Value) : null;
                var nodeDown = section.OBJ_ToNode_REF.HasValue ? m_model.Nodes.FirstOrDefault(t => t.OBJ_PK == section.OBJ_ToNode_REF.Value) : null;

                // Prefers the inspection's operator and falls back to the present person when no
                // operator is found.
                OPERATOR op = insp.INS_Operator_REF.HasValue ? m_model.Operators.FirstOrDefault(t => t.OP_PK == insp.INS_Operator_REF.Value) : null;
                if (op == null)
                {
                    if (insp.INS_Present_REF.HasValue)
                    {
                        op = m_model.Operators.FirstOrDefault(t => t.OP_PK == insp.INS_Present_REF.Value);
                    }
                }

                MapNodeData(nodeUp, itemSCTV.UpstreamNode);
                MapNodeData(nodeDown, itemSCTV.DownstreamNode);

                itemSCTV.Address.City = section.OBJ_CityKey ?? section.OBJ_City;
                itemSCTV.Address.District = section.OBJ_DistrictKey ?? section.OBJ_District;
                itemSCTV.Subarea = section.OBJ_CommunityKey ?? section.OBJ_Community;

                if (!string.IsNullOrEmpty(section.OBJ_Street))
                {
                    itemSCTV.Address.SetFromFullStreetName(section.OBJ_Street, m_addressSuffixLenght);
                }

                // SubstringSafe truncates text fields to the lengths written into the export,
                // which are shorter than the database sizes noted beside them.
                itemSCTV.Addloc = section.OBJ_Memo.SubstringSafe(0, 255); //DB:300
                itemSCTV.Area = section.OBJ_Zone.SubstringSafe(0, 10); //DB:40
                itemSCTV.Width = section.OBJ_Size1; //21.3.2.5 
                itemSCTV.Ht = section.OBJ_Size2; //21.3.2.6 
                itemSCTV.Shape = section.OBJ_Shape; //21.3.2.7 
                itemSCTV.InstallationDate = section.OBJ_ConstructionDate; //21.3.3.1 
                itemSCTV.Jointtype = section.OBJ_PipeType.SubstringSafe(0, 10); //DB:30
                itemSCTV.Length = section.OBJ_Length; //21.3.3.3 
                itemSCTV.Location = section.OBJ_Locality.SubstringSafe(0, 10); //DB: 20 //21.3.3.4 
                itemSCTV.Material = section.OBJ_Material.SubstringSafe(0, 10); //DB: 40 //21.3.3.5 
                itemSCTV.Surface = section.OBJ_Surface.SubstringSafe(0, 10); //DB: 30 //21.3.3.6 
                itemSCTV.Tapdist = section.OBJ_TapLocation; //21.3.3.7 
                itemSCTV.Owner = section.OBJ_Ownership.SubstringSafe(0, 30); //DB:100 //21.3.3.10 
                // Direction 2 uses the upstream code from the source table, and every other value,
                // including null, uses the downstream code.
                itemSCTV.Direction = insp.INS_InspectionDir.GetValueOrDefault() == 2 ? m_directionUpstream : m_directionDownstream; //21.3.3.9 
                if (op != null)
                {
                    // Crew prefers the operator key over the first name, both cut to 10
                    // characters.
                    itemSCTV.Crew = String.IsNullOrEmpty(op.OP_Key) ? op.OP_Name1.SubstringSafe(0, 10) : op.OP_Key.SubstringSafe(0, 10); //21.3.6.2 
                }

                // Coordinates come from the section when it has an X value, else from the upstream
                // node. Y and Z are written only alongside X, in invariant culture so the decimal
                // separator does not follow the machine's locale.
                if (section.V_OBJ_Shape_WKT_X != null)
                {
                    itemSCTV.Xcoord = section.V_OBJ_Shape_WKT_X.Value.ToString(CultureInfo.InvariantCulture); //21.3.5.1 
                    if (section.V_OBJ_Shape_WKT_Y != null)
                    {
                        itemSCTV.Ycoord = section.V_OBJ_Shape_WKT_Y.Value.ToString(CultureInfo.InvariantCulture); //21.3.5.2 
                    }
                    if (section.V_OBJ_Shape_WKT_Z != null)
                    {
                        itemSCTV.Zcoord = section.V_OBJ_Shape_WKT_Z.Value.ToString(CultureInfo.InvariantCulture); //21.3.5.3 
                    }
                }
                else if (nodeUp != null)
                {
                    if (nodeUp.V_OBJ_Shape_WKT_X != null)
                    {
                        itemSCTV.Xcoord = nodeUp.V_OBJ_Shape_WKT_X.Value.ToString(CultureInfo.InvariantCulture); //21.3.5.1 
                        if (nodeUp.V_OBJ_Shape_WKT_Y != null)
                        {
                            itemSCTV.Ycoord = nodeUp.V_OBJ_Shape_WKT_Y.Value.ToString(CultureInfo.InvariantCulture); //21.3.5.2 
                        }
                        if (nodeUp.V_OBJ_Shape_WKT_Z != null)
                        {
                            itemSCTV.Zcoord = nodeUp.V_OBJ_Shape_WKT_Z.Value.ToString(CultureInfo.InvariantCulture); //21.3.5.3 
                        }
                    }
                }

                // Dates are written only when the date or the time exists.
                if (insp.INS_StartDate != null || insp.INS_StartTime != null)
                {
                    itemSCTV.Startdate = MergeDateAndTime(insp.INS_StartDate, insp.INS_StartTime); //21.3.2.2 
                }

                if (insp.INS_EndDate != null || insp.INS_EndTime != null)
                {
                    itemSCTV.Compdate = MergeDateAndTime(insp.INS_EndDate, insp.INS_EndTime); //21.3.2.4
                }

                // The chosen inspection is abandoned or completed, so only the abandoned flag
                // decides the value; an inspection flagged as both is exported as "N".
                itemSCTV.Completed = insp.V_INS_Abandoned ? "N" : "Y"; //21.3.2.5

                // Observations are enumerated in sort order. Because the query is deferred, it is
                // evaluated again here after the Any check.
                foreach (var obs in observations)
                {
                    CreateObservationMapping(standardModel, obs, itemSCTV, compkeyAutoInc++, newInspNo);
                }
            }
        }
    }
}

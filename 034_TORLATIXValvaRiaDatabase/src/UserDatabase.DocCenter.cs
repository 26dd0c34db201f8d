/*
 * Builds display text for stored field values, assigns profiles to sections by template, and
 * produces the XML inspection list for the document center. FieldValueToText picks a number format
 * from the column definition and maps raw values to captions through lookup lists cached in
 * m_SetProfileLists. GetDocCenterIdListSEC loads all TV section inspections, lateral inspections
 * and node inspections into dictionaries, selects the inspections of the given sections, and
 * writes them as SECINSP elements. It then writes LSINSP and NODINSP elements from
 * m_DocCenterPrintedLaterals and m_DocCenterPrintedNodes. Those two dictionaries exist only
 * between GetDocCenterIdList_Init and GetDocCenterIdList_Cleanup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Data.Entity;
using System.Data;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using System.Data.Entity.Infrastructure;

namespace TORLATIX.ValvaRia.Database
{
    public partial class UserDatabase : Database
    {
        /// <summary>
        /// A non-empty display format wins; otherwise INT gets "0" and DEC gets "0" plus one zero
        /// per precision digit. For example, DEC with precision 2 and value 3.14159 formats as
        /// "{0:0.00}", giving "3.14". A unit, if set, is appended afterwards.
        /// </summary>
        public string FieldValueToText(USRCOL templateCol, object fieldValue, SystemDatabase sysDB)
        {
            USRCOL templateColumn = templateCol;
            Dictionary<string, string> profileList = new Dictionary<string, string>();
            string format = "";
            // This raw string form is also the key used to look the value up in the list.
            string text = Convert.ToString(fieldValue);
            if (templateColumn != null)
            {
                if (templateColumn.COL_DisplayFmt != null && templateColumn.COL_DisplayFmt != "")
                    format = templateColumn.COL_DisplayFmt;
                else if (templateColumn.COL_DataType == "INT")
                    format = "0";
                else if (templateColumn.COL_DataType == "DEC")
                {
                    // A null or zero precision keeps the plain "0" format, so decimals round to
                    // whole numbers.
                    format = "0";
                    if (templateColumn.COL_Precision != null)
                    {
                        if (templateColumn.COL_Precision > 0)
                            format = format + "." + new string('0', (int)templateColumn.COL_Precision);
                    }
                }
                if (templateColumn.COL_DataSource != null && templateColumn.COL_DataSource != string.Empty)
                {
                    bool internalName = false;
                    // Bit 32 of the source type chooses LIST_Internal instead of LIST_Item as the
                    // list key. For example, type 33 gives 33 & 32 = 32, so internal names are
                    // used.
                    if (templateColumn.COL_DataSourceType != null)
                        internalName = (32 & (int)templateColumn.COL_DataSourceType) == 32;
                    // The template key is part of the cache key, so the same data source used
                    // under two templates is loaded and cached twice.
                    var listKey = templateColumn.COL_Template_FK.ToString() + templateColumn.COL_DataSource;
                    if (m_SetProfileLists.ContainsKey(listKey))
                    {
                        profileList = (Dictionary<string, string>)m_SetProfileLists[listKey];
                    }
                    else
                    {
                        // Items with a null key are skipped, and for duplicate keys the first
                        // caption is kept.
                        foreach (USRLIST itemDef in GetWorkingList(templateColumn.COL_DataSource, sysDB))
                        {
                            if (internalName)
                            {
                                if (itemDef.LIST_Internal != null && !profileList.ContainsKey(itemDef.LIST_Internal))
                                    profileList.Add(itemDef.LIST_Internal, itemDef.LIST_Caption);
                            }
                            else
                            {
                                if (itemDef.LIST_Item != null && !profileList.ContainsKey(itemDef.LIST_Item))
                                    profileList.Add(itemDef.LIST_Item, itemDef.LIST_Caption);
                            }
                        }
                        // The list is cached even when empty, so later calls for this key do not
                        // load it again.
                        m_SetProfileLists.Add(listKey, profileList);
                    }
                    if (profileList != null)
                    {
                        // When a caption matches, it replaces fieldValue and is what gets
                        // formatted. With no match, the original value is kept.
                        string value = profileList.Where(item => item.Key == text).Select(item => item.Value).FirstOrDefault();
                        if (value != null) fieldValue = value;
                    }
                }
            }
            // A caption is a string, and a string ignores a numeric format, so mapped captions
            // pass through unchanged.
            if (format != "" && fieldValue != null)
                text = string.Format("{0:" + format + "}", fieldValue);
            else
                text = Convert.ToString(fieldValue);
            // The unit is appended with no separator and only when there is a value.
            if (fieldValue != null && templateColumn != null && templateColumn.COL_Unit != null)
                text += templateColumn.COL_Unit;
            return text;
        }

        /// <summary>
        /// Collects the distinct template references of non-deleted inspections. For each template,
        /// it hands the matching sections to the overload below. Without reset, only sections with
        /// a null or empty profile are passed.
        /// </summary>
        public void SetProfile(SystemDatabase sysDB, bool reset = false)
        {
           var templatePKs = Entity.SECINSP.Where(item => item.INS_Template_REF != null && item.INS_Deleted == null).Select(item => (Guid)item.INS_Template_REF).Distinct().ToArray();
            foreach (var tplPk in templatePKs)
            {
                // The join yields a section once per matching inspection. A section with two
                // inspections of the same template therefore appears twice in the array.
                var sections = Entity.SECTION
                    .Join(Entity.SECINSP, item => item.OBJ_PK, itemInsp => itemInsp.INS_Section_FK, (item, itemInsp) => new { item, itemInsp })
                    .Where(h => h.itemInsp.INS_Template_REF == tplPk && h.item.OBJ_Deleted == null
                    && (reset || (!reset && (h.item.OBJ_Profile == null || h.item.OBJ_Profile == ""))))
                    .Select(h => h.item).ToArray();
                SetProfile(sections, tplPk, sysDB);
            }
        }

        /// <summary>
        /// These dictionaries must exist before any SECINSP element is appended, because
        /// GetDocCenterIdListSEC reads them right after that pass.
        /// </summary>
        void GetDocCenterIdList_Init()
        {
            this.m_DocCenterPrintedNodes = new Dictionary<Guid, DC_NodeInsp>();
            this.m_DocCenterPrintedLaterals = new Dictionary<Guid, DC_LateralInsp>();
        }

        /// <summary>
        /// Dropping the references after each build keeps the next build from seeing entries from
        /// the previous one.
        /// </summary>
        void GetDocCenterIdList_Cleanup()
        {
            this.m_DocCenterPrintedNodes = null;
            this.m_DocCenterPrintedLaterals = null;
        }

        /// <summary>
        /// Runs the same two-column projection of SECOBS 50 times. Each run counts 2 for every
        /// non-deleted row with a lateral reference and writes the total to the console.
        /// </summary>
        void TestSQL()
        {
            for (int i = 0; i < 50; i++)
            {
                var r = Entity.SECOBS.Select(s => new
                {
                    s.OBS_LateralSection_REF,
                    s.OBS_Deleted
                });
                var p = 0;
                foreach (var l in r)
                {
                    if (l.OBS_LateralSection_REF.HasValue && l.OBS_Deleted == null) p += 2;
                }
                Console.WriteLine("{0}", p);
            }

        }

        /// <summary>
        /// Each element is cast to SECTION while the sequence is enumerated, so an element of
        /// another type throws InvalidCastException there.
        /// </summary>
        public string GetDocCenterIdListSEC(IEnumerable<EntityObject> sections, EntityObject selectedSection = null)
        {
            return GetDocCenterIdListSEC(sections.Cast<SECTION>(), selectedSection);
        }

        public string GetDocCenterIdListSEC(IEnumerable<SECTION> sections, EntityObject selectedSection = null)
        {
            // Count() enumerates the sequence once here. An empty or null input returns an empty
            // string, not an empty DocCenterData element.
            if (sections == null || sections.Count() < 1)
                return string.Empty;

            GetDocCenterIdList_Init();
            Dictionary<Guid, List<DC_NodeInsp>> allNodInsp_Key_NODE_OBJ_PK = Get_allNodInsp(); // we don't restrict to sections!!

            var allSections = Get_allSections();
            Dictionary<Guid, List<DC_SectionInsp>> allSecInsp_Key_OBJ_PK; Dictionary<Guid, DC_SectionInsp> allSecInsp_Key_INS_PK;
            Get_allSecInsp(out allSecInsp_Key_OBJ_PK, out allSecInsp_Key_INS_PK); // also to have all the TVInsps
            Dictionary<Guid, List<DC_LateralInsp>> allLsInsp_Key_SEC_INS_PK;
            Dictionary<Guid, List<DC_LateralInsp>> allLsInsp_Key_Node;
            Get_allLsInsp(allSections, allSecInsp_Key_OBJ_PK, out allLsInsp_Key_SEC_INS_PK, out allLsInsp_Key_Node);

            // Keying by inspection key means a section passed twice still gives each of its
            // inspections only one entry.
            Dictionary<Guid, DC_SectionInsp> sectionInespsToPrintById = new Dictionary<Guid, DC_SectionInsp>();
            Dictionary<Guid, List<DC_SectionInsp>> connectedSectionInespsByNodeId = new Dictionary<Guid, List<DC_SectionInsp>>();
            foreach (var item in sections)
            {
                List<DC_SectionInsp> sInsList;
                if (allSecInsp_Key_OBJ_PK.TryGetValue(item.OBJ_PK, out sInsList))
                {
                    foreach (var sIns in sInsList)
                    {
                        // These objects are the same instances held in allSecInsp_Key_OBJ_PK, so
                        // the node references are set on the shared objects as well.
                        sIns.FROMNODE_OBJ_PK = item.OBJ_FromNode_REF;
                        sIns.TONODE_OBJ_PK = item.OBJ_ToNode_REF;
                        sectionInespsToPrintById[sIns.SECINSP_INS_PK] = sIns;
                        connectedSectionInespsByNodeId.AddInspectionKeyNode(sIns);
                    }
                }
            }

            XmlDocument doc = new XmlDocument();
            XmlElement epk = (XmlElement)doc.CreateElement("DocCenterData");
            epk.SetAttribute("project", this.FirstProject().Data.PRJ_PK.ToString());

            // Only the first inspection of the selected section is marked. Clearing
            // selectedSection stops further matches.
            Guid selectedSectionPK = (selectedSection != null) ? ((SECTION)selectedSection).OBJ_PK : Guid.Empty;
            foreach (var secInspItem in sectionInespsToPrintById)
            {
                GetDocCenterIdList_AppendSECINSP(epk, secInspItem.Value, allLsInsp_Key_SEC_INS_PK, allNodInsp_Key_NODE_OBJ_PK, true);
                if (selectedSection != null && selectedSectionPK == secInspItem.Value.SECTION_OBJ_PK)
                {
                    ((XmlElement)epk.LastChild).SetAttribute("selected", "true");
                    selectedSection = null;
                }
            }

            // Each LSINSP element carries the lateral inspection key as id and the parent section
            // inspection key as parentid, followed by its from and to node data.
            foreach (var item in m_DocCenterPrintedLaterals)
            {
                XmlElement lsins = doc.CreateElement("LSINSP");
                var lsinspItem = item.Value;
                lsins.SetAttribute("id", lsinspItem.LSINSP_INS_PK.ToString());
                lsins.SetAttribute("parentid", lsinspItem.SECINSP_INS_PK.ToString());
                GetDocCenterIdList_AppendFromToNode(lsins, true, lsinspItem.FROMNODE_OBJ_PK, allNodInsp_Key_NODE_OBJ_PK);
                GetDocCenterIdList_AppendFromToNode(lsins, false, lsinspItem.TONODE_OBJ_PK, allNodInsp_Key_NODE_OBJ_PK);
                epk.AppendChild(lsins);
            }

            // Nested SECINSP children come only from the inspections of the requested sections.
            // Nested LSINSP children come from every lateral inspection touching the node.
            foreach (var item in m_DocCenterPrintedNodes)
            {
                var nodins = doc.CreateElement("NODINSP");
                nodins.SetAttribute("id", item.Key.ToString());

                var connectedSI = connectedSectionInespsByNodeId.ConnectsToNode(item.Value.NODE_OBJ_PK);
                foreach (var sinsp in connectedSI)
                {
                    XmlElement sins = doc.CreateElement("SECINSP");
                    sins.SetAttribute("id", sinsp.SECINSP_INS_PK.ToString());
                    nodins.AppendChild(sins);
                }

                var connectedLS = allLsInsp_Key_Node.ConnectsToNode(item.Value.NODE_OBJ_PK);
                foreach (var lsins in connectedLS)
                {
                    XmlElement lins = doc.CreateElement("LSINSP");
                    lins.SetAttribute("id", lsins.LSINSP_INS_PK.ToString());
                    nodins.AppendChild(lins);
                }
                epk.AppendChild(nodins);
            }
            // The root is attached last; its children were created by this same document, so the
            // order does not matter for the output.
            GetDocCenterIdList_Cleanup();
            doc.AppendChild(epk);
            return doc.InnerXml;
        }


        /// <summary>
        /// Scans all non-deleted observations that reference a lateral section. When that section
        /// is known and has TV inspections, one entry is created per such inspection and filed
        /// under the observation's own inspection. For example, an observation in inspection A that
        /// points to lateral section L, which has inspections X and Y, adds (parent A, lateral X)
        /// and (parent A, lateral Y). A second observation in A pointing to L adds both again.
        /// </summary>
        void Get_allLsInsp(
            Dictionary<Guid, DC_Section> allSections,
            Dictionary<Guid, List<DC_SectionInsp>> allSecInsp_Key_OBJ_PK,
            out Dictionary<Guid, List<DC_LateralInsp>> allLsInsp_Key_SEC_INS_PK,
            out Dictionary<Guid, List<DC_LateralInsp>> allLsInsp_Key_Node
            )
        {
            allLsInsp_Key_SEC_INS_PK = new Dictionary<Guid, List<DC_LateralInsp>>();
            allLsInsp_Key_Node = new Dictionary<Guid, List<DC_LateralInsp>>();

            var e = Entity.SECOBS;

            // Only the four needed columns are fetched from the database.
            foreach (var item in e.Select(r => new { r.OBS_LateralSection_REF, r.OBS_Deleted, r.OBS_Inspection_FK, r.OBS_SortOrder }))
            {
                if (item.OBS_Deleted != null) continue;
                if (item.OBS_LateralSection_REF != null)
                {
                    DC_Section allSec;
                    List<DC_SectionInsp> secInsps;
                    if (allSections.TryGetValue(item.OBS_LateralSection_REF.Value, out allSec) && allSecInsp_Key_OBJ_PK.TryGetValue(allSec.SECTION_OBJ_PK, out secInsps))
                    {
                        List<DC_LateralInsp> lateralInsps;
                        if (!allLsInsp_Key_SEC_INS_PK.TryGetValue(item.OBS_Inspection_FK, out lateralInsps))
                        {
                            lateralInsps = new List<DC_LateralInsp>();
                            allLsInsp_Key_SEC_INS_PK[item.OBS_Inspection_FK] = lateralInsps;
                        }
                        foreach (var secInsp in secInsps)
                        {
                            DC_LateralInsp lIns = new DC_LateralInsp();
                            lIns.SECINSP_INS_PK = item.OBS_Inspection_FK;
                            lIns.LSINSP_INS_PK = secInsp.SECINSP_INS_PK;
                            lIns.FROMNODE_OBJ_PK = allSec.FROMNODE_OBJ_PK;
                            lIns.TONODE_OBJ_PK = allSec.TONODE_OBJ_PK;
                            // A null sort order becomes 0.
                            lIns.SortOrder = (item.OBS_SortOrder != null) ? item.OBS_SortOrder.Value : 0;
                            lateralInsps.Add(lIns);
                            allLsInsp_Key_Node.AddInspectionKeyNode(lIns);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Keeps only non-deleted inspections of type "TVI". Both output dictionaries reference the
        /// same DC_SectionInsp objects: one is grouped by section key, the other is indexed by
        /// inspection key.
        /// </summary>
        void Get_allSecInsp(
                        out Dictionary<Guid, List<DC_SectionInsp>> allSecInsp_Key_OBJ_PK,
                        out Dictionary<Guid, DC_SectionInsp> allSecInsp_Key_INS_PK
                        )
        {
            allSecInsp_Key_OBJ_PK = new Dictionary<Guid, List<DC_SectionInsp>>();
            allSecInsp_Key_INS_PK = new Dictionary<Guid, DC_SectionInsp>();
            var re = this.Entity.SECINSP;
            foreach (var item in re.Select(r => new { r.INS_Deleted, r.INS_Type, r.INS_PK, r.INS_Section_FK }))
            {
                if (item.INS_Deleted != null) continue;
                if (item.INS_Type == "TVI")
                {
                    DC_SectionInsp newItem = new DC_SectionInsp();
                    newItem.SECINSP_INS_PK = item.INS_PK;
                    newItem.SECTION_OBJ_PK = item.INS_Section_FK;
                    List<DC_SectionInsp> tviInsps;
                    // The first inspection of a section creates its list, and later ones are added
                    // to that list.
                    if (!allSecInsp_Key_OBJ_PK.TryGetValue(newItem.SECTION_OBJ_PK, out tviInsps))
                    {
                        tviInsps = new List<DC_SectionInsp>();
                        allSecInsp_Key_OBJ_PK[newItem.SECTION_OBJ_PK] = tviInsps;
                    }
                    tviInsps.Add(newItem);
                    allSecInsp_Key_INS_PK[newItem.SECINSP_INS_PK] = newItem;
                }
            }
        }
    }

}

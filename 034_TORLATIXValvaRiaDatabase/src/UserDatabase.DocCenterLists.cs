/*
 * Builds XML id lists of inspections for a document center, starting either from a set of sections
 * (the LAT variant) or from a set of nodes (the NOD variant). Both variants load every section,
 * active node inspection, section inspection and lateral inspection into in-memory dictionaries,
 * filter them down to the requested objects, and then emit a DocCenterData element carrying the
 * project key. The append helpers record each lateral and node inspection they write into
 * m_DocCenterPrintedLaterals and m_DocCenterPrintedNodes, and later passes read those maps, so the
 * passes must run in the order shown, between GetDocCenterIdList_Init and
 * GetDocCenterIdList_Cleanup. UpdateVirtualFields runs the per-table virtual-field updates in a
 * fixed order and then commits.
 */
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using System;
using System.Collections.Generic;
using System.Data.Entity.Core;
using System.Data.Entity.Core.EntityClient;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Data.Entity.Infrastructure;
using System.Data.Entity.SqlServer;
using System.Linq;
using System.Xml;

namespace TORLATIX.ValvaRia.Database
{
    public partial class UserDatabase : Database, IDisposable
    {
        #region Document center...

        #region All Sections

        /// <summary>
        /// Projects only the key, both node references and the type of every SECTION row, so one
        /// query yields a lookup keyed by section key that the list builders use to find a
        /// section's end nodes and to exclude the LAT type.
        /// </summary>
        Dictionary<Guid, DC_Section> Get_allSections()
        {
            var _SECTION = Entity.SECTION;
            var res = new Dictionary<Guid, DC_Section>();
            foreach (var section in _SECTION.Select(r => new
            {
                r.OBJ_PK,
                r.OBJ_FromNode_REF,
                r.OBJ_ToNode_REF,
                r.OBJ_Type,
            }))
            {
                var dcSection = new DC_Section();

                dcSection.SECTION_OBJ_PK = section.OBJ_PK;
                dcSection.FROMNODE_OBJ_PK = section.OBJ_FromNode_REF;
                dcSection.TONODE_OBJ_PK = section.OBJ_ToNode_REF;
                dcSection.SECTION_OBJ_TYPE = section.OBJ_Type;

                // The key is the primary key, so each row fills its own slot; the indexer would
                // overwrite rather than throw on a repeated key.
                res[section.OBJ_PK] = dcSection;
            }
            return res;
        }
        #endregion All Sections

        /// <summary>
        /// Groups node inspections by the node they belong to, so a node's inspections can be found
        /// with one lookup by node key.
        /// </summary>
        Dictionary<Guid, List<DC_NodeInsp>> Get_allNodInsp()
        {
            var res = new Dictionary<Guid, List<DC_NodeInsp>>();
            var _NODINSP = Entity.NODINSP;
            foreach (var nodInsp in _NODINSP.Select(r => new
            {
                r.INS_Deleted,
                r.INS_Type,
                r.INS_PK,
                r.INS_Node_FK,
            }))
            {
                // Only inspections that have no deletion value and whose type is exactly "TVI" are
                // kept; any other row is skipped before any entry is created.
                if (nodInsp.INS_Deleted.HasValue || nodInsp.INS_Type != "TVI")
                    continue;

                var dcNodeInsp = new DC_NodeInsp();
                dcNodeInsp.NODE_INS_PK = nodInsp.INS_PK;
                dcNodeInsp.NODE_OBJ_PK = nodInsp.INS_Node_FK;

                // A list is created only when its first inspection is about to be added, so every
                // list in the result has at least one element, which
                // GetDocCenterIdList_AppendFromToNode relies on when it reads index 0.
                if (!res.TryGetValue(dcNodeInsp.NODE_OBJ_PK, out var nodInspList))
                {
                    nodInspList = new List<DC_NodeInsp>();
                    res[dcNodeInsp.NODE_OBJ_PK] = nodInspList;
                }
                nodInspList.Add(dcNodeInsp);
            }
            return res;
        }

        /// <summary>
        /// Lazily yields each entry whose from-node or to-node equals the given node; a section
        /// inspection that touches the node at both ends is still yielded only once, because it is
        /// a single entry.
        /// </summary>
        IEnumerable<DC_SectionInspBase> ConnectsToNode(Guid? node_pk, Dictionary<Guid, DC_SectionInspBase> secInspDict)
        {
            // A null node connects to nothing, so the sequence is empty rather than matching
            // entries whose node reference is also null.
            if (!node_pk.HasValue)
                yield break;

            var nodePK = node_pk.Value;
            foreach (var item in secInspDict)
            {
                var secInsp = item.Value;
                if (secInsp.FROMNODE_OBJ_PK == nodePK || secInsp.TONODE_OBJ_PK == nodePK)
                    yield return secInsp;
            }
        }

        /// <summary>
        /// Cast is deferred, so an element that is not a SECTION throws only when the overload
        /// below enumerates the sequence; a null sequence passes through as null.
        /// </summary>
        public string GetDocCenterIdListLAT(IEnumerable<EntityObject> sections, EntityObject selectedSection = null)
        {
            return GetDocCenterIdListLAT(sections?.Cast<SECTION>(), selectedSection);
        }

        /// <summary>
        /// Returns an XML string listing the section inspections that have laterals, the
        /// inspections of the requested sections, and the node inspections reached through them.
        /// </summary>
        public string GetDocCenterIdListLAT(IEnumerable<SECTION> sections, EntityObject selectedSection = null)
        {
            // A null or empty input returns an empty string rather than an empty DocCenterData
            // element; Count() enumerates the sequence once here, and it is enumerated again
            // below.
            if (sections == null || sections.Count() < 1)
                return string.Empty;

            // Init runs before any append helper can write to the printed-laterals and
            // printed-nodes maps.
            GetDocCenterIdList_Init();

            var allNodInsp = Get_allNodInsp();
            var allSections = Get_allSections();
            Get_allSecInsp(
                out var allSecinsp_Key_AllSectionPK,
                out var allSecinspPK);

            // Requested sections with no row in the SECTION lookup are dropped here, so they
            // contribute nothing further.
            var docCenterSections = new Dictionary<Guid, DC_Section>();
            foreach (var section in sections)
            {
                if (allSections.TryGetValue(section.OBJ_PK, out var dcSection))
                    docCenterSections[section.OBJ_PK] = dcSection;
            }

            Get_allLsInsp(
                docCenterSections,
                allSecinsp_Key_AllSectionPK,
                out var allLsInsp_Key_SEC_INS_PK,
                out var allLsInsp);

            var sectionInspToBeProcessed = new Dictionary<Guid, DC_SectionInsp>();
            foreach (var lsInspByInsp in allLsInsp_Key_SEC_INS_PK)
            {
                // Each key of the lateral map is the inspection a lateral hangs under; it is kept
                // only when it is a known section inspection on a non-LAT section, so parents that
                // are themselves laterals are skipped here.
                if (allSecinspPK.TryGetValue(lsInspByInsp.Key, out var secInsp)
                    && allSections.TryGetValue(secInsp.SECTION_OBJ_PK, out var section)
                    && section.SECTION_OBJ_TYPE != "LAT")
                {
                    // This writes the section's end nodes onto the shared section-inspection
                    // object, so the same object seen through the other lookups carries these
                    // nodes from now on.
                    secInsp.FROMNODE_OBJ_PK = section.FROMNODE_OBJ_PK;
                    secInsp.TONODE_OBJ_PK = section.TONODE_OBJ_PK;
                    sectionInspToBeProcessed[lsInspByInsp.Key] = secInsp;
                }
            }

            // We're going to iterate over the secInsps of the SECTIONs we want to print out.
            var secInspInToBeProcessed = new Dictionary<Guid, DC_SectionInsp>();
            // Each requested section contributes all of its inspections, keyed by inspection key,
            // so an inspection is listed once even if its section appears twice in the input.
            foreach (var section in docCenterSections)
            {
                var dcSection = section.Value;
                if (allSecinsp_Key_AllSectionPK.TryGetValue(dcSection.SECTION_OBJ_PK, out var secInspList))
                {
                    foreach (var secInsp in secInspList)
                    {
                        // Again the shared object is updated in place with the end nodes of its
                        // section.
                        secInsp.FROMNODE_OBJ_PK = dcSection.FROMNODE_OBJ_PK;
                        secInsp.TONODE_OBJ_PK = dcSection.TONODE_OBJ_PK;
                        secInspInToBeProcessed[secInsp.SECINSP_INS_PK] = secInsp;
                    }
                }
            }

            var doc = new XmlDocument();
            XmlElement el_docCenterData = doc.CreateElement("DocCenterData");
            // The project attribute is the key of the first project, whichever sections were
            // passed in.
            el_docCenterData.SetAttribute("project", FirstProject().Data.PRJ_PK.ToString());
            XmlElement XmlEl;
            foreach (var sectionInspPK in sectionInspToBeProcessed)
            {
                // This pass writes each parent inspection with its nodes and its full lateral
                // tree, and fills the printed-laterals and printed-nodes maps that the next two
                // loops read.
                GetDocCenterIdList_AppendSECINSP(
                    el_docCenterData,
                    sectionInspPK.Value,
                    allLsInsp_Key_SEC_INS_PK,
                    allNodInsp,
                    true);
            }

            // When no section is selected, Guid.Empty is used, and the null check below still
            // prevents a match.
            Guid pkSelectedSection = selectedSection != null ? ((SECTION)selectedSection).OBJ_PK : Guid.Empty;
            foreach (var sectionInspisPK in secInspInToBeProcessed)
            {
                XmlEl = doc.CreateElement("LSINSP");

                // We first look whether the inspection has already been printed as a lateral.
                // If this is the case, we write the lateral with its parent and its nodes.
                //
                if (m_DocCenterPrintedLaterals.TryGetValue(sectionInspisPK.Key, out var item))
                {
                    // The inspection was already written as a lateral in the first pass, so it is
                    // repeated with its parent and the lateral's own end nodes instead of the
                    // section's.
                    XmlEl.SetAttribute("id", item.LSINSP_INS_PK.ToString());
                    XmlEl.SetAttribute("parentid", item.SECINSP_INS_PK.ToString());
                    GetDocCenterIdList_AppendFromToNode(
                        XmlEl,
                        true,
                        item.FROMNODE_OBJ_PK,
                        allNodInsp);

                    GetDocCenterIdList_AppendFromToNode(
                        XmlEl,
                        false,
                        item.TONODE_OBJ_PK,
                        allNodInsp);
                }
                // Otherwise we write the inspection with its nodes and its laterals.
                //
                else
                {
                    // Otherwise the element keeps the name LSINSP but uses the section inspection
                    // key as its id.
                    XmlEl.SetAttribute("id", sectionInspisPK.Key.ToString());

                    GetDocCenterIdList_AppendFromToNode(
                        XmlEl,
                        true,
                        sectionInspisPK.Value.FROMNODE_OBJ_PK,
                        allNodInsp);

                    GetDocCenterIdList_AppendFromToNode(
                        XmlEl,
                        false,
                        sectionInspisPK.Value.TONODE_OBJ_PK,
                        allNodInsp);
                    
                    // Only the direct laterals are listed here, not their descendants, because
                    // recursion is turned off.
                    GetDocCenterIdList_AppendLSINSPforSECINSP(
                        XmlEl,
                        sectionInspisPK.Key,
                        allLsInsp_Key_SEC_INS_PK,
                        false);
                }

                el_docCenterData.AppendChild(XmlEl);
                // Clearing selectedSection after the first match marks only the first inspection
                // of the selected section, even when that section has several inspections.
                if (selectedSection != null
                    && pkSelectedSection == sectionInspisPK.Value.SECTION_OBJ_PK)
                {
                    ((XmlElement)el_docCenterData.LastChild).SetAttribute("selected", "true");
                    selectedSection = null;
                }
            }

            // Here we iterate over the nodes which could possibly be attached to the sections
            // printed out above. This should in theory cover all nodes attached to a section.
            //
            foreach (var nodePK in m_DocCenterPrintedNodes)
            {
                // The break emits at most one NODINSP per printed node inspection, and only when
                // at least one lateral inspection touches that node.
                foreach (var lsInspByNode in allLsInsp.ConnectsToNode(nodePK.Value.NODE_OBJ_PK))
                {
                    XmlEl = doc.CreateElement("NODINSP");
                    XmlEl.SetAttribute("id", nodePK.Key.ToString());
                    el_docCenterData.AppendChild(XmlEl);
                    break;
                }
            }
            
            // Cleanup runs only after the last read of the printed maps; the XML it leaves behind
            // is independent of them.
            GetDocCenterIdList_Cleanup();

            doc.AppendChild(el_docCenterData);
            // InnerXml returns the DocCenterData element without an XML declaration.
            return doc.InnerXml;
        }

        /// <summary>
        /// Cast is deferred, so an element that is not a NODE throws only when the overload below
        /// enumerates the sequence.
        /// </summary>
        public string GetDocCenterIdListNOD(IEnumerable<EntityObject> nodes, EntityObject selectedNode = null)
        {
            return GetDocCenterIdListNOD(nodes?.Cast<NODE>(), selectedNode);
        }

        /// <summary>
        /// Returns an XML string of the section inspections touching the requested nodes, their
        /// laterals, and one NODINSP element per printed node inspection, each listing its
        /// connected section and lateral inspections.
        /// </summary>
        public string GetDocCenterIdListNOD(IEnumerable<NODE> nodes, EntityObject selectedNode = null)
        {
            if (nodes == null || nodes.Count() < 1)
                return string.Empty;

            GetDocCenterIdList_Init();

            // Used only as a set of requested node keys; the bool value is never read.
            var nodeIDList = new Dictionary<Guid, bool>();
            var allNodInsp = Get_allNodInsp();
            var nodInspByNode = new Dictionary<Guid, List<DC_NodeInsp>>();

            foreach (var itemNode in nodes)
            {
                nodeIDList[itemNode.OBJ_PK] = true;

                // Only the requested nodes that have a qualifying node inspection get an entry, so
                // node elements below are limited to these nodes.
                if (allNodInsp.TryGetValue(itemNode.OBJ_PK, out var value))
                    nodInspByNode[itemNode.OBJ_PK] = value;
            }

            var allSections = Get_allSections();
            Get_allSecInsp(out var allSecinsp_Key_AllSectionPK, out var allSecinspPK);
            // Unlike the LAT variant, laterals are collected for all sections, not only for a
            // filtered subset.
            Get_allLsInsp(allSections, allSecinsp_Key_AllSectionPK, out var allLsInsp_Key_SEC_INS_PK, out var allLsInsp);

            var sectionInspToBeProcessed = new Dictionary<Guid, DC_SectionInsp>();
            var sectionInspByNode = new Dictionary<Guid, List<DC_SectionInsp>>();

            foreach (var section in allSections)
            {
                // LAT sections are never treated as main sections here; their inspections can only
                // appear as laterals.
                if (section.Value.SECTION_OBJ_TYPE == "LAT")
                    continue;

                // Each flag records whether that end of the section is a requested node; a section
                // touching none of them is skipped.
                var bFromNodeInList = nodeIDList.ContainsKeyNullable(section.Value.FROMNODE_OBJ_PK);
                var bToNodeInList = nodeIDList.ContainsKeyNullable(section.Value.TONODE_OBJ_PK);
                if (!bFromNodeInList && !bToNodeInList)
                    continue;

                if (allSecinsp_Key_AllSectionPK.TryGetValue(section.Key, out var listInspSec))
                {
                    foreach (var secInsp in listInspSec)
                    {
                        // A fresh copy is built instead of changing the shared object, so the node
                        // values set here stay local to this call.
                        var newSecInsp = new DC_SectionInsp();
                        newSecInsp.SECINSP_INS_PK = secInsp.SECINSP_INS_PK;
                        newSecInsp.SECTION_OBJ_PK = secInsp.SECTION_OBJ_PK;
                        // Only requested ends are kept: for a section A to B where only A was
                        // requested, the copy gets from-node A and a null to-node, so only a
                        // FROMNODE_NODINSP element is written.
                        newSecInsp.FROMNODE_OBJ_PK = bFromNodeInList ? section.Value.FROMNODE_OBJ_PK : (Guid?)null;
                        newSecInsp.TONODE_OBJ_PK = bToNodeInList ? section.Value.TONODE_OBJ_PK : (Guid?)null;

                        sectionInspToBeProcessed[newSecInsp.SECINSP_INS_PK] = newSecInsp;

                        sectionInspByNode.AddInspectionKeyNode(newSecInsp);
                    }
                }
            }

            var doc = new XmlDocument();
            var el_docCenterData = doc.CreateElement("DocCenterData");
            el_docCenterData.SetAttribute("project", FirstProject().Data.PRJ_PK.ToString());

            // Node inspections are looked up in nodInspByNode, so only inspections of requested
            // nodes are written and recorded as printed.
            foreach (var sectionInsp in sectionInspToBeProcessed)
            {
                GetDocCenterIdList_AppendSECINSP(
                    el_docCenterData,
                    sectionInsp.Value,
                    allLsInsp_Key_SEC_INS_PK,
                    nodInspByNode,
                    true);
            }

            //Printing the LSINSPs which are connected to one of the given nodes.
            foreach (var item in m_DocCenterPrintedLaterals)
            {
                var lat = item.Value;
                // A lateral written during the section pass is listed again at top level only when
                // one of its end nodes is a requested node that has a qualifying inspection.
                if (    (lat.FROMNODE_OBJ_PK.HasValue && nodInspByNode.ContainsKey(lat.FROMNODE_OBJ_PK.Value))
                    || (lat.TONODE_OBJ_PK.HasValue && nodInspByNode.ContainsKey(lat.TONODE_OBJ_PK.Value)))
                {
                    var el = doc.CreateElement("LSINSP");
                    el.SetAttribute("id", lat.LSINSP_INS_PK.ToString());
                    el.SetAttribute("parentid", lat.SECINSP_INS_PK.ToString());
                    el_docCenterData.AppendChild(el);
                }
            }

            // When no node is selected, Guid.Empty is used, and the null check below still
            // prevents a match.
            Guid pkSelectedNode = selectedNode != null ? ((NODE)selectedNode).OBJ_PK : Guid.Empty;
            foreach (var nodeInsp in m_DocCenterPrintedNodes)
            {
                var el = doc.CreateElement("NODINSP");
                el.SetAttribute("id", nodeInsp.Key.ToString());

                // Section inspections are found through the node lookup filled during the
                // selection loop, and laterals through the full lateral collection.
                var secInspList = sectionInspByNode.ConnectsToNode(nodeInsp.Value.NODE_OBJ_PK);
                foreach (var secInsp in secInspList)
                {
                    var secInspEl = doc.CreateElement("SECINSP");
                    secInspEl.SetAttribute("id", secInsp.SECINSP_INS_PK.ToString());
                    el.AppendChild(secInspEl);
                }

                var latInspList = allLsInsp.ConnectsToNode(nodeInsp.Value.NODE_OBJ_PK);
                foreach (var latInsp in latInspList)
                {
                    var lsInspEl = doc.CreateElement("LSINSP");
                    lsInspEl.SetAttribute("id", latInsp.LSINSP_INS_PK.ToString());
                    el.AppendChild(lsInspEl);
                }
                
                // Clearing selectedNode after the first match marks only the first inspection of
                // the selected node.
                if (selectedNode != null
                    && pkSelectedNode == nodeInsp.Value.NODE_OBJ_PK)
                {
                    el.SetAttribute("selected", "true");
                    selectedNode = null;
                }

                el_docCenterData.AppendChild(el);
            }

            // Cleanup follows the last read of the printed maps.
            GetDocCenterIdList_Cleanup();

            doc.AppendChild(el_docCenterData);
            return doc.InnerXml;
        }

        /// <summary>
        /// Builds one SECINSP element with its from-node and to-node inspections and its laterals,
        /// then appends it to the root; the element is added to the root only after its children
        /// are attached.
        /// </summary>
        void GetDocCenterIdList_AppendSECINSP(
            XmlElement eleRoot,
            DC_SectionInsp dcSectionInsp,
            Dictionary<Guid, List<DC_LateralInsp>> allLsInsp_Key_SEC_INS_PK,
            Dictionary<Guid, List<DC_NodeInsp>> allNodInsp,
            bool latRecursive)
        {
            var _SECINSP = eleRoot.OwnerDocument.CreateElement("SECINSP");
            _SECINSP.SetAttribute("id", dcSectionInsp.SECINSP_INS_PK.ToString());

            GetDocCenterIdList_AppendFromToNode(
                _SECINSP,
                true,
                dcSectionInsp.FROMNODE_OBJ_PK,
                allNodInsp);

            GetDocCenterIdList_AppendFromToNode(
                _SECINSP,
                false,
                dcSectionInsp.TONODE_OBJ_PK,
                allNodInsp);

            GetDocCenterIdList_AppendLSINSPforSECINSP(
                _SECINSP,
                dcSectionInsp.SECINSP_INS_PK,
                allLsInsp_Key_SEC_INS_PK,
                latRecursive);

            eleRoot.AppendChild(_SECINSP);
        }

        /// <summary>
        /// Appends one LSINSP element per lateral under the given inspection and records each
        /// lateral in m_DocCenterPrintedLaterals; with recursion, laterals of laterals are added to
        /// the same element rather than nested, and parentid shows which lateral is their parent.
        /// </summary>
        void GetDocCenterIdList_AppendLSINSPforSECINSP(
            XmlElement eleRoot,
            Guid secInspPk,
            Dictionary<Guid, List<DC_LateralInsp>> allLsInsp_Key_SEC_INS_PK,
            bool recursive)
        {
            if (allLsInsp_Key_SEC_INS_PK.TryGetValue(secInspPk, out var LSINSPList))
            {
                // The sort reorders the list stored in the shared map in place, so later lookups
                // see the laterals already ordered by SortOrder.
                LSINSPList.Sort((e1, e2) => e1.SortOrder.CompareTo(e2.SortOrder));

                foreach (var li in LSINSPList)
                {
                    var _LSINSP = eleRoot.OwnerDocument.CreateElement("LSINSP");
                    _LSINSP.SetAttribute("id", li.LSINSP_INS_PK.ToString());
                    _LSINSP.SetAttribute("parentid", li.SECINSP_INS_PK.ToString());
                    eleRoot.AppendChild(_LSINSP);

                    // Only the first record of a lateral is kept, so a lateral reached again
                    // through another path does not replace the parent stored for it.
                    if (!m_DocCenterPrintedLaterals.ContainsKey(li.LSINSP_INS_PK))
                        m_DocCenterPrintedLaterals[li.LSINSP_INS_PK] = li;

                    // The lateral's own inspection key is used as the parent key, so the next
                    // level is the laterals attached to this lateral.
                    if (recursive)
                        GetDocCenterIdList_AppendLSINSPforSECINSP(eleRoot, li.LSINSP_INS_PK, allLsInsp_Key_SEC_INS_PK, recursive);
                }
            }
        }

        /// <summary>
        /// Adds a FROMNODE_NODINSP or TONODE_NODINSP element for the node's inspection and records
        /// that inspection as printed; a null node, or a node with no qualifying inspection in the
        /// given lookup, adds nothing.
        /// </summary>
        void GetDocCenterIdList_AppendFromToNode(
            XmlElement eleRoot,
            bool isFromNode,
            Guid? nodeRef,
            Dictionary<Guid, List<DC_NodeInsp>> allNodInsp)
        {
            if (!nodeRef.HasValue)
                return;        

            if (allNodInsp.TryGetValue(nodeRef.Value, out var nodInspList))
            {
                // Only the first inspection in the node's list is written, even when the node has
                // several.
                var dcNI = nodInspList[0];
                var _NODINSP = eleRoot.OwnerDocument.CreateElement(isFromNode ? "FROMNODE_NODINSP" : "TONODE_NODINSP");
                _NODINSP.SetAttribute("id", dcNI.NODE_INS_PK.ToString());
                eleRoot.AppendChild(_NODINSP);

                // The map is keyed by node inspection key, so a node shared by several sections is
                // recorded once.
                if (!m_DocCenterPrintedNodes.ContainsKey(dcNI.NODE_INS_PK))
                    m_DocCenterPrintedNodes[dcNI.NODE_INS_PK] = dcNI;
            }
        }
        #endregion
        #region Update virtual fields

        /// <summary>
        /// Updates the virtual fields in a fixed order, SECOBS, SECINSP, SECTION, NODOBS, NODINSP
        /// and then NODE, each receiving the same clearIfSet flag, and commits once after all six
        /// have run.
        /// </summary>
        public void UpdateVirtualFields(bool clearIfSet = true)
        {
            UpdateVirtualFieldsSECOBS(clearIfSet);
            UpdateVirtualFieldsSECINSP(clearIfSet);
            UpdateVirtualFieldsSECTION(clearIfSet);
            UpdateVirtualFieldsNODOBS(clearIfSet);
            UpdateVirtualFieldsNODINSP(clearIfSet);
            UpdateVirtualFieldsNODE(clearIfSet);
            Commit(true, false);
        }

        public void UpdateVirtualFieldsSECTION(bool clearIfSet)
        {
        }
        #endregion
    }
}

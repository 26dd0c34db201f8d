/*
 * Turns an XML selection, given as a file path or as inline XML text, into in-memory lists of
 * sections, nodes and lateral sections identified by inspection GUIDs, and then links those
 * entries to each other. ReadInspIDList parses m_xmlInspIDList. It appends to
 * m_listOfSecInspXMLNode, m_listOfNodeInspXMLNode and m_listOfLsInspXMLNode for the Sec, node and
 * LSTEST_LATERAL children of every Selection element. It appends to the three m_current lists for
 * the SelectedSection, SelectedNode and SelectedLSTEST_LATERAL elements under the root.
 * CompleteSecIDLists must run after a successful read, because it walks the parsed sections and
 * copies lateral lists and end nodes over from the matching node and lateral entries. Element
 * names are matched case-sensitively: a Node element marks a start node and a node element marks
 * an end node.
 */
namespace TORLATIX.ValvaRia.Reporting
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Windows.Forms;
    using System.Xml;
    using System.IO;
    using System.Linq;
    using combit.ListLabel18;
    using TORLATIX.ValvaRia.Business;
    using TORLATIX.ValvaRia.Data.Models;
    using TORLATIX.ValvaRia.Database;
    using TORLATIX.ValvaRia.Standards;
    using TORLATIX.Data;
    using TORLATIX.ValvaRia.DrawGraph;
    using TORLATIX.ValvaRia.Business.Extensions;
    using TORLATIX.ValvaRia.Business.InspectionReport;
    using TORLATIX.ValvaRia.Inclination;

    public partial class PrintSettings
    {
        /// <summary>
        /// Returns true once the selection has been parsed. It returns false when the source is
        /// empty, when it names a path that does not exist, or when anything in the parse throws.
        /// The lists are only appended to and are never cleared here, so a second call adds
        /// duplicates of the same entries. After a throw, the entries parsed before the failure
        /// stay in the lists.
        /// </summary>
        private bool ReadInspIDList()
        {
            // Null or empty input is not logged; the method simply reports that there is no
            // selection to read.
            if (string.IsNullOrEmpty(m_xmlInspIDList))
            {
                return false;
            }
            else
            {
                try
                {
                    XmlDocument doc = new XmlDocument();
                    // The string is tried first as a file path; only when no such file exists is
                    // it considered as inline XML text.
                    if (File.Exists(m_xmlInspIDList))
                    {
                        doc.Load(m_xmlInspIDList);
                    }
                    else
                    {
                        // Tells a missing file apart from XML text: inline XML is expected to
                        // produce no extension, while a file name such as sel.xml yields .xml.
                        string ext = "";
                        // Path.GetExtension can throw on characters that are not allowed in a
                        // path, such as the angle brackets of XML text. The catch turns that into
                        // an empty extension, so the string still goes on to LoadXml.
                        try
                        {
                            ext = Path.GetExtension(m_xmlInspIDList);
                        }
                        catch (Exception ex)
                        {
                            Debug.WriteLine("Extension Error: " + ex.ToString());
                            ext = "";
                        }
                        // Example: a value like sel.xml that is not on disk yields the extension
                        // .xml and the method returns false without trying to parse it.
                        if (ext.Length == 0)
                        {
                            // LoadXml parses the string itself; text that is neither an existing
                            // file nor well-formed XML throws here and ends in the outer catch.
                            doc.LoadXml(m_xmlInspIDList);
                        }
                        else
                        {
                            return false;
                        }
                    }
                    // GetElementsByTagName matches Selection elements at any depth, not just the
                    // root, so every Selection found contributes its children. The
                    // SelectedSection, SelectedNode and SelectedLSTEST_LATERAL children match none
                    // of the branches below and are read separately after this loop.
                    XmlNodeList lsSelection = doc.GetElementsByTagName("Selection");
                    foreach (XmlNode XNSelection in lsSelection)
                    {
                        // The ProjectID attribute is read without a null check, so each Selection
                        // element is expected to carry it. An empty value keeps the previous
                        // m_projectID, and when several Selection elements are present the last
                        // non-empty one wins.
                        if (!string.IsNullOrEmpty(XNSelection.Attributes["ProjectID"].Value))
                        {
                            // new Guid throws a FormatException for text that is not a GUID. That
                            // lands in the outer catch and makes the whole read return false.
                            m_projectID = new Guid(XNSelection.Attributes["ProjectID"].Value);
                        }
                        if (XNSelection.HasChildNodes)
                        {
                            foreach (XmlNode XNsec in XNSelection.ChildNodes)
                            {
                                // Names are compared case-sensitively, as XML names are. Sec, node
                                // and LSTEST_LATERAL each pick a branch, and any other child is
                                // ignored.
                                if (XNsec.Name == "Sec")
                                {
                                    SecInspXMLNode SecNode = new SecInspXMLNode();
                                    if (XNsec.Attributes["InspID"] != null)
                                    {
                                        SecNode.InspID = new Guid(XNsec.Attributes["InspID"].Value);
                                    }
                                    if (XNsec.HasChildNodes)
                                    {
                                        foreach (XmlNode XNsecChild in XNsec.ChildNodes)
                                        {
                                            // Within a section, a Node child is the start node and
                                            // a node child is the end node. If several of one kind
                                            // are present, the last one replaces the earlier ones.
                                            if (XNsecChild.Name == "Node")
                                            {
                                                NodeInspXMLNode NodeNodeStart = new NodeInspXMLNode();
                                                if (XNsecChild.Attributes["InspID"] != null)
                                                {
                                                    // The same GUID is stored both on the new node
                                                    // object and in FromnodeInspID, so the two agree
                                                    // after parsing. Without an InspID attribute the
                                                    // node is still attached, but FromnodeInspID is not
                                                    // set.
                                                    NodeNodeStart.InspID = new Guid(XNsecChild.Attributes["InspID"].Value);
                                                    SecNode.FromnodeInspID = new Guid(XNsecChild.Attributes["InspID"].Value);
                                                }
                                                // This FromNode is a fresh object, not the entry
                                                // kept in m_listOfNodeInspXMLNode.
                                                // CompleteSecIDLists later copies the matching
                                                // node's lateral list onto it by InspID.
                                                SecNode.FromNode = NodeNodeStart;
                                            }
                                            else if (XNsecChild.Name == "node")
                                            {
                                                NodeInspXMLNode NodeNodeEnd = new NodeInspXMLNode();
                                                if (XNsecChild.Attributes["InspID"] != null)
                                                {
                                                    NodeNodeEnd.InspID = new Guid(XNsecChild.Attributes["InspID"].Value);
                                                    SecNode.TonodeInspID = new Guid(XNsecChild.Attributes["InspID"].Value);
                                                }
                                                SecNode.ToNode = NodeNodeEnd;
                                            }
                                            else if (XNsecChild.Name == "LSTEST_LATERAL")
                                            {
                                                // A lateral section nested in a section keeps its
                                                // own InspID and ParentInspID. It is added to the
                                                // section's LsinspList before its end nodes are
                                                // read, so the list entry and LSNode are the same
                                                // object.
                                                SecInspXMLNode LSNode = new SecInspXMLNode();
                                                if (XNsecChild.Attributes["InspID"] != null)
                                                {
                                                    LSNode.InspID = new Guid(XNsecChild.Attributes["InspID"].Value);
                                                }
                                                if (XNsecChild.Attributes["ParentInspID"] != null)
                                                {
                                                    LSNode.ParentInspID = new Guid(XNsecChild.Attributes["ParentInspID"].Value);
                                                }
                                                SecNode.LsinspList.Add(LSNode);

                                                // The lateral's start and end nodes are read the
                                                // same way as the section's. CompleteSecIDLists may
                                                // later replace both with the nodes of the matching
                                                // top-level lateral entry.
                                                if (XNsecChild.HasChildNodes)
                                                {
                                                    foreach (XmlNode XNLatChild in XNsecChild.ChildNodes)
                                                    {
                                                        if (XNLatChild.Name == "Node")
                                                        {
                                                            NodeInspXMLNode NodeLatStart = new NodeInspXMLNode();
                                                            if (XNLatChild.Attributes["InspID"] != null)
                                                            {
                                                                NodeLatStart.InspID = new Guid(XNLatChild.Attributes["InspID"].Value);
                                                                LSNode.FromnodeInspID = new Guid(XNLatChild.Attributes["InspID"].Value);
                                                            }
                                                            LSNode.FromNode = NodeLatStart;
                                                        }
                                                        else if (XNLatChild.Name == "node")
                                                        {
                                                            NodeInspXMLNode NodeLatEnd = new NodeInspXMLNode();
                                                            if (XNLatChild.Attributes["InspID"] != null)
                                                            {
                                                                NodeLatEnd.InspID = new Guid(XNLatChild.Attributes["InspID"].Value);
                                                                LSNode.TonodeInspID = new Guid(XNLatChild.Attributes["InspID"].Value);
                                                            }
                                                            LSNode.ToNode = NodeLatEnd;
                                                        }
                                                    }
                                                }

                                            }
                                        }
                                    }

                                    // The section is added only after all its children are read,
                                    // so a throw inside a child leaves it out of the list.
                                    m_listOfSecInspXMLNode.Add(SecNode);
                                }
                                else if (XNsec.Name == "node")
                                {
                                    // A top-level node element collects the sections and lateral
                                    // sections that touch it, by InspID only; its nested Sec
                                    // entries get no end nodes here.
                                    NodeInspXMLNode NodeNode = new NodeInspXMLNode();
                                    if (XNsec.Attributes["InspID"] != null)
                                    {
                                        NodeNode.InspID = new Guid(XNsec.Attributes["InspID"].Value);
                                    }
                                    if (XNsec.HasChildNodes)
                                    {
                                        foreach (XmlNode XNNodeChild in XNsec.ChildNodes)
                                        {
                                            if (XNNodeChild.Name == "Sec")
                                            {
                                                SecInspXMLNode SecNode = new SecInspXMLNode();
                                                if (XNNodeChild.Attributes["InspID"] != null)
                                                {
                                                    SecNode.InspID = new Guid(XNNodeChild.Attributes["InspID"].Value);
                                                }
                                                NodeNode.SecinspList.Add(SecNode);
                                            }
                                            else if (XNNodeChild.Name == "LSTEST_LATERAL")
                                            {
                                                // Laterals listed under a node are stored in its
                                                // LsinspList. CompleteSecIDLists copies that list
                                                // onto the end nodes of sections that reference this
                                                // node.
                                                SecInspXMLNode LSNode = new SecInspXMLNode();
                                                if (XNNodeChild.Attributes["InspID"] != null)
                                                {
                                                    LSNode.InspID = new Guid(XNNodeChild.Attributes["InspID"].Value);
                                                }
                                                if (XNNodeChild.Attributes["ParentInspID"] != null)
                                                {
                                                    LSNode.ParentInspID = new Guid(XNNodeChild.Attributes["ParentInspID"].Value);
                                                }
                                                NodeNode.LsinspList.Add(LSNode);
                                            }
                                        }
                                    }
                                    // Only lowercase node elements reach this list; a top-level
                                    // Node element falls through every branch and is dropped.
                                    m_listOfNodeInspXMLNode.Add(NodeNode);
                                }
                                else if (XNsec.Name.Equals("LSTEST_LATERAL"))
                                {
                                    // A top-level lateral section is the source that
                                    // CompleteSecIDLists uses to fill in the start and end nodes
                                    // of laterals nested in sections.
                                    SecInspXMLNode SecNode = new SecInspXMLNode();
                                    if (XNsec.Attributes["InspID"] != null)
                                    {
                                        SecNode.InspID = new Guid(XNsec.Attributes["InspID"].Value);
                                    }
                                    if (XNsec.Attributes["ParentInspID"] != null)
                                    {
                                        SecNode.ParentInspID = new Guid(XNsec.Attributes["ParentInspID"].Value);
                                    }

                                    // This list is created on demand, unlike
                                    // m_listOfSecInspXMLNode and m_listOfNodeInspXMLNode, which
                                    // this method uses as if they already exist.
                                    if (this.m_listOfLsInspXMLNode == null)
                                        this.m_listOfLsInspXMLNode = new List<SecInspXMLNode>();

                                    // Children of a top-level lateral follow the same rule as
                                    // section children: Node is the start and node is the end.
                                    if (XNsec.HasChildNodes)
                                    {
                                        foreach (XmlNode XNLatChild in XNsec.ChildNodes)
                                        {
                                            if (XNLatChild.Name == "Node")
                                            {
                                                NodeInspXMLNode NodeLatStart = new NodeInspXMLNode();
                                                if (XNLatChild.Attributes["InspID"] != null)
                                                {
                                                    
                                                    NodeLatStart.InspID = new Guid(XNLatChild.Attributes["InspID"].Value);
                                                    SecNode.FromnodeInspID = new Guid(
                                                        XNLatChild.Attributes["InspID"].Value);
                                                }
                                                SecNode.FromNode = NodeLatStart;
                                            }
                                            else if (XNLatChild.Name == "node")
                                            {
                                                NodeInspXMLNode NodeLatEnd = new NodeInspXMLNode();
                                                if (XNLatChild.Attributes["InspID"] != null)
                                                {
                                                    NodeLatEnd.InspID = new Guid(XNLatChild.Attributes["InspID"].Value);
                                                    SecNode.TonodeInspID = new Guid(
                                                        XNLatChild.Attributes["InspID"].Value);
                                                }
                                                SecNode.ToNode = NodeLatEnd;
                                            }
                                            else if (XNLatChild.Name == "LSTEST_LATERAL")
                                            {
                                                // Laterals nested one level inside a top-level
                                                // lateral keep only their IDs; their own children
                                                // are not read.
                                                SecInspXMLNode LSLatNode = new SecInspXMLNode();
                                                if (XNLatChild.Attributes["InspID"] != null)
                                                {
                                                    LSLatNode.InspID = new Guid(XNLatChild.Attributes["InspID"].Value);
                                                }
                                                if (XNLatChild.Attributes["ParentInspID"] != null)
                                                {
                                                    LSLatNode.ParentInspID = new Guid(XNLatChild.Attributes["ParentInspID"].Value);
                                                }
                                                SecNode.LsinspList.Add(LSLatNode);

                                            }
                                        }
                                    }
                                    // The FromNode and ToNode objects of this entry are the ones
                                    // that CompleteSecIDLists later shares with matching nested
                                    // laterals.
                                    this.m_listOfLsInspXMLNode.Add(SecNode);
                                }
                            }
                        }
                    }
                    // The absolute XPath only finds a SelectedSection directly under a root
                    // element named Selection. SelectSingleNode returns just the first one, so at
                    // most one selected section is added per call.
                    XmlNode XNSelectSec = doc.SelectSingleNode("/Selection/SelectedSection");
                    if (XNSelectSec != null)
                    {
                        SecInspXMLNode SelectSecNode = new SecInspXMLNode();
                        // Unlike the other elements, SelectedSection must carry InspID: a missing
                        // attribute throws here and the method returns false.
                        SelectSecNode.InspID = new Guid(XNSelectSec.Attributes["InspID"].Value);
                        if (XNSelectSec .HasChildNodes)
                        {
                            foreach (XmlNode XNSecChild in XNSelectSec .ChildNodes)
                            {
                                if (XNSecChild.Name == "Node")
                                {
                                    NodeInspXMLNode NodeNodeStart = new NodeInspXMLNode();
                                    if (XNSecChild.Attributes["InspID"] != null)
                                    {
                                        NodeNodeStart.InspID = new Guid(XNSecChild.Attributes["InspID"].Value);
                                        SelectSecNode.FromnodeInspID = new Guid(XNSecChild.Attributes["InspID"].Value);
                                    }
                                    SelectSecNode.FromNode = NodeNodeStart;
                                }
                                else if (XNSecChild.Name == "node")
                                {
                                    NodeInspXMLNode NodeNodeEnd = new NodeInspXMLNode();
                                    if (XNSecChild.Attributes["InspID"] != null)
                                    {
                                        NodeNodeEnd.InspID = new Guid(XNSecChild.Attributes["InspID"].Value);
                                        SelectSecNode.TonodeInspID = new Guid(XNSecChild.Attributes["InspID"].Value);
                                    }
                                    SelectSecNode.ToNode = NodeNodeEnd;
                                }
                                else if (XNSecChild.Name.Equals("LSTEST_LATERAL"))
                                {
                                    SecInspXMLNode SecNode = new SecInspXMLNode();
                                    if (XNSecChild.Attributes["InspID"] != null)
                                    {
                                        SecNode.InspID = new Guid(XNSecChild.Attributes["InspID"].Value);
                                    }
                                    if (XNSecChild.Attributes["ParentInspID"] != null)
                                    {
                                        SecNode.ParentInspID = new Guid(XNSecChild.Attributes["ParentInspID"].Value);
                                    }

                                    SelectSecNode.LsinspList.Add(SecNode);

                                    if (XNSecChild.HasChildNodes)
                                    {
                                        foreach (XmlNode XNLatChild in XNSecChild.ChildNodes)
                                        {
                                            if (XNLatChild.Name == "Node")
                                            {
                                                NodeInspXMLNode NodeLatStart = new NodeInspXMLNode();
                                                if (XNLatChild.Attributes["InspID"] != null)
                                                {
                                                    NodeLatStart.InspID = new Guid(XNLatChild.Attributes["InspID"].Value);
                                                    SecNode.FromnodeInspID = new Guid(XNLatChild.Attributes["InspID"].Value);
                                                }
                                                SecNode.FromNode = NodeLatStart;
                                            }
                                            // Node and node are tested with two separate ifs here
                                            // rather than else if. Since one name cannot equal
                                            // both, the outcome is the same as in the other
                                            // branches.
                                            if (XNLatChild.Name == "node")
                                            {
                                                NodeInspXMLNode NodeLatEnd = new NodeInspXMLNode();
                                                if (XNLatChild.Attributes["InspID"] != null)
                                                {
                                                    NodeLatEnd.InspID = new Guid(XNLatChild.Attributes["InspID"].Value);
                                                    SecNode.TonodeInspID = new Guid(XNLatChild.Attributes["InspID"].Value);
                                                }
                                                SecNode.ToNode = NodeLatEnd;
                                            }

                                        }
                                    }
                                }
                            }
                        }
                    
                        // m_currentSecInspXMLNode is appended to, so repeated reads add one entry
                        // per call rather than replacing the current selection.
                        this.m_currentSecInspXMLNode.Add(SelectSecNode);
                    }
                    // Only the first SelectedNode under the root Selection is read. It is parsed
                    // like a top-level node element, with its sections and laterals kept by ID
                    // only.
                    XmlNode XNSelectNode = doc.SelectSingleNode("/Selection/SelectedNode");
                    if (XNSelectNode != null)
                    {
                        NodeInspXMLNode SelectNodeNode = new NodeInspXMLNode();
                        if (XNSelectNode.Attributes["InspID"] != null)
                        {
                            SelectNodeNode.InspID = new Guid(XNSelectNode.Attributes["InspID"].Value);
                        }
                        if (XNSelectNode.HasChildNodes)
                        {
                            foreach (XmlNode XNNodeChild in XNSelectNode .ChildNodes)
                            {
                                if (XNNodeChild.Name == "Sec")
                                {
                                    SecInspXMLNode SecNode = new SecInspXMLNode();
                                    if (XNNodeChild.Attributes["InspID"] != null)
                                    {
                                        SecNode.InspID = new Guid(XNNodeChild.Attributes["InspID"].Value);
                                    }
                                    SelectNodeNode.SecinspList.Add(SecNode);
                                }
                                // This is a plain if rather than else if; a child named Sec cannot
                                // also be LSTEST_LATERAL, so at most one branch runs per child.
                                if (XNNodeChild.Name.Equals("LSTEST_LATERAL"))
                                {
                                    SecInspXMLNode SecNode = new SecInspXMLNode();
                                    if (XNNodeChild.Attributes["InspID"] != null)
                                    {
                                        SecNode.InspID = new Guid(XNNodeChild.Attributes["InspID"].Value);
                                    }
                                    if (XNNodeChild.Attributes["ParentInspID"] != null)
                                    {
                                        SecNode.ParentInspID = new Guid(XNNodeChild.Attributes["ParentInspID"].Value);
                                    }
                                    SelectNodeNode.LsinspList.Add(SecNode);
                                }

                            }
                        }
                        m_currentNodeInspXMLNode.Add(SelectNodeNode);
                    }
                    // A selected lateral section is parsed like a section. It takes its start and
                    // end nodes from its Node and node children and collects nested laterals
                    // together with their own end nodes.
                    XmlNode XNSelectLatSec = doc.SelectSingleNode("/Selection/SelectedLSTEST_LATERAL");
                    if (XNSelectLatSec != null)
                    {
                        SecInspXMLNode SelectLatSecNode = new SecInspXMLNode();
                        if (XNSelectLatSec.Attributes["InspID"] != null)
                        {
                            SelectLatSecNode.InspID = new Guid(XNSelectLatSec.Attributes["InspID"].Value);
                        }
                        if (XNSelectLatSec.Attributes["ParentInspID"] != null)
                        {
                            SelectLatSecNode.ParentInspID = new Guid(XNSelectLatSec.Attributes["ParentInspID"].Value);
                        }
                        if (XNSelectLatSec.HasChildNodes)
                        {
                            foreach (XmlNode XNLatSecChild in XNSelectLatSec.ChildNodes)
                            {
                                if (XNLatSecChild.Name == "Node")
                                {
                                    NodeInspXMLNode NodeNodeStart = new NodeInspXMLNode();
                                    if (XNLatSecChild.Attributes["InspID"] != null)
                                    {
                                        NodeNodeStart.InspID = new Guid(XNLatSecChild.Attributes["InspID"].Value);
                                        SelectLatSecNode.FromnodeInspID = new Guid(XNLatSecChild.Attributes["InspID"].Value);
                                    }
                                    SelectLatSecNode.FromNode = NodeNodeStart;
                                }
                                else if (XNLatSecChild.Name == "node")
                                {
                                    NodeInspXMLNode NodeNodeEnd = new NodeInspXMLNode();
                                    if (XNLatSecChild.Attributes["InspID"] != null)
                                    {
                                        NodeNodeEnd.InspID = new Guid(XNLatSecChild.Attributes["InspID"].Value);
                                        SelectLatSecNode.TonodeInspID = new Guid(XNLatSecChild.Attributes["InspID"].Value);
                                    }
                                    SelectLatSecNode.ToNode = NodeNodeEnd;
                                }
                                else if (XNLatSecChild.Name.Equals("LSTEST_LATERAL"))
                                {
                                    SecInspXMLNode SecNode = new SecInspXMLNode();
                                    if (XNLatSecChild.Attributes["InspID"] != null)
                                    {
                                        SecNode.InspID = new Guid(XNLatSecChild.Attributes["InspID"].Value);
                                    }
                                    if (XNLatSecChild.Attributes["ParentInspID"] != null)
                                    {
                                        SecNode.ParentInspID = new Guid(XNLatSecChild.Attributes["ParentInspID"].Value);
                                    }
                                    // The nested lateral is added before its end nodes are read;
                                    // later assignments to SecNode show through the list because
                                    // both refer to the same object.
                                    SelectLatSecNode.LsinspList.Add(SecNode);

                                    if (XNLatSecChild.HasChildNodes)
                                    {
                                        foreach (XmlNode XNLatChild in XNLatSecChild.ChildNodes)
                                        {
                                            if (XNLatChild.Name == "Node")
                                            {
                                                NodeInspXMLNode NodeLatStart = new NodeInspXMLNode();
                                                if (XNLatChild.Attributes["InspID"] != null)
                                                {
                                                    NodeLatStart.InspID = new Guid(XNLatChild.Attributes["InspID"].Value);
                                                    SecNode.FromnodeInspID = new Guid(XNLatChild.Attributes["InspID"].Value);
                                                }
                                                SecNode.FromNode = NodeLatStart;
                                            }
                                            if (XNLatChild.Name == "node")
                                            {
                                                NodeInspXMLNode NodeLatEnd = new NodeInspXMLNode();
                                                if (XNLatChild.Attributes["InspID"] != null)
                                                {
                                                    NodeLatEnd.InspID = new Guid(XNLatChild.Attributes["InspID"].Value);
                                                    SecNode.TonodeInspID = new Guid(XNLatChild.Attributes["InspID"].Value);
                                                }
                                                SecNode.ToNode = NodeLatEnd;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // As with the other selected items, the entry is appended, so entries from
                        // earlier calls remain in m_currentLsInspXMLNode.
                        m_currentLsInspXMLNode.Add(SelectLatSecNode);
                    }
                    // These counts go to the debug output only. They include entries left over
                    // from earlier calls, since the lists are never cleared.
                    Debug.WriteLine("SectionSelection Count:" + m_listOfSecInspXMLNode.Count);
                    Debug.WriteLine("NodeSelection Count:" + m_listOfNodeInspXMLNode.Count);
                    Debug.WriteLine("LatsecSelection Count:" + m_listOfLsInspXMLNode.Count);
                    return true;
                }
                catch (Exception e)
                {
                    // Any exception in parsing, whether from malformed XML, a missing required
                    // attribute or a bad GUID, is logged and reported as false. The lists keep
                    // whatever was added before the throw.
                    Debug.WriteLine(e.Message);
                    return false;
                }
            }
        }

        /// <summary>
        /// Links the parsed selection together; it reads the three lists that ReadInspIDList fills,
        /// so it belongs after a successful read. For each section it finds the node entry whose
        /// InspID equals its start or end node and copies that node's lateral list onto the
        /// section's own node object. It then points each nested lateral at the nodes of the
        /// top-level lateral with the same InspID. Lookups are linear scans that stop at the first
        /// match, so with duplicate IDs the earliest parsed entry wins. Example: take a Sec whose
        /// Node child has InspID A, plus a top-level node A with two LSTEST_LATERAL children.
        /// Afterwards that section's FromNode.LsinspList holds those two laterals.
        /// </summary>
        private void CompleteSecIDLists()
        {
            for (int i = 0; i < m_listOfSecInspXMLNode.Count; i++)
            {
                SecInspXMLNode secNode = m_listOfSecInspXMLNode[i];
                // Nodes whose InspID equals Guid.Empty are skipped, so they are never matched
                // against node entries that also hold Guid.Empty.
                Guid emptyID = Guid.Empty;
                // FromNode and ToNode are read without a null check, so every section in the list
                // needs both set when this runs.
                Guid nodeID = secNode.FromNode.InspID;
                if (nodeID != emptyID)
                {
                    foreach (NodeInspXMLNode item in m_listOfNodeInspXMLNode)
                    {
                        if (item.InspID.Equals(nodeID))
                        {
                            // A new List is built from the node's entries. Adding or removing
                            // items on the section's list does not change the node's list, though
                            // both lists hold the same lateral objects.
                            secNode.FromNode.LsinspList = new List<SecInspXMLNode>(item.LsinspList);
                            // break keeps the first match; later node entries with the same InspID
                            // are ignored.
                            break;
                        }
                    }
                }
                // The end node is matched the same way, independently of the start node. A section
                // whose start and end share an InspID gets a separate copy of the same lateral
                // list on each.
                nodeID = secNode.ToNode.InspID;
                if (nodeID != emptyID)
                {
                    foreach (NodeInspXMLNode item in m_listOfNodeInspXMLNode)
                    {
                        if (item.InspID.Equals(nodeID))
                        {
                            secNode.ToNode.LsinspList = new List<SecInspXMLNode>(item.LsinspList);
                            break;
                        }
                    }
                }
                // Only laterals nested inside the section are completed here; the laterals copied
                // from node entries onto the end nodes are left as they are.
                if (secNode.LsinspList.Count > 0)
                {
                    for (int c = 0; c < secNode.LsinspList.Count; c++)
                    {
                        SecInspXMLNode lsNode = secNode.LsinspList[c];
                        Guid nodeiD = lsNode.InspID;
                        if (nodeiD != emptyID)
                        {
                            // The match is searched only among the top-level LSTEST_LATERAL
                            // entries gathered by ReadInspIDList.
                            foreach (SecInspXMLNode item in m_listOfLsInspXMLNode)
                            {
                                if (item.InspID.Equals(nodeiD))
                                {
                                    // The references are shared, not copied. They replace whatever
                                    // start and end nodes the nested lateral read from its own
                                    // children, even when the top-level entry has none. A lateral
                                    // with no match keeps its own nodes.
                                    lsNode.FromNode = item.FromNode;
                                    lsNode.ToNode = item.ToNode;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}

/*
 * Defines two serializable node types that form a tree of inspection IDs, plus the PrintSettings
 * logic that builds and completes those trees and a set of report option holders. GetNestedLsInsp
 * walks nested "Inspection" XML elements recursively and turns each one into a SecInspXMLNode hung
 * under its parent. CompleteCurrentLists then takes the first entry of each current list and fills
 * in its from/to nodes and children by matching InspID against the lookup lists
 * m_listOfNodeInspXMLNode and m_listOfLsInspXMLNode. CloneList makes a deep copy through a binary
 * serialization round trip, which is why both node types carry the Serializable attribute.
 */
namespace TORLATIX.ValvaRia.Reporting
{
   using System.IO;
   using System.Collections.Generic;
   using System.Runtime.Serialization.Formatters.Binary;
   using System.Xml;
   using System;
   using TORLATIX.ValvaRia.Data;

   public partial class PrintSettings
   {
   #region SecInspXMLNode
   
   /// <summary>
   /// Must stay serializable together with NodeInspXMLNode and every field type, because CloneList
   /// pushes whole graphs of these nodes through BinaryFormatter; a non-serializable field would
   /// make Serialize throw.
   /// </summary>
   [Serializable()]
   public class SecInspXMLNode
   {
      // Fields
      private Guid m_inspID;
      /// <summary>
      /// These three ID fields are separate from FromNode.InspID and ToNode.InspID;
      /// CompleteCurrentLists looks up through the nested node IDs, not through these values.
      /// </summary>
      private Guid m_fromnodeInspID;
      private Guid m_tonodeInspID;
      private Guid m_parentInspID;
      /// <summary>
      /// Child inspections, filled by GetNestedLsInsp in XML document order.
      /// </summary>
      private List<SecInspXMLNode> m_lsinspList;

      /// <summary>
      /// Created non-null in InitializeClass so CompleteCurrentLists can read FromNode.InspID
      /// without a null check; that method may later replace them with the lookup entry's own
      /// instances, so they can be shared between nodes.
      /// </summary>
      private NodeInspXMLNode m_fromNode;
      private NodeInspXMLNode m_toNode;

      // Properties
      public Guid InspID
      {
         get { return m_inspID; }
         set { m_inspID = value; }
      }

      public Guid FromnodeInspID
      {
         get { return m_fromnodeInspID; }
         set { m_fromnodeInspID = value; }
      }

      public Guid TonodeInspID
      {
         get { return m_tonodeInspID; }
         set { m_tonodeInspID = value; }
      }

      public Guid ParentInspID
      {
         get { return m_parentInspID; }
         set { m_parentInspID = value; }
      }

      public List<SecInspXMLNode> LsinspList
      {
         get { return m_lsinspList; }
         set { m_lsinspList = value; }
      }

      public NodeInspXMLNode FromNode
      {
         get { return m_fromNode; }
         set { m_fromNode = value; }
      }

      public NodeInspXMLNode ToNode
      {
         get { return m_toNode; }
         set { m_toNode = value; }
      }

      // Constructors
      public SecInspXMLNode()
      {
         InitializeClass();
      }

      private void InitializeClass()
      {
         // Guid.Empty marks an unset ID, and the lookup code skips any node whose ID is still
         // empty.
         this.m_inspID = Guid.Empty;
         this.m_fromnodeInspID = Guid.Empty;
         this.m_tonodeInspID = Guid.Empty;
         this.m_parentInspID = Guid.Empty;
         this.m_lsinspList = new List<SecInspXMLNode>();

         // Construction does not recurse: each SecInspXMLNode makes two NodeInspXMLNode objects,
         // and those only create empty lists.
         this.m_fromNode = new NodeInspXMLNode();
         this.m_toNode = new NodeInspXMLNode();
      }

      /// <summary>
      /// Serializes the whole list into memory and reads it back, so nested nodes and lists come
      /// out as new objects; references shared inside the list stay shared in the copy, and any
      /// non-serializable T makes Serialize throw.
      /// </summary>
      public static List<T> CloneList<T>(List<T> oldList)
      {
         BinaryFormatter binFormatter = new BinaryFormatter();
         MemoryStream mStream = new MemoryStream();
         binFormatter.Serialize(mStream, oldList);
         // Rewind to the start, otherwise Deserialize would read from the end of the written data.
         mStream.Position = 0;
         return (List<T>) binFormatter.Deserialize(mStream);
      } // End of CloneList
   } // End of SecInspXMLNode
   #endregion

   #region NodeInspXMLNode
   
   [Serializable()]
   public class NodeInspXMLNode
   {
      // Fields
      private Guid m_inspID;
      private List<SecInspXMLNode> m_secinspList;
      /// <summary>
      /// This is the list CompleteCurrentLists copies into the FromNode and ToNode of a current
      /// section entry.
      /// </summary>
      private List<SecInspXMLNode> m_lsinspList;

      // Properties
      public Guid InspID
      {
         get { return m_inspID; }
         set { m_inspID = value; }
      }

      public List<SecInspXMLNode> SecinspList
      {
         get { return m_secinspList; }
         set { m_secinspList = value; }
      }

      public List<SecInspXMLNode> LsinspList
      {
         get { return m_lsinspList; }
         set { m_lsinspList = value; }
      }

      // Constructors
      public NodeInspXMLNode()
      {
         InitializeClass();
      }

      private void InitializeClass()
      {
         this.m_inspID = Guid.Empty;
         this.m_secinspList = new List<SecInspXMLNode>();
         this.m_lsinspList = new List<SecInspXMLNode>();
      }
   } // End of NodeInspXMLNode
   #endregion
   }

   #region Class Print Settings
   public partial class PrintSettings
   {
      #region Private
      /// <summary>
      /// Only element [0] of each current list is processed, and the three blocks run
      /// independently, so an empty list just skips its block. A lookup fills data only when some
      /// entry in the lookup list has an equal InspID.
      /// </summary>
      private void CompleteCurrentLists()
      {
         if (this.m_currentSecInspXMLNode.Count > 0)
         {
            SecInspXMLNode tmpNode = this.m_currentSecInspXMLNode[0];

            // get from node
            Guid tmpLookUpInspID = tmpNode.FromNode.InspID;
            // An empty FromNode ID means there is nothing to look up, so FromNode keeps its own
            // empty list.
            if (tmpLookUpInspID != Guid.Empty)
            {
               // Linear search in which the first match wins because of the break; with no match,
               // FromNode.LsinspList keeps its previous contents.
               foreach (NodeInspXMLNode node in this.m_listOfNodeInspXMLNode)
               {
                  NodeInspXMLNode tmpActualNode = node;
                  if (tmpActualNode.InspID.Equals(tmpLookUpInspID))
                  {
                     // The new List copies only the list itself, so adding or removing items does
                     // not touch the lookup node, but the SecInspXMLNode items inside are the same
                     // objects.
                     tmpNode.FromNode.LsinspList = 
                        new List<SecInspXMLNode>(tmpActualNode.LsinspList);
                     break;
                  }
               }
            }

            // get to node
            tmpLookUpInspID = tmpNode.ToNode.InspID;
            if (tmpLookUpInspID != Guid.Empty)
            {
               foreach (NodeInspXMLNode node in this.m_listOfNodeInspXMLNode)
               {
                  NodeInspXMLNode tmpActualNode = node;
                  if (tmpActualNode.InspID.Equals(tmpLookUpInspID))
                  {
                     tmpNode.ToNode.LsinspList = 
                        new List<SecInspXMLNode>(tmpActualNode.LsinspList);
                     break;
                  }
               }
            }
            // Each child gets the FromNode and ToNode references of its matching
            // m_listOfLsInspXMLNode entry. These are shared, not copied, so editing them later
            // also changes the lookup entry.
            if (tmpNode.LsinspList.Count > 0)
            {
               for (int tmpItem = 0; tmpItem < tmpNode.LsinspList.Count; tmpItem++)
               {
                  SecInspXMLNode secNode = tmpNode.LsinspList[tmpItem];
                  tmpLookUpInspID = secNode.InspID;
                  if (tmpLookUpInspID != Guid.Empty)
                  {
                     foreach (SecInspXMLNode secNode2 in this.m_listOfLsInspXMLNode)
                     {
                        SecInspXMLNode tmpActualNode = secNode2;
                        if (tmpActualNode.InspID.Equals(tmpLookUpInspID))
                        {
                           secNode.FromNode = tmpActualNode.FromNode;
                           secNode.ToNode = tmpActualNode.ToNode;
                           break;
                        }
                     }
                  }
               }
            }
            // end build Lookups
         }   // <-- End of SecInspXMLNode processing

         // A NodeInspXMLNode has no from/to nodes, so only its child sections are completed here,
         // using the same matching as the section block above.
         if (this.m_currentNodeInspXMLNode.Count > 0)
         {
            NodeInspXMLNode tmpNode = this.m_currentNodeInspXMLNode[0];

            if (tmpNode.LsinspList.Count > 0)
            {
               for (int tmpItem = 0; tmpItem < tmpNode.LsinspList.Count; tmpItem++)
               {
                  SecInspXMLNode secNode = tmpNode.LsinspList[tmpItem];
                  Guid tmpLookUpInspID = secNode.InspID;
                  if (tmpLookUpInspID != Guid.Empty)
                  {
                     foreach (SecInspXMLNode secNode2 in this.m_listOfLsInspXMLNode)
                     {
                        SecInspXMLNode tmpActualNode = secNode2;
                        if (tmpActualNode.InspID.Equals(tmpLookUpInspID))
                        {
                           secNode.FromNode = tmpActualNode.FromNode;
                           secNode.ToNode = tmpActualNode.ToNode;
                           break;
                        }
                     }
                  }
               }
            }
            // end build Lookups
         }   // <-- End of NodeInspXMLNode processing

         // Same from/to lookup as the first block, but the children of this entry are not
         // completed.
         if (this.m_currentLsInspXMLNode.Count > 0)
         {
            SecInspXMLNode tmpNode = this.m_currentLsInspXMLNode[0];

            // get from node
            Guid tmpLookUpInspID = tmpNode.FromNode.InspID;
            if (tmpLookUpInspID != Guid.Empty)
            {
               foreach (NodeInspXMLNode node in this.m_listOfNodeInspXMLNode)
               {
                  NodeInspXMLNode tmpActualNode = node;
                  if (tmpActualNode.InspID.Equals(tmpLookUpInspID))
                  {
                     tmpNode.FromNode.LsinspList =
                        new List<SecInspXMLNode>(tmpActualNode.LsinspList);
                     break;
                  }
               }
            }

            // get to node
            tmpLookUpInspID = tmpNode.ToNode.InspID;
            if (tmpLookUpInspID != Guid.Empty)
            {
               foreach (NodeInspXMLNode node in this.m_listOfNodeInspXMLNode)
               {
                  NodeInspXMLNode tmpActualNode = node;
                  if (tmpActualNode.InspID.Equals(tmpLookUpInspID))
                  {
                     tmpNode.ToNode.LsinspList =
                        new List<SecInspXMLNode>(tmpActualNode.LsinspList);
                     break;
                  }
               }
            }
         }

      }

      /// <summary>
      /// Recursive descent that builds the tree. Given
      /// &lt;Root&gt;&lt;Inspection&gt;A&lt;Inspection&gt;B&lt;/Inspection&gt;&lt;/Inspection&gt;&lt;/Root&gt;,
      /// calling it on Root adds node A to inspNode, and the nested call adds B under A.
      /// </summary>
      private void GetNestedLsInsp(XmlNode parentNode, SecInspXMLNode inspNode)
      {
         if (parentNode.HasChildNodes)
         {
            foreach (XmlNode node in parentNode.ChildNodes)
            {
               // Elements with any other name are ignored together with everything beneath them,
               // so an Inspection wrapped inside another element is not found.
               if (node.Name.Equals("Inspection"))
               {
                  SecInspXMLNode tmpNode = new SecInspXMLNode();
                  // "text()" selects the element's first text child. If there is no text child,
                  // SelectSingleNode returns null and reading Value throws; text that is not a
                  // valid GUID makes the Guid constructor throw FormatException.
                  tmpNode.InspID = new Guid(node.SelectSingleNode("text()").Value);
                  // The text child alone makes HasChildNodes true, so almost every Inspection
                  // recurses; the nested call then simply finds no further Inspection elements.
                  if (node.HasChildNodes)
                  {
                     this.GetNestedLsInsp(node, tmpNode);
                  }
                  if (inspNode.LsinspList.Contains(tmpNode) == false)
                  {
                     inspNode.LsinspList.Add(tmpNode);
                  }
               }
            }
         }
      }
      #endregion
   }

   #endregion Class Print Settings


   #region Classes nested in PrintSettings
   public partial class PrintSettings
   {
      /// <summary>
      /// Each option class below has the same shape: flags set to false by InitializeOptions from
      /// the constructor, and plain get/set access with no checks.
      /// </summary>
      public class OptionCoverPage
      {
         private bool m_selected;
         public bool Selected
         {
            get { return m_selected; }
            set { m_selected = value; }
         }
         public OptionCoverPage()
         {
            InitializeOptions();
         }
         private void InitializeOptions()
         {
            m_selected = false;
         }
      }//Option CoverPage

      public class OptionTableOfContents
      {
         private bool m_selected;
         public bool Selected
         {
            get { return m_selected; }
            set { m_selected = value; }
         }
         public OptionTableOfContents()
         {
            InitializeOptions();
         }
         private void InitializeOptions()
         {
            m_selected = false;
         }
      }//Option Table of Contents

      public class OptionProjectInformation
      {
         private bool m_selected;
         public bool Selected
         {
            get { return m_selected; }
            set { m_selected = value; }
         }
         public OptionProjectInformation()
         {
            InitializeOptions();
         }
         private void InitializeOptions()
         {
            m_selected = false;
         }
      }//Option Project Information

      public class OptionLegendOfClassification
      {
         private bool m_selected;
         public bool Selected
         {
            get { return m_selected; }
            set { m_selected = value; }
         }
         public OptionLegendOfClassification()
         {
            InitializeOptions();
         }
         private void InitializeOptions()
         {
            m_selected = false;
         }
      }//Option Legend of Classification

      public class OptionProfileReport
      {
         private bool m_selected;
         /// <summary>
         /// ShowAbandoned is kept apart from Selected, so it can be true while the section itself
         /// is not selected.
         /// </summary>
         private bool m_showAbandoned;
         public bool Selected
         {
            get { return m_selected; }
            set { m_selected = value; }
         }
         public bool ShowAbandoned
         {
            get { return m_showAbandoned; }
            set { m_showAbandoned = value; }
         }
         public OptionProfileReport()
         {
            InitializeOptions();
         }
         private void InitializeOptions()
         {
            m_selected = false;
            m_showAbandoned = false;
         }
      }//Option Profile Report

      public class OptionSummary
      {
         private bool m_selected;
         /// <summary>
         /// Three independent flags, with both remark and abandoned display defaulting to off.
         /// </summary>
         private bool m_showObsremarks;
         private bool m_showAbandoned;
         public bool Selected
         {
            get { return m_selected; }
            set { m_selected = value; }
         }
         public bool ShowObsremarks
         {
            get { return m_showObsremarks; }
            set { m_showObsremarks = value; }
         }
         public bool ShowAbandoned
         {
            get { return m_showAbandoned; }
            set { m_showAbandoned = value; }
         }
         public OptionSummary()
         {
            InitializeOptions();
         }
         private void InitializeOptions()
         {
            m_selected = false;
            m_showObsremarks = false;
            m_showAbandoned = false;
         }
      }//Option Summary

      public partial class OptionSectionInspection
      {
		  /// <summary>
		  /// This class has no constructor, so its fields start at the language defaults: false for
		  /// the flags, 0 for m_scale and null for m_specialFormat.
		  /// </summary>
		  private bool m_selected;
		  private int m_scale;
		  private bool m_pipeStatAtNodeCenter;
		  private bool m_graphicalLayout;
		  private bool m_showGrade;
		  private bool m_showObsCode;
		  private bool m_showObsremarks;
		  private bool m_showTimecode;
		  private bool m_timecodeMPEG;
		  private bool m_showPicture;
		  private bool m_pictureName;
		  private bool m_printSmallPic;
		  private string m_specialFormat;
		  private bool m_printWRCColour;
		  private bool m_duplex;
		  private bool m_printOnce;
		
		  public bool Selected
		  {
		      get { return m_selected; }
		      set { m_selected = value; }
		  }
		
		  /// <summary>
		  /// Stored exactly as given, with no range check, so zero or negative values pass through
		  /// unchanged.
		  /// </summary>
		  public int Scale
		  {
		      get { return m_scale; }
		      set { m_scale = value; }
		  }
		
		  public bool PipeStatAtNodeCenter
		  {
		      get { return m_pipeStatAtNodeCenter; }
		      set { m_pipeStatAtNodeCenter = value; }
		  }
		
		  public bool GraphicalLayout
		  {
		      get { return m_graphicalLayout; }
		      set { m_graphicalLayout = value; }
		  }
      }//Option Section Inspection
      
   } // End of classes nested in PrintSettings

   #endregion
}

/*
 * Finds or creates the objects of an import model (operators, nodes, node parts, sections and
 * their inspections), so that a key repeated in the imported data maps to one object. Each method
 * first searches the model's collections and builds and adds a new object only when nothing
 * matches, so a second call with the same arguments returns the same instance. A new section gets
 * a default inspection at once, whose catalog and template depend on whether it is a lateral. New
 * nodes and sections use the model's first project and new inspections its first job, so both
 * lists must be non-empty.
 */
using System.Linq;

using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.Template;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBau2006.ImportHandlers.Creators
{
    /// <summary>
    /// The base class of every IsyBau2006 object creator
    /// </summary>
    internal class IsyBau2006BaseCreator
    {
        /// <summary>
        /// Import model read from the context in the constructor; every lookup and every new object
        /// goes through its collections, so later calls on this instance find objects added by
        /// earlier ones.
        /// </summary>
        private readonly ValvariaModelImport m_model;

        protected IsyBau2006BaseCreator(DataExchangeContext context)
        {
            m_model = context.GetValvariaModel<ValvariaModelImport>();
        }

        internal void AddDocument(DOCU doc)
        {
            m_model.Documents.Add(doc);
        }

        /// <summary>
        /// Returns null for a null or empty name. Lookup matches OP_Name1 only; a new operator uses
        /// the name as both name and key, so a repeated name returns the existing operator instead
        /// of a duplicate.
        /// </summary>
        protected OPERATOR CreateOperatorByName(string operatorName)
        {
            if (string.IsNullOrEmpty(operatorName))
            {
                return null;
            }

            var userOp = m_model.Operators.FirstOrDefault(x => x.OP_Name1 == operatorName);

            if (userOp != null)
            {
                return userOp;
            }

            userOp = new OPERATOR
            {
                OP_PK = System.Guid.NewGuid(),
                OP_Name1 = operatorName,
                OP_Key = operatorName,
                OP_Type = "OPE"
            };

            m_model.Operators.Add(userOp);
            return userOp;
        }

        /// <summary>
        /// Returns early when the section already has any inspection, so this adds at most one
        /// default inspection per section. The new one starts with inspected length 0 and sort
        /// order 1, and is added to the section's own list and to the model-wide list.
        /// </summary>
        protected void CreateInspection(SECTION section)
        {
            if (section.SECINSP.Any())
            {
                return;
            }

            var inspection = new SECINSP
            {
                INS_PK = System.Guid.NewGuid(),
                INS_Job_FK = m_model.Jobs[0].JOB_PK,
                INS_Section_FK = section.OBJ_PK,
                INS_InspectedLength = 0,
                INS_SortOrder = 1,
                INS_Type = "TVI"
            };

            // Type LAT takes the lateral defaults; every other type, for example SEC, takes the
            // section defaults.
            if (section.OBJ_Type == "LAT")
            {
                inspection.INS_Catalog_REF = m_model.DefaultLatCatalogId;
                inspection.INS_Template_REF = m_model.DefaultLatTemplateId;
            }
            else
            {
                inspection.INS_Catalog_REF = m_model.DefaultSecCatalogId;
                inspection.INS_Template_REF = m_model.DefaultSecTemplateId;
            }

            SetTemplateValues(inspection);

            section.SECINSP.Add(inspection);
            m_model.SectionInspections.Add(inspection);
        }

        /// <summary>
        /// INS_Template_REF is read with .Value, so the default template id chosen by the caller
        /// must be set; an empty nullable throws InvalidOperationException here.
        /// </summary>
        private void SetTemplateValues(SECINSP inspection)
        {
            WCTemplate template = TemplateCatalogProvider.GetWCTemplate(inspection.INS_Template_REF.Value);
            DefaultValueSetter.SetDetaultTemplateValues(inspection, template);
        }

        /// <summary>
        /// Same pattern as the section overload, except that nodes always take the node default
        /// catalog and template, whatever their type.
        /// </summary>
        protected void CreateInspection(NODE node)
        {
            if (node.NODINSP.Any())
            {
                return;
            }

            var inspection = new NODINSP
            {
                INS_PK = System.Guid.NewGuid(),
                INS_Job_FK = m_model.Jobs[0].JOB_PK,
                INS_Node_FK = node.OBJ_PK,
                INS_InspectedLength = 0,
                INS_SortOrder = 1,
                INS_Type = "TVI",
                INS_Catalog_REF = m_model.DefaultNodCatalogId,
                INS_Template_REF = m_model.DefaultNodTemplateId
            };

            SetTemplateValues(inspection);

            node.NODINSP.Add(inspection);
            m_model.NodeInspections.Add(inspection);
        }

        private void SetTemplateValues(NODINSP inspection)
        {
            WCTemplate template = TemplateCatalogProvider.GetWCTemplate(inspection.INS_Template_REF.Value);
            DefaultValueSetter.SetDetaultTemplateValues(inspection, template);
        }

        /// <summary>
        /// Resolves the node through CreateNodeByKey, so an unknown key first creates a node of
        /// type NOD, and an empty key returns null. A part is unique per type and node: a second
        /// request for the same type on the same node returns the part made by the first.
        /// </summary>
        protected NODPART CreateNodePartByTypeAndNodeKey(string type, string nodeKey)
        {
            var fromNode = CreateNodeByKey(nodeKey);

            if (fromNode == null)
            {
                return null;
            }

            var nodePart = m_model.NodeParts.FirstOrDefault(x => x.NOP_Type == type && x.NOP_Node_FK == fromNode.OBJ_PK);

            if (nodePart != null)
            {
                return nodePart;
            }

            nodePart = new NODPART
            {
                NOP_PK = System.Guid.NewGuid(),
                NOP_Type = type,
                NOP_Node_FK = fromNode.OBJ_PK
            };

            m_model.NodeParts.Add(nodePart);
            return nodePart;
        }

        protected NODE CreateAccessPointByKey(string key)
        {
            return CreateNodeByKey(key, "AP");
        }

        protected NODE CreateNodeByKey(string key)
        {
            return CreateNodeByKey(key, "NOD");
        }

        protected SECTION CreateLateralByKey(string key, string fromNodeKey, string toNodeKey)
        {
            return CreateSectionByKey(key, "LAT", fromNodeKey, toNodeKey);
        }

        protected SECTION CreateSectionByKey(string key, string fromNodeKey, string toNodeKey)
        {
            return CreateSectionByKey(key, "SEC", fromNodeKey, toNodeKey);
        }

        /// <summary>
        /// Matches key and type together, so an access point AP and a node NOD with the same key
        /// are separate objects. A null or empty key returns null.
        /// </summary>
        protected NODE CreateNodeByKey(string key, string type)
        {
            if (string.IsNullOrEmpty(key))
            {
                return null;
            }

            var node = m_model.Nodes.FirstOrDefault(x => x.OBJ_Key == key && x.OBJ_Type == type);

            if (node != null)
            {
                return node;
            }

            node = new NODE
            {
                OBJ_PK = System.Guid.NewGuid(),
                OBJ_Project_FK = m_model.Projects[0].PRJ_PK,
                OBJ_Key = key,
                OBJ_Type = type
            };

            m_model.Nodes.Add(node);
            return node;
        }

        /// <summary>
        /// Passing empty node keys sends the lookup down the key-and-type-only branch of the
        /// overload below.
        /// </summary>
        protected SECTION CreateSectionByKey(string key, string type)
        {
            return CreateSectionByKey(key, type, "", "");
        }

        /// <summary>
        /// With both node keys empty, any section with this key and type matches; otherwise both
        /// node references must resolve and both node keys must match. A new section gets only
        /// project, key, type, unit mm and its default inspection; this overload sets no node
        /// references.
        /// </summary>
        protected SECTION CreateSectionByKey(string key, string type, string fromNodeKey, string toNodeKey)
        {
            SECTION section = null;

            if (string.IsNullOrEmpty(fromNodeKey) && string.IsNullOrEmpty(toNodeKey))
            {
                section = m_model.Sections.FirstOrDefault(x => x.OBJ_Key == key && x.OBJ_Type == type);
            }
            else
            {
                // The joins let the lookup match a section's nodes by their keys rather than by
                // their primary keys. A section whose node references match no node is skipped.
                section =
                    (from s in m_model.Sections
                     join fromNode in m_model.Nodes on s.OBJ_FromNode_REF equals fromNode.OBJ_PK into fromNode2
                     from fromNode in fromNode2
                     join toNode in m_model.Nodes on s.OBJ_ToNode_REF equals toNode.OBJ_PK into toNode2
                     from toNode in toNode2
                     where s.OBJ_Key == key && s.OBJ_Type == type &&
                     fromNode.OBJ_Key == fromNodeKey && toNode.OBJ_Key == toNodeKey
                     select s).FirstOrDefault();
            }

            if (section != null)
            {
                return section;
            }

            section = new SECTION
            {
                OBJ_PK = System.Guid.NewGuid(),
                OBJ_Project_FK = m_model.Projects[0].PRJ_PK,
                OBJ_Key = key,
                OBJ_Type = type,
                OBJ_Unit = "mm"
            };

            m_model.Sections.Add(section);
            CreateInspection(section);

            return section;
        }


        /// <summary>
        /// Matches nodes by primary key rather than by node key. If either node is null, no
        /// existing section can match in this query.
        /// </summary>
        protected SECTION CreateSectionByKey(string key, string type, NODE fromNod, NODE toNod)
        {
            var section =
                (from s in m_model.Sections
                 join fromNode in m_model.Nodes on s.OBJ_FromNode_REF equals fromNode.OBJ_PK into fromNode2
                 from fromNode in fromNode2
                 join toNode in m_model.Nodes on s.OBJ_ToNode_REF equals toNode.OBJ_PK into toNode2
                 from toNode in toNode2
                 where s.OBJ_Key == key && s.OBJ_Type == type &&
                 fromNod != null && fromNode.OBJ_PK == fromNod.OBJ_PK && toNod != null && toNode.OBJ_PK == toNod.OBJ_PK
                 select s).FirstOrDefault();

            if (section != null)
            {
                return section;
            }

            // Falls back to the key-and-type lookup, which may return an existing section with the
            // same key and type but other nodes. Each non-null node argument then overwrites the
            // matching reference, and a null argument leaves that reference as it was.
            section = CreateSectionByKey(key, type);

            if (fromNod != null)
            {
                section.OBJ_FromNode_REF = fromNod.OBJ_PK;
            }

            if (toNod != null)
            {
                section.OBJ_ToNode_REF = toNod.OBJ_PK;
            }

            return section;
        }
    }
}

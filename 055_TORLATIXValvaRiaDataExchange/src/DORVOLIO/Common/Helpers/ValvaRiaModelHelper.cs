/*
 * Adds a node to an import model together with a new inspection record. The inspection takes its
 * template and catalog ids from the model's Nod defaults, so those defaults must be set before
 * nodes are added.
 */
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using System;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Common.Helpers
{
    public static class ValvaRiaModelHelper
    {
        #region Methods

        #region Public Methods

        /// <summary>
        /// Adds the node to model.
        /// </summary>
        /// <param name="model">The model.</param>
        /// <param name="node">The node.</param>
        public static void AddNodeToModel(ValvariaModelImport model, NODE node)
        {
            NODINSP inspection = new NODINSP()
            {
                INS_PK = Guid.NewGuid(),
                INS_Type = "TVI",
                INS_Node_FK = node.OBJ_PK,
                INS_Template_REF = model.DefaultNodTemplateId,
                INS_Catalog_REF = model.DefaultNodCatalogId
            };

            // The inspection is attached to the node's own collection and is also listed in the
            // model's flat lists, so both views agree; each call makes a new inspection with a new
            // key.
            node.NODINSP.Add(inspection);

            model.Nodes.Add(node);
            model.NodeInspections.Add(inspection);
        }

        #endregion

        #endregion
    }
}

/*
 * Fills in data on nodes and sections that already exist in the import model, using the KnudeGroup
 * and LedningGroup XML files listed in the DanDas252 config's file index. Nodes are matched by
 * OBJ_Key to the XML node name, ignoring case. Sections are matched by the primary keys of their
 * from and to nodes. No model objects are created: XML entries with no match are skipped, and
 * files that fail to deserialize are logged and skipped.
 */
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.DanDas.DanDas252.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Standards.DanDas.DanDas252.ImportHandlers
{
    public class DanDas252CoordinatesImportHandler : DataExchangeHandler
    {
        public DanDas252CoordinatesImportHandler(DataExchangeHandler successor) : base(successor)
        {
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            // Without a DanDas252 config or a built file index, the handler returns at once and
            // leaves the model untouched.
            var config = context.GetConfig<DataExchangeImportConfigDanDas252>();
            var fileIndex = config?.FileIndex;
            if (fileIndex == null) return;

            var valvaRiaModel = context.GetValvariaModel<ValvariaModelImport>();

            ImportNodeCoordinates(fileIndex, valvaRiaModel);
            ImportSectionData(fileIndex, valvaRiaModel);
        }

        private void ImportNodeCoordinates(DanDas252FileIndex fileIndex, ValvariaModelImport valvaRiaModel)
        {
            // One serializer is built per pass and reused for every file in that pass.
            var serializer = new XmlSerializer(typeof(DanDasCommon.Entities.KnudeGroup));

            foreach (string knudeGroupFile in fileIndex.KnudeGroupXmlFiles)
            {
                DanDasCommon.Entities.KnudeGroup knudeGroup;
                try
                {
                    using (var reader = new StreamReader(knudeGroupFile))
                    {
                        knudeGroup = (DanDasCommon.Entities.KnudeGroup)serializer.Deserialize(reader);
                    }
                }
                catch (System.Exception ex)
                {
                    // Only the exception message is logged, and the loop moves on, so one
                    // unreadable file does not stop the others.
                    _context.LogError($"Failed to deserialize KnudeGroup from {knudeGroupFile}: {ex.Message}");
                    continue;
                }

                // A group with no Knude elements deserializes with a null array, not an empty one.
                if (knudeGroup.Knude == null) continue;

                foreach (var knude in knudeGroup.Knude)
                {
                    if (string.IsNullOrEmpty(knude.Knudenavn)) continue;

                    // This is a linear search over all model nodes for each XML node, and with
                    // duplicate keys only the first match is updated. Example: the name "mh01"
                    // matches a node keyed "MH01".
                    var node = valvaRiaModel.Nodes.FirstOrDefault(n =>
                        string.Equals(n.OBJ_Key, knude.Knudenavn, System.StringComparison.OrdinalIgnoreCase));
                    if (node == null) continue;

                    // The cover point is replaced every time, and its Z is always 0.
                    node.UpdateCoverPoint(new TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension.Point3D
                    {
                        X = (double)knude.XKoordinat,
                        Y = (double)knude.YKoordinat,
                        Z = 0
                    });
                    // The invert level is filled but never overwritten: a node holding 12.5 keeps
                    // it, while a node holding null or 0 takes Bundkote.
                    if (node.OBJ_NodeInvert == null || node.OBJ_NodeInvert == 0)
                        node.OBJ_NodeInvert = knude.Bundkote;
                }
            }
        }

        private void ImportSectionData(DanDas252FileIndex fileIndex, ValvariaModelImport valvaRiaModel)
        {
            var serializer = new XmlSerializer(typeof(DanDasCommon.Entities.LedningGroup));

            foreach (string ledningGroupFile in fileIndex.LedningGroupXmlFiles)
            {
                DanDasCommon.Entities.LedningGroup ledningGroup;
                try
                {
                    using (var reader = new StreamReader(ledningGroupFile))
                    {
                        ledningGroup = (DanDasCommon.Entities.LedningGroup)serializer.Deserialize(reader);
                    }
                }
                catch (System.Exception ex)
                {
                    _context.LogError($"Failed to deserialize LedningGroup from {ledningGroupFile}: {ex.Message}");
                    continue;
                }

                if (ledningGroup.Ledning == null) continue;

                foreach (var ledning in ledningGroup.Ledning)
                {
                    string fromNodeName = ledning.OpstroemKnudenavn;
                    string toNodeName = ledning.NedstroemKnudenavn;
                    // OpstroemKnudenavn is used as the from node and NedstroemKnudenavn as the to
                    // node, and a pipe missing either name is skipped.
                    if (string.IsNullOrEmpty(fromNodeName) || string.IsNullOrEmpty(toNodeName)) continue;

                    var fromNode = valvaRiaModel.Nodes.FirstOrDefault(n =>
                        string.Equals(n.OBJ_Key, fromNodeName, System.StringComparison.OrdinalIgnoreCase));
                    var toNode = valvaRiaModel.Nodes.FirstOrDefault(n =>
                        string.Equals(n.OBJ_Key, toNodeName, System.StringComparison.OrdinalIgnoreCase));
                    if (fromNode == null || toNode == null) continue;

                    // Direction matters here: a section stored from B to A is not found for a pipe
                    // running from A to B.
                    var section = valvaRiaModel.Sections.FirstOrDefault(s =>
                        s.OBJ_FromNode_REF == fromNode.OBJ_PK &&
                        s.OBJ_ToNode_REF == toNode.OBJ_PK);
                    if (section == null) continue;

                    // Determine section length from ledning data
                    var delLedning = ledning.DelLedningItems?.FirstOrDefault();
                    // Only the first DelLedning is read, so part lengths are not summed. Example:
                    // parts of 20 and 15 give a length of 20. A nonzero length already on the
                    // section is kept.
                    if (delLedning != null && (section.OBJ_Length == null || section.OBJ_Length == 0))
                    {
                        section.OBJ_Length = delLedning.Laengde;
                    }
                }
            }
        }
    }
}

/*
 * For one node, Build takes the node's parts from the export model and turns each one into a KA
 * record, which it appends to a new KA list on kg. It skips parts that carry none of shape, sizes,
 * height, material or ring count, and parts whose type GetNopType cannot map. For the remaining
 * parts, nullable numbers are formatted with the invariant culture and missing values become empty
 * strings.
 */
using System.Collections.Generic;
using System.Linq;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.DwaM150.Entities;
using TORLATIX.ValvaRia.Data.EF;


namespace TORLATIX.ValvaRia.DataExchange.Standards.DwaM150.Export
{
    internal class KgKaBuilder
    {
        public void Build(DATAKG kg, NODE node, ValvariaModelExport exportModel)
        {
            // This replaces any existing KA list, so a second Build call on the same kg keeps only
            // the second node's parts.
            kg.KA = new List<DATAKGKA>();
            foreach (NODPART pPart in exportModel.NodeParts.Where(x => x.NOP_Node_FK == node.OBJ_PK))
            {
                // A part with none of these values has nothing to describe and is dropped, even if
                // it has a memo.
                if (string.IsNullOrEmpty(pPart.NOP_Shape) && !pPart.NOP_Size1.HasValue && !pPart.NOP_Size2.HasValue
                    && !pPart.NOP_Height.HasValue && string.IsNullOrEmpty(pPart.NOP_Material) && !pPart.NOP_RingCount.HasValue)
                {
                    continue;
                }
                // Unmapped types come back as "UKN", and those parts are left out rather than
                // exported with that code.
                if (GetNopType(pPart.NOP_Type) == "UKN")
                { continue; }

                DATAKGKA ka = new DATAKGKA
                {
                    KA001 = GetNopType(pPart.NOP_Type) ?? string.Empty,
                    KA002 = pPart.NOP_Material ?? string.Empty,
                    KA003 = !pPart.NOP_RingCount.HasValue ? string.Empty : pPart.NOP_RingCount.Value.ToString("###", System.Globalization.CultureInfo.InvariantCulture),
                    KA004 = !pPart.NOP_Height.HasValue ? string.Empty : pPart.NOP_Height.Value.ToString("######0.00", System.Globalization.CultureInfo.InvariantCulture),
                    KA005 = !pPart.NOP_Size2.HasValue ? string.Empty : pPart.NOP_Size2.Value.ToString("######0.00", System.Globalization.CultureInfo.InvariantCulture),
                    KA006 = !pPart.NOP_Size1.HasValue ? string.Empty : pPart.NOP_Size1.Value.ToString("######0.00", System.Globalization.CultureInfo.InvariantCulture),
                    KA007 = pPart.NOP_Shape ?? string.Empty,
                    KA999 = pPart.NOP_Memo ?? string.Empty
                };
                kg.KA.Add(ka);
            }
        }

        /// <summary>
        /// Maps each of the ten part type codes to one letter from A to J; null and any other code
        /// fall to the default and yield "UKN".
        /// </summary>
        private static string GetNopType(string nopType)
        {
            switch (nopType)
            {
                case "COV":
                    return "A";
                case "TOP":
                    return "B";
                case "SHA":
                    return "C";
                case "TAP":
                    return "D";
                case "RES":
                    return "E";
                case "CHA":
                    return "F";
                case "LAN":
                    return "G";
                case "INV":
                    return "H";
                case "CHN":
                    return "I";
                case "GRD":
                    return "J";
                default:
                    return "UKN";
            }
        }
    }
}

/*
 * Classifies imported nodes and inspection observation codes for this exchange standard.
 * DefaultObjType sets a node's object type from its node type code. For connection and region
 * types it also stamps the node's parts as deleted and detaches them. The SECOBS extensions test
 * an observation's operation code against fixed start and end code lists. They also translate a
 * code between its start form and its end form through _nodeCodes, which pairs each start code
 * with its end code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.ValvaRia.SDK.GIS.Extensions;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Standards;
using TORLATIX.Core;

namespace TORLATIX.ValvaRia.DataExchange.Standards.HADDMS
{
    static class HaddmsHelper
    {
        /// <summary>
        /// Node type codes that DefaultObjType turns into the "CON" object type.
        /// </summary>
        internal static readonly string[] _connectionTyCoCodes = { "CN", "GN", "PN", "RN" };
        /// <summary>
        /// Node type codes that DefaultObjType turns into the "REG" object type.
        /// </summary>
        internal static readonly string[] _regionTyCoCodes = { "DP", "RP", "SP", "IB", "PC", "WL", "RB", "RV", "PU" };
        private static readonly string[] _endCodes = { "END", "SAOB", "SAWL", "Z", "EQ", "SA" };
        private static readonly string[] _startCodes = { "START", "MH", "IC", "RE", "LH", "OF", "BR", "GY", "CP", "SK", "OS", "OC" };
        /// <summary>
        /// Start code to end code pairs. ConvertToEndNode reads this table by key, and
        /// ConvertToStartNode searches it by value.
        /// </summary>
        private static readonly IReadOnlyDictionary<string, string> _nodeCodes = new Dictionary<string, string>
        {
            {"MH", "MHF"},
            {"IC", "ICF"},
            {"RE", "REF"},
            {"LH", "LHF"},
            {"OF", "OFF"},
            {"BR", "BRF"},
            {"GY", "GYF"},
            {"CP", "CPF"},
            {"SK", "SKF"},
            {"OS", "OSF"},
            {"OC", "OCF"}
        };

        /// <summary>
        /// Decide the node object type
        /// </summary>
        /// <param name="node"></param>
        public static void DefaultObjType(this NODE node)
        {
            // Contains is an exact, case-sensitive match. A null or unknown node type matches
            // neither list and falls through to "NOD".
            if (_connectionTyCoCodes.Contains(node.OBJ_NodeType))
            {
                node.OBJ_Type = "CON";
                RemoveNodeParts(node);
            }
            else if (_regionTyCoCodes.Contains(node.OBJ_NodeType))
            {
                node.OBJ_Type = "REG";
                RemoveNodeParts(node);
            }
            else
            {
                node.OBJ_Type = "NOD";
            }
        }

        private static void RemoveNodeParts(NODE node)
        {
            // The deletion stamp (current local time) has to be set before Clear, because after
            // Clear the parts are no longer reachable through the node.
            node.NODPART.ForEach(x => x.NOP_Deleted = DateTime.Now);
            node.NODPART.Clear();
        }

        internal static readonly string[] RemarksLastWordsWhichIndicatesDownstreamInspDir = new[]
        {
            "manhole", "chamber", "eye", "lamphole", "outfall", "gully", "catchpit", "soakaway", "separator", "node", "starts"
        };

        /// <summary>
        /// Checks if section observation code starts a node object
        /// </summary>
        /// <param name="obs"></param>
        /// <returns></returns>
        public static bool IsStartNodeObservation(this SECOBS obs) => _startCodes.Contains(obs.OBS_OpCode);

        /// <summary>
        /// Checks if section observation code ends a node object
        /// </summary>
        /// <param name="obs"></param>
        /// <returns></returns>
        public static bool IsEndNodeObservation(this SECOBS obs) => _endCodes.Contains(obs.OBS_OpCode);

        /// <summary>
        /// Checks if section observation code starts or ends a node object
        /// </summary>
        /// <param name="obs"></param>
        /// <returns></returns>
        public static bool IsNodeObservation(this SECOBS obs) => obs.IsStartNodeObservation() || obs.IsEndNodeObservation();

        public static bool IsWaterLevelObservation(this SECOBS obs) => obs.OBS_OpCode == "WL";

        public static bool IsAbandoned(this SECOBS obs)
        {
            // True for the "BLOS" code or when the stored flags include AbandonedType. Missing
            // flags are read as 0 before the flag test.
            return obs.OBS_OpCode == "BLOS" || ((CodeTypeFlag)obs.OBS_CodeTypeFlags.GetValueOrDefault()).HasFlag(CodeTypeFlag.AbandonedType);
        }

        public static string GetStartNodeCode(this SECOBS obs)
        {
            return ConvertToStartNode(obs.OBS_OpCode);
        }

        public static string GetEndNodeCode(this SECOBS obs)
        {
            return ConvertToEndNode(obs.OBS_OpCode);
        }

        public static string ConvertToStartNode(string code)
        {
            // When no value matches, FirstOrDefault yields a default pair whose Key is null, which
            // fails the whitespace test. For example, "MHF" gives "MH", and "XYZ" comes back
            // unchanged.
            var pair = _nodeCodes.FirstOrDefault(x => x.Value == code);
            if (!string.IsNullOrWhiteSpace(pair.Key))
            {
                return pair.Key;
            }
            return code;
        }

        public static string ConvertToEndNode(string code)
        {
            // For example, "MH" gives "MHF", while a code that is not a key, such as "END", is
            // returned as is.
            return _nodeCodes.TryGetValue(code, out var endCode) ? endCode : code;
        }
    }
}

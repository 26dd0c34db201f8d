/*
 * Static name tables. One maps target entity names to source table names. The other maps, for each
 * source table, target column names to source column names. Both are filled by field initializers
 * and returned as the same instances.
 */
using System;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.DataExchange.BLL.Pipelogix
{
    class PipelogixMapping
    {
        /// <summary>
        /// Keys are target entity names and values are source table names. The values match the
        /// DataTable names set in PipeLogixImporter.
        /// </summary>
        private readonly Dictionary<String, String> m_tableMappings = new Dictionary<String, String>()
        {
            {"SECTION", "T_PIPES"},
            {"SECINSP", "T_VIDEO_SURVEY"},
            {"SECOBS", "T_OBS"},
        };

        /// <summary>
        /// Outer keys are source table names and inner pairs run from target column to source
        /// column. For example, ColumnMappings["T_PIPES"]["OBJ_Length"] gives "P_ScheduleLength".
        /// An unknown key used with the indexer throws KeyNotFoundException.
        /// </summary>
        private readonly Dictionary<String, Dictionary<String, String>> m_columnMappings = new Dictionary<String, Dictionary<String, String>>()
        {
            {"T_PIPES", new Dictionary<String, String>()
                {
                    {"OBJ_Key", "P_FacilityNum"},
                    {"OBJ_Length", "P_ScheduleLength"},
                    {"OBJ_Material", "P_Material"},
                    {"OBJ_Size1", "P_BySize"},
                    {"OBJ_Shape", "P_Shape"},
                    {"OBJ_FromNodeDepth", "P_UpDepth"},
                    {"OBJ_ToNodeDepth", "P_DownDepth"},
                }
            },
            {"T_VIDEO_SURVEY", new Dictionary<String, String>()
                {
                    {"INS_Key", "Vid_Sheet"},
                    {"INS_InspectedLength", "Vid_LengthSurveyed"},
                    {"INS_Certificate", "Vid_CertNum"},
                }
            },
            {"T_OBS", new Dictionary<String, String>()
                {
                    {"OBS_Distance", "Obs_Counter"},
                    {"OBS_OpCode", "OBS_OpCode"},
                    {"OBS_Q1_Value", "Obs_Q1"},
                    {"OBS_Q2_Value", "Obs_Q2"},
                    {"OBS_Q3_Value", "Obs_Q3"},
                }
            },
        };

        /// <summary>
        /// Returns the live dictionary, so changes made by a caller change this object's mappings.
        /// </summary>
        public Dictionary<String, String> TableMappings
        {
            get { return m_tableMappings; }
        }

        public Dictionary<String, Dictionary<String, String>> ColumnMappings
        {
            get { return m_columnMappings; }
        }

        /// <summary>
        /// Does nothing; both dictionaries are already built by their initializers.
        /// </summary>
        public PipelogixMapping()
        {
        }
    }
}

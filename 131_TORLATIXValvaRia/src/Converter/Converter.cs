/*
 * Holds the converter's shared state: the target project, media logger, mapping set, a running
 * node-part sort counter, and caches of operators and equipment keyed by their built keys.
 */
using TORLATIX.Core;
using TORLATIX.Core.IO;
using TORLATIX.Core.LOGIC;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Template;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Windows.Forms;

namespace TORLATIX.ValvaRia.Converter
{
    public partial class Converter : BaseConverter
    {
        private Project m_project = null;
        private ProcessLogger m_mediaLogger = null;
        /// <summary>
        /// Each saved node part takes the next value as its sort order, so parts are numbered 0, 1,
        /// 2 across the run.
        /// </summary>
        private Int32 m_nodePartCntr = 0;

        private MappingDataSet m_mapping;

        private Boolean m_seekFirst = false;
        private Boolean m_createCopyBatch = false;
        private Dictionary<String, _Operator> m_operators = new Dictionary<string, _Operator>();
        private Dictionary<String, Equipment> m_equipment = new Dictionary<string, Equipment>();

    }
}

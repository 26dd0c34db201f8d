/*
 * Holds one parsed query: CatalogPk, QueryKey, QueryType and RunOnAllObjects serialize as XML
 * attributes, and the three lists serialize as child elements.
 */
using TORLATIX.Core;
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.RehabCatalog
{
    public class RehabWorkOrderQueries
    {
        [XmlAttribute]
        public Guid CatalogPk { get; set; }

        [XmlAttribute]
        public string QueryKey { get; set; }

        [XmlAttribute]
        public SewerItemType QueryType { get; set; }

        [XmlAttribute]
        public bool RunOnAllObjects { get; set; }

        /// <summary>
        /// RehabQueryParser.Parse fills only these three lists; IfCondition stays null when the IF
        /// text holds no conditions.
        /// </summary>
        public List<RehabQueryCondition> IfCondition { get; set; }
        public List<RehabQueryActivity> ThenActivities { get; set; }
        public List<RehabQueryActivity> ElseActivities { get; set; }
    }
}

/*
 * Base for entities that are parsed from XML, resolved against a Guid-keyed dictionary of other
 * entities, and tracked for updates. Resolve marks the entity resolved, and only resolved entities
 * enter the shared static sUpdateDict through WhatToUpdate. Unresolve runs a callback, and when
 * the per-entity m_unresolvedDict is set, it clears the flag and files the entity there. The
 * static delegates for error reporting and sending default to no-ops until assigned.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using TORLATIX.ValvaRia.MQ;
using TORLATIX.ValvaRia.MQData;

namespace TORLATIX.ValvaRia.MQData
{
    public abstract class WCEntity : XMLParseTagWithFields
    {
        public bool m_resolved = false;
        public Dictionary<Guid, WCEntity> m_unresolvedDict = null;

        public virtual bool Resolve(Dictionary<Guid, WCEntity> entities)
        {
            m_resolved = true;
            return true;
        }

        public virtual void WhatToUpdate()
        {
            if (m_resolved && sUpdateDict != null)
                sUpdateDict[m_id] = this;
        }

        public virtual void RemoveFromUpdate()
        {
            if (sUpdateDict != null)
                sUpdateDict.Remove(m_id);
        }

        public virtual void RestoreDefaultData()
        {
        }

        public virtual void OnResolvedObject(Action<WCEntity> todo)
        {
        }

        public virtual void Unresolve(Action<WCEntity> todo)
        {
            todo(this);
            if (m_unresolvedDict != null)
            {
                m_resolved = false;
                m_unresolvedDict[m_id] = this;
            }
        }

        public static ReportEntityError sReportEntityError = (Guid g, EntityError e) => { };
        public static Action<WCEntity> sSendWCEntityOverMQ = (WCEntity wcentity) => { };
        public static Dictionary<Guid, WCEntity> sUpdateDict = null;

        public override string ToYaml()
        {
            return base.ToYaml() + YamlField("resolved", m_resolved, "  ");
        }

        /// <summary>
        /// In YAML output, an entity value is replaced by "found", with ": name" added for a
        /// section and " (LOCAL)" for a locally generated point, so dumps do not descend into
        /// referenced entities.
        /// </summary>
        protected override object YamlFieldModifyObj(object obj)
        {
            if (obj is WCEntity)
            {
                string str = "found";

                if (obj is WCSection)
                    str += ": " + ((WCSection)obj).name;
                if (obj is WCPoint && (obj as WCPoint).generatedLocal)
                    str += " (LOCAL)";
                obj = str;
            }
            return base.YamlFieldModifyObj(obj);
        }

        /// <summary>
        /// Shifts only once: -30 gives 330 and 370 gives 10. The result lies in [0, 360) only for
        /// inputs in [-360, 720); -400 gives -40.
        /// </summary>
        protected double AngleDegModulo360(double angle)
        {
            if (angle < 0)
                return angle + 360;
            if (angle >= 360)
                return angle - 360;
            return angle;
        }

        /// <summary>
        /// Runs in a fixed order: read, then init, then the filter, then process. Init's changes
        /// are therefore visible to the filter, and a rejected entity is still read and
        /// initialised.
        /// </summary>
        public void ParseAndProcess(XmlReader reader, Action<WCEntity> process, Action<WCEntity> init = null, Func<WCEntity, bool> filterKeep = null)
        {
            ReadFromXML(reader);
            if (init != null)
                init(this);
            if (filterKeep != null && !filterKeep(this))
                return;
            process(this);
        }

        /// <summary>
        /// Throws unless a subclass overrides it.
        /// </summary>
        public virtual string GetTableName()
        {
            throw new NotImplementedException();
        }

        public virtual void convertFieldsToTemplateUnit()
        {
        }

        protected double convertFieldToTemplateUnit(double val, string detail, string field)
        {
            // Values of zero or below are returned unchanged with no unit lookup; 0 stays 0.
            return val <= 0 ? val : TemplateUnit.toTemplateUnit(val, TemplateUnit.getFieldUnit(detail, field));
        }

        public virtual string GetShape()
        {
            return string.Empty;
        }

        public virtual void SetShape(string shapeWkt)
        {
        }
    }
}

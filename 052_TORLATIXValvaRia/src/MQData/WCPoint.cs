/*
 * Holds a 3D point used as a node position. Creation goes through the replaceable PointFactory, so
 * callers receive whatever subtype it returns. The render hooks are empty here for such subtypes
 * to fill.
 */
using System;
using System.Globalization;
using TORLATIX.ValvaRia.MQ;
using TORLATIX.ValvaRia.MQData;

namespace TORLATIX.ValvaRia.MQData
{
    public class WCPoint : MQEntity
    {
        public static Func<WCPoint>              PointFactory = () => { return new WCPoint(); };
        public static Action<double, double>     UpdateTranslateCB = (double tX, double tY) => { };

        public double x;
        public double y;
        public double z;

        public bool generatedLocal = false;

        public WCPoint() { }
        public WCPoint(WCPoint other) { Copy(other); }

        /// <summary>
        /// Copies the id, XML tag, coordinates and local flag, and returns this. A point built with
        /// new WCPoint(other) therefore carries the same id as its source.
        /// </summary>
        public WCPoint Copy(WCPoint other)
        {
            this.m_id         = other.m_id;
            this.m_xmltag     = other.m_xmltag;
            this.x            = other.x;
            this.y            = other.y;
            this.z            = other.z;
            this.generatedLocal = other.generatedLocal;
            return this;
        }

        public virtual void UpdateRenderPosition() { }
        public virtual void CopyRenderPosition() { }

        /// <summary>
        /// Both accessors throw, so points cannot be read or set by field name.
        /// </summary>
        public override object this[string fieldName]
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public override void ParseFieldDone(string fieldName)
        {
            // When parsing left z at the sDOUBLE_NULL sentinel, z becomes 0 so a missing height
            // reads as 0.
            if (fieldName == "POINT_Z" && z == sDOUBLE_NULL)
                z = 0;
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "point ({0},{1},{2})", x, y, z);
        }

        public override string ToYaml()
        {
            string str = base.ToYaml();
            if (generatedLocal)
                str += YamlField("Local", generatedLocal, "  ");
            return str;
        }

        /// <summary>
        /// Returns false without calling the base, so this call never marks a point resolved.
        /// </summary>
        public override bool Resolve(System.Collections.Generic.Dictionary<Guid, WCEntity> entities)
        {
            return false;
        }
    }
}

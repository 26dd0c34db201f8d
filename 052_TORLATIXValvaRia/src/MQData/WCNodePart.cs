/*
 * Holds one typed part of a node with its height and two sizes, checks those dimensions per part
 * type into a valid flag, and maps its shape and hole shape to EShape values through a translation
 * table shared by all parts. Resolve registers the part in the node's nodeParts under its own id.
 * WhatToUpdate revalidates the part and Unresolve detaches it, and both then ask the node to
 * update, so node-level results follow changes to its parts.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.Json;


namespace TORLATIX.ValvaRia.MQData
{
    public class WCNodePart : MQNodePart
    {
        /// <summary>
        /// Static and filled by parseShapeInternal, so a newly loaded shape value list replaces the
        /// mapping for every part at once.
        /// </summary>
        public static Dictionary<string, EShape> ShapeTranslation = new Dictionary<string, EShape>();
        public static Guid ShapeProject = Guid.Empty;

        public void DetermineShapeInternal()
        {
            this.ShapeInternal = WCNodeShape.determineShapeInternal(this.Shape, ShapeTranslation);
            // The outer shape and the hole shape are translated through the same table.
            this.HoleShapeInternal = WCNodeShape.determineShapeInternal(this.holeShape, ShapeTranslation);
        }

        public static void parseShapeInternal(Dictionary<string, string> valueDict, Guid projectPK)
        {
            ShapeProject = projectPK;
            WCNodeShape.parseShapeInternal(valueDict, ShapeTranslation);
        }

        public Guid part_ref = Guid.Empty;

        public string TypePart { get { return this.typePart; } set { this.typePart = value; } }
        public string Shape { get { return this.shape; } set { this.shape = value; } }
        public double Height { get { return this.height; } set { this.height = value; } }
        public double Size1 { get { return this.size1; } set { this.size1 = value; } }
        public double Size2 { get { return this.size2; } set { this.size2 = value; } }
        public string Concentricity { get { return this.concentricity; } set { this.concentricity = value; } }

        public bool valid = true;

        public EShape ShapeInternal = EShape.Circle;
        public EShape HoleShapeInternal = EShape.Circle;

        public WCNode node;


        public WCNodePart() : base()
        {
        }

        /// <summary>
        /// This constructor and the parameterless one leave valid at its default of true without
        /// running Validate; only the full constructor checks the dimensions.
        /// </summary>
        public WCNodePart(string typePart, int sortOrder) : base()
        {
            this.part_ref = Guid.Empty;
            this.typePart = typePart;
            this.sortOrder = sortOrder;
        }

        public WCNodePart(Guid part_ref, string typePart, string shape, string material, double size1, double size2, double height, string concentricity, int sortOrder) : base()
        {
            this.part_ref = part_ref;
            this.typePart = typePart;
            this.shape = shape;
            this.material = material;
            this.size1 = size1;
            this.size2 = size2;
            this.height = height;
            this.concentricity = concentricity;
            this.sortOrder = sortOrder;

            this.Validate();
        }

        public void Validate()
        {
            // Reset first so that a part which failed an earlier check can become valid again
            // after its values change; part types not listed below are never marked invalid.
            this.valid = true;
            switch (this.typePart)
            {
                case "CHA":
                    // validate height
                    this.ValidateHeight();
                    this.ValidateSize1Size2();
                    break;
                case "COV":
                    // validate height
                    this.ValidateHeight();
                    this.ValidateSize1Size2();
                    break;
                // RES and LAN parts are checked for height only, while every other listed type is
                // also checked for both sizes.
                case "RES":
                    this.ValidateHeight();
                    break;
                case "LAN":
                    this.ValidateHeight();
                    break;
                case "SHA":
                    this.ValidateHeight();
                    this.ValidateSize1Size2();
                    break;
                case "TAP":
                    // validate height
                    this.ValidateHeight();
                    this.ValidateSize1Size2();
                    break;
                case "TOP":
                    this.ValidateHeight();
                    this.ValidateSize1Size2();
                    break;
                case "_BOT":
                    this.ValidateHeight();
                    this.ValidateSize1Size2();
                    break;
            }
        }

        public void ValidateHeight()
        {
            // The bound is inclusive: a height of exactly 0.01 already makes the part invalid.
            if (this.Height <= 0.01) this.valid = false;
        }
        public void ValidateSize1Size2()
        {
            // A missing or tiny second size falls back to the first. For example, Size1 0.8 and
            // Size2 0 give Size2 0.8 and the part stays valid; it becomes invalid only if Size1 is
            // also at most 0.01.
            if (this.Size2 <= 0.01) this.Size2 = this.Size1;
            if (this.Size1 <= 0.01 || this.Size2 <= 0.01) this.valid = false;
        }

        public override string ToYaml()
        {
            return base.ToYaml() + this.YamlField("valid", this.valid, "  ") + this.YamlField("node", this.node, "  ");
        }

        public override bool Resolve(Dictionary<Guid, WCEntity> entities)
        {
            if (entities.TryGetValue(this.node_ref, out WCEntity t_node))
            {
                this.node = t_node as WCNode;
            }
            else
            {
                return false;
            }

            // Keyed by this part's own id, so several parts can hang on one node, unlike node
            // entries, which are keyed by section.
            this.node.nodeParts[this.m_id] = this;

            return base.Resolve(entities);
        }

        public override void WhatToUpdate()
        {
            // Revalidates before notifying, so the node sees the current valid flag; the node is
            // left alone while it is unresolved.
            this.Validate();
            if (this.node.m_resolved)
                this.node.WhatToUpdate();
        }

        public override void Unresolve(Action<WCEntity> todo)
        {
            if ( !this.m_resolved ) return;
            base.Unresolve(todo);

            if ( this.node != null )
            {
                this.node.nodeParts.Remove(this.m_id);
                // The node is told to update after the part is removed, so it recomputes without
                // it.
                this.node.WhatToUpdate();
            }
            this.node = null;
        }

        public override string ToString()
        {
            // The invariant culture keeps the decimal point as a dot, giving h=1.5 rather than a
            // culture-specific comma.
            CultureInfo ci = CultureInfo.InvariantCulture;
            string s = "WCNodePart: {0} {1}({5}) h={2} size=({3},{4})";
            return string.Format(ci, s, this.TypePart, this.Shape, this.Height, this.Size1, this.Size2, this.ShapeInternal);
        }

        public override void convertFieldsToTemplateUnit() {

            // For TypePart "CHA" the detail name is "detail_n_part_cha"; a blank TypePart yields
            // an empty detail name.
            string detailName = (string.IsNullOrWhiteSpace(this.TypePart)) ? string.Empty : "detail_n_part_" + this.TypePart.ToLowerInvariant();

            this.size1 = this.convertFieldToTemplateUnit(this.size1, detailName, "NOP_Size1");
            this.size2 = this.convertFieldToTemplateUnit(this.size2, detailName, "NOP_Size2");
            this.height = this.convertFieldToTemplateUnit(this.height, detailName, "NOP_Height");
            this.holeSize1 = this.convertFieldToTemplateUnit(this.holeSize1, detailName, "NOP_HoleDia");
            this.holeSize2 = this.convertFieldToTemplateUnit(this.holeSize2, detailName, "NOP_HoleWidth");
            this.depthTo = this.convertFieldToTemplateUnit(this.depthTo, detailName, "NOP_DepthTo");
        }

    }

}

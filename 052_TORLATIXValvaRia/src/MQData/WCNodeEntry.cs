/*
 * Links a node entry record to its node and section, derives inlet and outlet flags from its type
 * code, and maps its shape text to an EShape through a translation table shared by every entry.
 * Resolve needs both referenced entities to be present already. It then registers the entry in the
 * node's nodeEntrys under the section reference, which is the key WCSection.TryGetNodeEntry later
 * looks up. Unresolve reverses that registration and cascades to the section.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;

namespace TORLATIX.ValvaRia.MQData
{
    public class WCNodeEntry : MQNodeEntry
    {

        public static string InletType = "XXX";
        public static string OutletType = "XXX";

        /// <summary>
        /// Static, so filling it through parseShapeInternal changes the mapping used by every
        /// entry's determineShapeInternal from then on.
        /// </summary>
        public static Dictionary<string, EShape> ShapeTranslation = new Dictionary<string, EShape>();
        public static Guid ShapeProject = Guid.Empty;

        public bool inlet = false;
        public bool outlet = false;

        public void determineShapeInternal()
        {
            this.ShapeInternal = WCNodeShape.determineShapeInternal(this.Shape, ShapeTranslation);
        }

        public static void parseShapeInternal(Dictionary<string, string> valueDict, Guid projectPK)
        {
            ShapeProject = projectPK;
            WCNodeShape.parseShapeInternal(valueDict, ShapeTranslation);
        }


        public string Shape { get { return this.shape; } set { this.shape = value; } }

        public WCNode node;
        public WCSection section;

        public EShape ShapeInternal = EShape.Circle;

        public WCNodeEntry() : base()
        {
        }

        public override void ParseFieldDone(string fieldName)
        {
            switch (fieldName)
            {
                case "NOE_Type":
                    // The flags are set once, when NOE_Type is parsed, so changing InletType or
                    // OutletType later does not touch entries already read.
                    this.inlet = this.typeEntry == InletType;
                    this.outlet = this.typeEntry == OutletType;
                    break;
            }
        }

        public override string ToYaml()
        {
            return base.ToYaml() + this.YamlField("node", this.node, "  ") + this.YamlField("section", this.section, "  ");
        }

        public override bool Resolve(Dictionary<Guid, WCEntity> entities)
        {
            //searches for nodes and objects of sections first, to find out if they exist
            if (entities.TryGetValue(this.node_ref, out WCEntity t_node))
            {
                this.node = t_node as WCNode;
            }
            else
            {
                return false;
            }
            if (entities.TryGetValue(this.section_ref, out WCEntity t_section))
            {
                this.section = t_section as WCSection;
            }
            else
            {
                return false;
            }
            
            //once both search tasks are done add this node entry to the node
            this.node.nodeEntrys[this.section_ref] = this;

            return base.Resolve(entities);
        }

        public override void WhatToUpdate()
        {
            WCEntity ent = null;
            if ( this.inlet ) ent = this.section;
            // This check runs after the inlet check, so an entry flagged as both inlet and outlet
            // forwards the update to the node.
            if ( this.outlet ) ent = this.node;
            if ( ent == null ) return;
            if ( !ent.m_resolved ) return;
            ent.WhatToUpdate();
        }

        public override void Unresolve(Action<WCEntity> todo)
        {
            if ( !this.m_resolved ) return;
            base.Unresolve(todo);

            //removing from the node list and unresolving the section
            if ( this.node != null ) this.node.nodeEntrys.Remove(this.section_ref);
            // Unresolving the section cascades further through its inspections and observations.
            if ( this.section != null ) this.section.Unresolve(todo);
            this.section = null;
            this.node = null;
        }

        public override void convertFieldsToTemplateUnit() {
            // Each size, height and drop value is converted under this detail name together with
            // its own field key.
            string detailName = "detail_n_entry";

            this.size1 = this.convertFieldToTemplateUnit(this.size1, detailName, "NOE_Size1");
            this.size2 = this.convertFieldToTemplateUnit(this.size2, detailName, "NOE_Size2");
            this.height = this.convertFieldToTemplateUnit(this.height, detailName, "NOE_Height");
            this.drop = this.convertFieldToTemplateUnit(this.drop, detailName, "NOE_Drop");
        }

    }

}

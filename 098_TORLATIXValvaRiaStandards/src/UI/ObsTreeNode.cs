/*
 * Extends SimpleNode with a type string, a Guid key, a code, an obs text, an icon and a leaf flag,
 * all taken from the constructor. Every value except the leaf flag can be changed later through
 * its property, while IsLeaf has only a getter, so a node's leaf status is fixed when it is built.
 */
namespace TORLATIX.ValvaRia.Standards.UI
{
    using TORLATIX.Core.UI.TREEVIEW.Tree;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    internal class ObsTreeNode : SimpleNode
    {
        private string m_Type;

        private Guid m_Key;

        private string m_Code;

        private string m_obsText;

        /// <summary>
        /// m_Icon is a public field, so code outside the assembly can read and replace the icon
        /// directly even though the Icon property is internal.
        /// </summary>
        public Image m_Icon;
        private bool m_isLeaf;

        /// <summary>
        /// Passes text to SimpleNode, then sets each field to its default before assigning the
        /// matching argument, so every field ends up holding exactly what was passed, including
        /// null or Guid.Empty.
        /// </summary>
        public ObsTreeNode(string text, string type, Guid key, string code, string obsText, Image icon, bool isLeaf)
            : base(text)
        {
            this.m_Type = null;
            this.m_Key = Guid.Empty;
            this.m_Code = null;
            this.m_obsText = null;
            this.m_Icon = null;
            this.m_isLeaf = false;
            this.m_Type = type;
            this.m_Key = key;
            this.m_Code = code;
            this.m_obsText = obsText;
            this.m_Icon = icon;
            this.m_isLeaf = isLeaf;
        }

        public string Type
        {
            get
            {
                return this.m_Type;
            }
            set
            {
                this.m_Type = value;
            }
        }

        public Guid Key
        {
            get
            {
                return this.m_Key;
            }
            set
            {
                this.m_Key = value;
            }
        }

        /// <summary>
        /// Overrides only to forward both get and set to SimpleNode.Text, leaving its behaviour
        /// unchanged.
        /// </summary>
        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;
            }
        }

        public string Code
        {
            get
            {
                return this.m_Code;
            }
            set
            {
                this.m_Code = value;
            }
        }

        public string ObsText
        {
            get
            {
                return this.m_obsText;
            }
            set
            {
                this.m_obsText = value;
            }
        }

        internal Image Icon
        {
            get
            {
                return this.m_Icon;
            }
            set
            {
                this.m_Icon = value;
            }
        }

        /// <summary>
        /// ReadOnly(true) makes property grids and other System.ComponentModel consumers show
        /// IsLeaf as not editable; since there is no setter, changing it means constructing a new
        /// node.
        /// </summary>
        [ReadOnly(true)]
        public override bool IsLeaf
        {
            get
            {
                return this.m_isLeaf;
            }
        }

        /// <summary>
        /// This hides object.GetType rather than overriding it, because that method is not virtual:
        /// a call through an ObsTreeNode-typed reference returns typeof(ObsTreeNode) even for a
        /// derived node, while a call through an object reference still returns the real runtime
        /// type.
        /// </summary>
        public Type GetType()
        {
            return typeof(ObsTreeNode);
        }
    }
}

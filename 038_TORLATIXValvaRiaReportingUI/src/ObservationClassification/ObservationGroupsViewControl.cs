/*
 * Builds a multi-select tree of catalog groups and reports which ones the user picks. Initialize
 * must be called with a CatalogHelper before use: it loads CatalogInformation through a
 * CatalogInformationService and fills the tree top-down. Code classes come first, then their base
 * classes, then char classes nested to any depth, and each node keeps its group object in Tag.
 * Each AfterSelect copies the selected Tags into new CatalogClass objects and passes them to
 * SelectionChanged. Enter and Leave swap the selected-node appearance, so the selection stays
 * visible in a darker shade when the tree loses focus.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.ValvaRia.Standards;
using Infragistics.Win;
using Infragistics.Win.UltraWinTree;
using TORLATIX.ValvaRia.Reporting.Synthesis.CatalogGroups;

namespace TORLATIX.ValvaRia.Reporting.UI.ObservationClassification
{
    public partial class ObservationGroupsViewControl : UserControl
    {
        private CatalogHelper m_catalogHelper;
        private CatalogInformationService m_service;
        private CatalogInformation m_catalogInformation;
        /// <summary>
        /// The Highlight appearance applies while the tree has focus; the ControlDark one applies
        /// while it does not.
        /// </summary>
        private readonly Infragistics.Win.Appearance m_treeFocusedAppearance = new Infragistics.Win.Appearance();
        private readonly Infragistics.Win.Appearance m_treeNotFocusedAppearance = new Infragistics.Win.Appearance();

        /// <summary>
        /// A public delegate field; whatever handler is assigned receives the selected copies after
        /// every selection change.
        /// </summary>
        public EventHandler<ObservationGroupsViewSelectionChangedArgs> SelectionChanged;
        /// <summary>
        /// Placed between code and name in the text of char-class nodes, so code A1 and name Crack
        /// show as "A1 | |Crack".
        /// </summary>
        private const string CATALOG_NAME_SEPARATOR = " | |";
        /// <summary>
        /// Set by Dispose, so a second Dispose call returns at once instead of detaching the
        /// handlers again.
        /// </summary>
        private bool m_isDisposed;

        public ObservationGroupsViewControl()
        {
            InitializeComponent();
            InitializeTreeAppearance();
        }

        public void Initialize(CatalogHelper catalogHelper)
        {
            m_catalogHelper = catalogHelper;
            m_service = new CatalogInformationService(m_catalogHelper);
            m_catalogInformation = m_service.GetCatalogInformation();

            CreateTree();
        }

        /// <summary>
        /// Returns a new CatalogClass holding Code, Key and Name for each selected node, or an
        /// empty list when nothing is selected. Every node Tag is cast to CatalogClass, so any node
        /// added to the tree needs such a Tag.
        /// </summary>
        public List<CatalogClass> GetSelectedNodes()
        {   
            var selectedNodes = treeGroups.SelectedNodes.All
                .Select(x => new {Tag = ((UltraTreeNode)x).Tag})
                .Select(tag => new CatalogClass
            {
                Code = ((CatalogClass)tag.Tag).Code,             
                Key = ((CatalogClass)tag.Tag).Key,
                Name = ((CatalogClass)tag.Tag).Name
            })
                .ToList();

            return selectedNodes;
        }

        protected virtual void OnSelectionChanged(ObservationGroupsViewSelectionChangedArgs e)
        {
            SelectionChanged?.Invoke(this, e);
        }

        private void CreateTree()
        {
            // Multiple selection lets one selection report several groups; Clear drops the nodes
            // left by an earlier Initialize.
            treeGroups.SelectionBehavior = SelectionBehavior.Multiple;
            treeGroups.Nodes.Clear();

            CreateCodeClassNodes();
        }

        private void CreateCodeClassNodes()
        {
            foreach (CatalogCodeClassGroup codeClass in m_catalogInformation.CodeClasses)
            {
                var codeClassNode = treeGroups.Nodes.Add(codeClass.Key.ToString(), codeClass.Name);
                codeClassNode.Tag = codeClass;

                CreateBaseCodeNodes(codeClass, codeClassNode);
            }
        }

        private void CreateBaseCodeNodes(CatalogCodeClassGroup code, UltraTreeNode codeClassNode)
        {      
            foreach (CatalogBaseClassGroup baseCode in code.CatalogBaseClasses)
            {
                var baseClassNode = codeClassNode.Nodes.Add(baseCode.Key.ToString(), baseCode.Name);
                baseClassNode.Tag = baseCode;

                CreateCharClassNodes(baseCode, baseClassNode);               
            }
        }

        private void CreateCharClassNodes(CatalogBaseClassGroup baseCode, UltraTreeNode baseClassNode)
        {
            foreach (CatalogCharClassGroup charCode in baseCode.CatalogCharClasses)
            {
                // Char-class nodes show the code before the name, while code-class and base-class
                // nodes show the name only; node keys come from each group's Key.
                var charNode = baseClassNode.Nodes.Add(charCode.Key.ToString(), 
                             charCode.Code + CATALOG_NAME_SEPARATOR + charCode.Name);

                charNode.Tag = charCode;
                CreateCharClassNodes(charCode, charNode);
            }
        }

        /// <summary>
        /// Overload for nested char classes: it recurses into each child's own CatalogCharClasses,
        /// so the depth follows the data and stops at groups with no children.
        /// </summary>
        private void CreateCharClassNodes(CatalogCharClassGroup parentCodeClass, UltraTreeNode parentClassNode)
        {
            foreach (CatalogCharClassGroup charClass in parentCodeClass.CatalogCharClasses)
            {
                var charClassNode = parentClassNode.Nodes.Add(charClass.Key.ToString(), 
                               charClass.Code + CATALOG_NAME_SEPARATOR + charClass.Name);

                charClassNode.Tag = charClass;

                CreateCharClassNodes(charClass, charClassNode);
            }
        }

        private void treeGroups_AfterSelect(object sender, Infragistics.Win.UltraWinTree.SelectEventArgs e)
        {
            // Sends the full current selection each time, not just the node that changed.
            OnSelectionChanged(new ObservationGroupsViewSelectionChangedArgs { Selected = GetSelectedNodes()});
        }

        private void InitializeTreeAppearance()
        {
            m_treeFocusedAppearance.BackColor = System.Drawing.SystemColors.Highlight;
            m_treeNotFocusedAppearance.BackColor = System.Drawing.SystemColors.ControlDark;

            treeGroups.Override.SelectedNodeAppearance = m_treeFocusedAppearance;
            treeGroups.Enter += treeGroups_Enter;
            treeGroups.Leave += treeGroups_Leave;
            // With HideSelection false, selected nodes stay drawn after focus leaves, and that is
            // when the ControlDark appearance applies.
            treeGroups.HideSelection = false;
        }

        private void treeGroups_Leave(object sender, EventArgs e)
        {
            // The type pattern skips any sender that is not an UltraTree.
            if (sender is UltraTree tree)
                tree.Override.SelectedNodeAppearance = m_treeNotFocusedAppearance;
        }

        private void treeGroups_Enter(object sender, EventArgs e)
        {
            if (sender is UltraTree tree)
                tree.Override.SelectedNodeAppearance = m_treeFocusedAppearance;
        }
    }
}

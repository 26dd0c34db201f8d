/*
 * Groups the section and node entity types into static lists, matches views against
 * m_ProgViewEditName, and maps template columns to user columns through the current m_Template.
 * The nested Instance class ties a container to an entity type and project, and its constructor
 * sets which navigation and inspection commands that container shows. The instance and type lists
 * are static, so every GridContainer shares them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.Core.UI;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.CommonBase.Extensions;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Template;

namespace TORLATIX.App.ValvaRia.VX
{
    public partial class GridContainer : UserControl, IGridContainer
    {
        #region Fields

        /// <summary>
        /// Static, so a single list is shared by all GridContainer controls rather than one per
        /// control.
        /// </summary>
        private static List<Instance> m_Instances = new List<Instance>();
        private static List<Type> m_SectionLateralTypes = new List<Type>() 
        { 
            typeof(SECTION),
            typeof(SECINSP)
        };
        private static List<Type> m_NodeTypes = new List<Type>() 
        { 
            typeof(NODE),
            typeof(NODINSP)
        };
        /// <summary>
        /// Static initializers run in declaration order, so this line must stay below the two lists
        /// it concatenates; if it were moved above them, both would still be null when Concat runs.
        /// </summary>
        private static List<Type>
            m_MainTypes = m_SectionLateralTypes.Concat(m_NodeTypes).ToList();

        #endregion Fields

        private bool isBrvColumn(TemplateView view)
        {
            // True only when the view's name equals m_ProgViewEditName exactly, using an ordinal,
            // case-sensitive string comparison.
            return view.Name == m_ProgViewEditName;
        }

        private USRCOL getUserColumn(TemplateColumn col)
        {
            // The result depends on whichever template m_Template holds at call time.
            return col.ToUserColumn(m_Template);
        }

        private bool isBrvColumn2(TemplateView view)
        {
            // Same name test as isBrvColumn.
            return view.Name == m_ProgViewEditName;
        }

        private USRCOL getUserColumn2(TemplateColumn col)
        {
            return col.ToUserColumn(m_Template);
        }

        private bool isBrvColumn3(TemplateView view)
        {
            return view.Name == m_ProgViewEditName;
        }

        private USRCOL getUserColumn3(TemplateColumn col)
        {
            return col.ToUserColumn(m_Template);
        }

        private class Instance
        {
            public Instance(GridContainer gridContainer, Type efObjectType, WCProject wcProject, bool lateral = false)
            {
                EFObjectType = efObjectType;
                GridContainerInstance = gridContainer;
                WCProject = wcProject;

                // Only SECTION and NODE get past this test; for any other type, such as SECINSP,
                // every listed command is hidden and lateral is ignored, so SECINSP with lateral
                // true still hides cmdGoToMain.
                if (typeof(SECTION) != efObjectType && typeof(NODE) != efObjectType)
                {
                    gridContainer.cmdMoveFirst.Visible = false;
                    gridContainer.cmdListMoveFirst.Visible = false;
                    gridContainer.cmdMovePrevious.Visible = false;
                    gridContainer.cmdListMovePrevious.Visible = false;
                    gridContainer.cmdGoToMainSection.Visible = false;
                    gridContainer.cmdGoToMain.Visible = false;
                    gridContainer.cmdMoveNext.Visible = false;
                    gridContainer.cmdListMoveNext.Visible = false;
                    gridContainer.cmdMoveLast.Visible = false;
                    gridContainer.cmdListMoveLast.Visible = false;
                    gridContainer.cmdAddNewRevertInspection.Visible = false;
                    gridContainer.contextMenuList_AddNewRevertInspection.Visible = false;
                    gridContainer.cmdAddInspection.Visible = false;
                    return;
                }

                // For SECTION or NODE, the two go-to-main commands stay visible only when lateral
                // is true; the default false hides them.
                if (!lateral)
                {
                    gridContainer.cmdGoToMainSection.Visible = false;
                    gridContainer.cmdGoToMain.Visible = false;
                }
            }

            public GridContainer GridContainerInstance { get; set; }

            public WCProject WCProject { get; set; }

            public Type EFObjectType { get; set; }
        }
    }
}

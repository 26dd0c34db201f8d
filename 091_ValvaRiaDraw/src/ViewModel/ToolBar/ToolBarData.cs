/*
 * Supplies the item lists for the toolbar's fill, arrow, thickness and dash-style combo boxes.
 * Each list is built on the first read of its property, then cached, and the same collection is
 * returned on every later read, so changes made to it persist for this ToolBarData. Display texts
 * come from Translation.Txt with this class's name as scope, a key and an English fallback. List
 * order is the order in which items are added.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using TORLATIX.Core;
using ValvaRia.Draw.Core;
using ValvaRia.Draw.Core.FillStyles;
using ValvaRia.Draw.Core.Graphics;

namespace ValvaRia.Draw.ViewModel.ToolBar
{
    internal class ToolBarData
    {
        /// <summary>
        /// Scope passed to every Translation.Txt call, so the keys below are looked up under this
        /// name.
        /// </summary>
        private const string CLASS_NAME = "ValvaRia.Draw.ViewModel.ToolBar.ToolBarData";
        private ObservableCollection<ComboboxItemBrush> m_fillBrushes;
        private ObservableCollection<ComboboxItemArrowStyles> m_arrowStyles;
        private ObservableCollection<ComboBoxItemThickness> m_thicknesses;
        private ObservableCollection<ComboBoxItemStyle> m_styles;

        #region Properties

        public ObservableCollection<ComboboxItemBrush> FillBrushes
        {
            get
            {
                // Creation happens once: after the first read fills the field, it is no longer
                // null and later reads skip this step.
                if (m_fillBrushes == null)
                {
                    CreateFillBrusheParameters();
                }
                return m_fillBrushes;
            }
        }

        public ObservableCollection<ComboboxItemArrowStyles> ArrowStyles
        {
            get
            {
                if (m_arrowStyles == null)
                {
                    CreateArrowStylesParameters();
                }
                return m_arrowStyles;
            }
        }

        public ObservableCollection<ComboBoxItemThickness> Thicknesses
        {
            get
            {
                if (m_thicknesses == null)
                {
                    CreateThicknessesParameters();
                }
                return m_thicknesses;
            }
        }

        public ObservableCollection<ComboBoxItemStyle> Styles
        {
            get
            {
                if (m_styles == null)
                {
                    CreateStylesParameters();
                }
                return m_styles;
            }
        }
        #endregion
        #region Private Methods
        /// <summary>
        /// Builds ten fill entries: no fill, solid fill, six single-line fills and two two-line
        /// fills. Each line is given by a start point and an end point.
        /// </summary>
        private void CreateFillBrusheParameters()
        {
            m_fillBrushes = new ObservableCollection<ComboboxItemBrush>();
            m_fillBrushes.Add(new ComboboxItemBrush(Translation.Txt(CLASS_NAME, "FillStyleNone", "None") /* "None" */, new PropertiesFillBrushEmpty()));
            m_fillBrushes.Add(new ComboboxItemBrush(Translation.Txt(CLASS_NAME, "FillStyleCompleteFill", "Complete fill") /* "Complete fill" */, new PropertiesFillBrushSolidBrush()));
            // Horizontal runs from (0,0) to (20,0). The dotted variant uses (5,0) to (-15,0), the
            // same length of 20 but reversed and shifted.
            m_fillBrushes.Add(new ComboboxItemBrush(Translation.Txt(CLASS_NAME, "FillStyleHorizontalLines", "Horizontal ") /* "Horizontal" */, new PropertiesFillBrushLinesFill() { StartPoint = new System.Windows.Point(0, 0), EndPoint = new System.Windows.Point(20, 0) }));
            m_fillBrushes.Add(new ComboboxItemBrush(Translation.Txt(CLASS_NAME, "FillStyleHorizontalDotted", "Horizontal dotted") /* "Horizontal dotted" */, new PropertiesFillBrushLinesFill() { StartPoint = new System.Windows.Point(5, 0), EndPoint = new System.Windows.Point(-15, 0) }));
            // The vertical entries mirror the horizontal ones with X and Y swapped.
            m_fillBrushes.Add(new ComboboxItemBrush(Translation.Txt(CLASS_NAME, "FillBrushCreatoVerticalLines", "Vertical") /* "Vertical" */, new PropertiesFillBrushLinesFill() { StartPoint = new System.Windows.Point(0, 0), EndPoint = new System.Windows.Point(0, 20) }));
            m_fillBrushes.Add(new ComboboxItemBrush(Translation.Txt(CLASS_NAME, "FillBrushCreatorVerticalDotted", "Vertical dotted") /* "Vertical dotted" */, new PropertiesFillBrushLinesFill() { StartPoint = new System.Windows.Point(0, 5), EndPoint = new System.Windows.Point(0, -15) }));
            // Forward diagonal goes from (0,0) to (20,20); backward goes from (0,20) to (20,0).
            m_fillBrushes.Add(new ComboboxItemBrush(Translation.Txt(CLASS_NAME, "FillStyleForwardDiagonal", "Forward diagonal") /* "Forward diagonal" */, new PropertiesFillBrushLinesFill() { StartPoint = new System.Windows.Point(0, 0), EndPoint = new System.Windows.Point(20, 20) }));
            m_fillBrushes.Add(new ComboboxItemBrush(Translation.Txt(CLASS_NAME, "FillStyleBackwardDiagonal", "Backward diagonal") /* "Backward diagonal" */, new PropertiesFillBrushLinesFill() { StartPoint = new System.Windows.Point(0, 20), EndPoint = new System.Windows.Point(20, 0) }));
            // The extended brush carries a second line. Diagonal cross combines the forward and
            // backward diagonals' points; the large grid below combines the horizontal line with
            // the vertical one.
            m_fillBrushes.Add(new ComboboxItemBrush(Translation.Txt(CLASS_NAME, "FillStyleDiagonalCross", "Diagonal cross") /* "Diagonal cross" */, new PropertiesFillBrushLinesFillExtended() { StartPoint = new System.Windows.Point(0, 0), EndPoint = new System.Windows.Point(20, 20), LastStartPoint = new System.Windows.Point(0, 20), LastEndPoint = new System.Windows.Point(20, 0) }));
            m_fillBrushes.Add(new ComboboxItemBrush(Translation.Txt(CLASS_NAME, "FillStyleLargeGrid", "Large grid") /* "Large grid" */, new PropertiesFillBrushLinesFillExtended() { StartPoint = new System.Windows.Point(0, 0), EndPoint = new System.Windows.Point(20, 0), LastStartPoint = new System.Windows.Point(0, 0), LastEndPoint = new System.Windows.Point(0, 20) }));
        }

        /// <summary>
        /// Four arrow choices, each pairing translated text with an ArrowStyles value; None comes
        /// first.
        /// </summary>
        private void CreateArrowStylesParameters()
        {
            m_arrowStyles = new ObservableCollection<ComboboxItemArrowStyles>
            {
                new ComboboxItemArrowStyles(Translation.Txt(CLASS_NAME, "ArrowStyleNone", "None") /* "None" */, Core.Graphics.ArrowStyles.None),
                new ComboboxItemArrowStyles(Translation.Txt(CLASS_NAME, "ArrowStyleOpen", "Open Arrow") /* "Open Arrow" */, Core.Graphics.ArrowStyles.OpenArrow),
                new ComboboxItemArrowStyles(Translation.Txt(CLASS_NAME, "ArrowStyleFilled", "Filled Arrow") /* "Filled Arrow" */, Core.Graphics.ArrowStyles.FilledArrow),
                new ComboboxItemArrowStyles(Translation.Txt(CLASS_NAME, "ArrowStyleBaseline", "Baseline") /* "Baseline" */, Core.Graphics.ArrowStyles.BaseLine),
            };
        }

        /// <summary>
        /// Thicknesses 1 to 5 in steps of one.
        /// </summary>
        private void CreateThicknessesParameters()
        {
            m_thicknesses = new ObservableCollection<ComboBoxItemThickness>
            {
                new ComboBoxItemThickness(1),
                new ComboBoxItemThickness(2),
                new ComboBoxItemThickness(3),
                new ComboBoxItemThickness(4),
                new ComboBoxItemThickness(5)
            };
        }

        private void CreateStylesParameters()
        {
            // One item per key of InternalDashStylesMap, in the map's enumeration order. The lazy
            // Select runs once, when the ObservableCollection constructor copies it, so each item
            // resolves its DashStyle only once here.
            IEnumerable<ComboBoxItemStyle> collection = InternalDashStyles.InternalDashStylesMap.Select(x =>
            {
                return new ComboBoxItemStyle(x.Key);
            });
            m_styles = new ObservableCollection<ComboBoxItemStyle>(collection);
        }
        #endregion Private Methods
    }
}

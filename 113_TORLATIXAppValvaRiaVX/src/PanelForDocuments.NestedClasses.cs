/*
 * Declares nested helpers for the document panel: a tab-control creation filter that puts List and
 * All push buttons at the right end of the tab header, a static image dictionary, and a small
 * result type pairing two file names. Each time the header is rebuilt, AfterCreateChildElements
 * goes from the header to the selected tab and then to its PanelForDocuments parent. On the first
 * pass it fills the panel's TabFunctionButtons list. On every pass it divides the filter's fixed
 * width evenly among those buttons and adds them to the header.
 */
using TORLATIX.App.ValvaRia.VX.Models;
using TORLATIX.App.ValvaRia.VX.UI;
using TORLATIX.App.ValvaRia.VX.UI.Documents;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model.Interfaces;
using TORLATIX.Core;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.CommonBase.Helpers;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabControl;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Drawing;
using System.Windows.Forms;
using Rectangle = System.Drawing.Rectangle;

namespace TORLATIX.App.ValvaRia.VX
{
    public partial class PanelForDocuments : UserControl, IVisibleControl
    {
        #region Properties

        /// <summary>
        /// Gives the interface the control's own Visible value; the interface side has no setter.
        /// </summary>
        bool IVisibleControl.Visible { get => Visible; }

        #endregion

        /// <summary>
        /// Static, so one dictionary is shared by every PanelForDocuments instance.
        /// </summary>
        private static Dictionary<string, Image> _fileAssociatedIcon = new Dictionary<string, Image>();

        #region Creating  Text UIElement

        /// <summary>
        /// Creation filter whose constructor width is the total pixel strip, at the right of the
        /// header, that the function buttons share.
        /// </summary>
        private class CreatingTextUIElement : IUIElementCreationFilter
        {
            private int _width;

            public CreatingTextUIElement(int Width)
            {
                _width = Width;
            }

            public void AfterCreateChildElements(UIElement parent)
            {
                // Get a reference to header area of the appropriate type of tab control.

                Infragistics.Win.UltraWinTabControl.TabHeaderAreaUIElement headerelement = parent as Infragistics.Win.UltraWinTabControl.TabHeaderAreaUIElement;

                if (headerelement != null)
                {
                    // Get a reference to the selected tab.
                    Infragistics.Win.UltraWinTabControl.UltraTab tabhitinfo = headerelement.TabManager.SelectedTabItem as Infragistics.Win.UltraWinTabControl.UltraTab;

                    if (tabhitinfo != null)
                    {
                        PanelForDocuments userControl = tabhitinfo.TabControl.Parent as PanelForDocuments;
                        // Panels hosted in a ProjectForm get no extra buttons.
                        if (userControl != null && !(userControl.FindForm() is ProjectForm))
                        {
                            // The list belongs to the panel, so buttons made on the first pass are
                            // kept and repositioned on later passes rather than recreated.
                            List<Infragistics.Win.ButtonUIElement> listButtons = userControl.TabFunctionButtons;
                            CreateButtons(headerelement, listButtons);

                            // The strip starts _width pixels before the header's right edge; with
                            // a 500-pixel header, width 120 and two buttons, Old is 380 and each
                            // button is 60 wide, placed at 380 and 440.
                            int Old = headerelement.Rect.Width - _width;
                            int new_ = _width / listButtons.Count;
                            for (int i = 0; i < listButtons.Count; i++)
                            {
                                Infragistics.Win.ButtonUIElement button = listButtons[i];
                                // The one-pixel offset on Y and reduced height keep each button
                                // inside the header's top edge.
                                button.Rect = new Rectangle(Old + (i * new_), headerelement.Rect.Y + 1, new_, headerelement.Rect.Height - 1);
                                headerelement.ChildElements.Add(button);
                                button.ButtonType = UIElementButtonType.PushButton;
                            }
                        }
                    }
                }
            }

            private void CreateButtons(UIElement parent, List<Infragistics.Win.ButtonUIElement> buttons)
            {
                // A non-empty list means the buttons already exist, so a repeat call adds nothing.
                if (buttons?.Count > 0)
                {
                    return;
                }

                Infragistics.Win.ButtonUIElement button = new Infragistics.Win.ButtonUIElement(parent);
                button.Text = Translation.Txt(CLASS_NAME, "CreatingTextUIElement_ButtonList", "List");
                button.ButtonType = UIElementButtonType.PushButton;
                buttons.Add(button);

                Infragistics.Win.ButtonUIElement button1 = new Infragistics.Win.ButtonUIElement(parent);
                button1.Text = Translation.Txt(CLASS_NAME, "CreatingTextUIElement_ButtonAll", "All");
                button1.ButtonType = UIElementButtonType.PushButton;
                buttons.Add(button1);
            }

            public bool BeforeCreateChildElements(UIElement parent)
            {
                // Returning false lets the tab control build its default child elements before
                // AfterCreateChildElements adds the buttons.
                return false;
            }
        }

        #endregion

        #region Select  External  Media  File  For  Documents  Result

        /// <summary>
        /// Carries a destination path together with the source file name it came from.
        /// </summary>
        private class SelectExternalMediaFileForDocumentsResult
        {
            public string DestinationFile { get; set; }
            public string SourceFileName { get; set; }
        }

        #endregion
    }
}

/*
 * Provides a DataGridView column whose cells are AdvancedGridTextButtonCell instances, with one
 * button-click handler set on the column. The column keeps that handler in a field and pushes it
 * onto the cell template, both when the handler is set and when the template is replaced.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace TORLATIX.Core.UI
{
    public class AdvancedTextBoxColumn : DataGridViewColumn
    {
        public AdvancedTextBoxColumn()
            : base(new AdvancedGridTextButtonCell())
        {
        }

        private EventHandler<AdvancedTextButton.TextButtonEventArgs> buttonClickHandler;

        [Browsable(true)]
        public EventHandler<AdvancedTextButton.TextButtonEventArgs> ButtonClickHandler
        {
            get
            {
                return buttonClickHandler;
            }
            set
            {
                if (CellTemplate is AdvancedGridTextButtonCell cell)
                {
                    // A null value detaches the previously stored handler from the template
                    // instead of adding anything.
                    if (value != null)
                        cell.ButtonClickHandler += value;
                    else
                    {
                        if (buttonClickHandler != null)
                            cell.ButtonClickHandler -= buttonClickHandler;
                    }
                }
                buttonClickHandler = value;
            }
        }

        public override DataGridViewCell CellTemplate
        {
            get
            {
                return base.CellTemplate;
            }
            set
            {
                base.CellTemplate = value;

                // Copies the stored handler onto a newly assigned template, so the handler carries
                // over when the template is swapped.
                if (CellTemplate is AdvancedGridTextButtonCell cell)
                    cell.ButtonClickHandler = ButtonClickHandler;
            }
        }
    }
}

/*
 * Configures Infragistics UltraGrid and UltraCombo controls from a GridConfig: a shared base
 * layout, per-column visibility, read-only state, mandatory colors, display formats and input
 * masks, plus extra columns for validation icons and checkbox-based multiple selection.
 * UpdateColumns drives the per-column path: for each GridColumnInfo it calls UpdateColumn, which
 * stops at SetVisibility for hidden columns and otherwise applies formats, mandatory colors,
 * captions, order, width, value lists and alignment. UpdateEditColumn reuses that path with edit
 * set, which adds input masks and value limits. An empty-grid label is placed beside the grid and
 * kept centered and shown or hidden through the grid's SizeChanged event and the data source's
 * ListChanged event. Selection helpers read the MultipleAction checkbox column first and fall back
 * to the grid's selected rows.
 */
using TORLATIX.Core.UI.Model;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using ColumnStyle = Infragistics.Win.UltraWinGrid.ColumnStyle;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ValvaRia.SharedResources;

namespace TORLATIX.Core.UI.Infrastructure
{
    /// <summary>
    /// Stateless extension methods; the only static state is the translation key constant and the
    /// minimum date used for DateTime columns.
    /// </summary>
    public static class UltraGridExtensions
    {
        /// <summary>
        /// Passed as the context key to Translation.Txt, together with an English fallback text,
        /// for the group-by prompt and the empty-grid message.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.Core.UI.Infrastructure.UltraGridExtensions";

        public static void AddValidationColumn(this UltraGrid grid, DoubleClickCellEventHandler clickHandler)
        {
            // The column is created only once, and the double-click handler is removed before it
            // is added, so repeated calls keep a single subscription per handler.
            if (!grid.DisplayLayout.Bands[0].Columns.Exists("Validation"))
            {
                // The column is unbound, typed Image, and inserted at position 0 so it appears
                // first; the header shows only an icon and the column cannot be filtered, sorted
                // or picked in the column chooser.
                var col = grid.DisplayLayout.Bands[0].Columns.Insert(0, "Validation");
                col.DataType = typeof(Image);
                col.Header.Caption = string.Empty;
                col.Header.Appearance.Image = Resources.Icon16x16("data_validator");
                col.Header.Appearance.ImageHAlign = HAlign.Center;
                col.Header.Appearance.ImageVAlign = VAlign.Middle;
                col.Header.Appearance.ImageBackgroundStretchMargins = new ImageBackgroundStretchMargins(0, 0, 0, 0);
                col.CellAppearance.ImageHAlign = HAlign.Center;
                col.CellAppearance.ImageVAlign = VAlign.Middle;
                col.AllowRowFiltering = DefaultableBoolean.False;
                col.SortIndicator = SortIndicator.Disabled;
                col.ExcludeFromColumnChooser = ExcludeFromColumnChooser.True;
            }
            grid.DoubleClickCell -= clickHandler;
            grid.DoubleClickCell += clickHandler;
        }

        /// <summary>
        /// A null grid is ignored. The base layout is applied first, so the optional header color
        /// and font given here override it.
        /// </summary>
        public static void UpdateGridLayout(this UltraGrid grid, FontData font = null, Color? headerColor = null)
        {
            if (grid == null) return;
            grid.DisplayLayout.SetDisplayLayout();
            grid.UseOsThemes = DefaultableBoolean.True;
            grid.DisplayLayout.GroupByBox.Prompt = Translation.Txt(CLASS_NAME, "UltraGridGroupByBoxPrompt", "Drag a column header here to group by that column");
            if (headerColor != null)
            {
                grid.DisplayLayout.Override.HeaderAppearance.BackColor = (Color)headerColor;
                // The empty-grid label is only added when a header color is passed, so calls
                // without one leave the grid without the message.
                grid.AddEmptyGridMessage();
            }
            if (font != null)
                grid.DisplayLayout.SetFont(font);
        }

        /// <summary>
        /// Same sequence as UpdateGridLayout without the group-by prompt and without the empty-grid
        /// label.
        /// </summary>
        public static void UpdateUltraComboLayout(this UltraCombo combo, FontData font = null, Color? headerColor = null)
        {
            if (combo == null) return;
            combo.DisplayLayout.SetDisplayLayout();
            combo.UseOsThemes = DefaultableBoolean.True;

            if (headerColor != null)
                combo.DisplayLayout.Override.HeaderAppearance.BackColor = (Color)headerColor;

            if (font != null)
                combo.DisplayLayout.SetFont(font);
        }

        /// <summary>
        /// Copies each font property from the given FontData onto the layout's appearance one by
        /// one; the caller checks font for null before calling.
        /// </summary>
        private static void SetFont(this UltraGridLayout displayLaout, FontData font)
        {
            displayLaout.Appearance.FontData.Name = font.Name;
            displayLaout.Appearance.FontData.SizeInPoints = font.SizeInPoints;
            displayLaout.Appearance.FontData.Bold = font.Bold;
            displayLaout.Appearance.FontData.Italic = font.Italic;
            displayLaout.Appearance.FontData.Strikeout = font.Strikeout;
            displayLaout.Appearance.FontData.Underline = font.Underline;
        }

        /// <summary>
        /// Base layout shared by grids and combos: no adding or deleting rows, editing and
        /// filtering allowed, a cell click selects the whole row, a header click sorts by that one
        /// column, single row and column selection, and solid silver cell borders with ellipsis
        /// trimming.
        /// </summary>
        private static void SetDisplayLayout(this UltraGridLayout displayLayout)
        {
            displayLayout.AutoFitStyle = AutoFitStyle.ResizeAllColumns;
            displayLayout.Override.AllowAddNew = AllowAddNew.No;
            displayLayout.Override.AllowDelete = DefaultableBoolean.False;
            displayLayout.Override.AllowRowFiltering = DefaultableBoolean.True;
            displayLayout.Override.AllowUpdate = DefaultableBoolean.True;
            displayLayout.Override.CellClickAction = CellClickAction.RowSelect;
            displayLayout.Override.HeaderClickAction = HeaderClickAction.SortSingle;
            displayLayout.Override.HeaderStyle = HeaderStyle.WindowsXPCommand;
            displayLayout.Override.RowFilterMode = RowFilterMode.AllRowsInBand;
            displayLayout.Override.RowSizing = RowSizing.Free;
            displayLayout.Override.SelectTypeCell = SelectType.None;
            displayLayout.Override.SelectTypeCol = SelectType.Single;
            displayLayout.Override.SelectTypeRow = SelectType.Single;
            displayLayout.ScrollBounds = ScrollBounds.ScrollToLastItem;
            displayLayout.ScrollStyle = ScrollStyle.Immediate;
            displayLayout.Override.BorderStyleCell = UIElementBorderStyle.Solid;
            displayLayout.Override.BorderStyleRow = UIElementBorderStyle.Solid;
            displayLayout.Override.CellAppearance.BorderColor = Color.Silver;
            displayLayout.Override.CellAppearance.TextTrimming = TextTrimming.EllipsisCharacter;
            displayLayout.Override.CellPadding = 0;
            displayLayout.Appearance.BackColor = SystemColors.Window;
            displayLayout.Appearance.BorderColor = SystemColors.InactiveCaption;
        }

        /// <summary>
        /// With row numbers on, row selectors are shown 75 pixels wide with the visible row index
        /// right-aligned; otherwise row selectors are turned off entirely.
        /// </summary>
        private static void GridSetRowSelector(this UltraGridLayout displayLayout, bool showRowNumbersInsteadOfSortOrder = false)
        {
            // Common things for RowSelectors
            if (showRowNumbersInsteadOfSortOrder)
            {
                displayLayout.Override.RowSelectorWidth = 75;
                displayLayout.Override.RowSelectorNumberStyle = RowSelectorNumberStyle.VisibleIndex;
                displayLayout.Override.RowSelectorHeaderStyle = RowSelectorHeaderStyle.SeparateElement;
                // Color.FromArgb(0) has alpha 0, so the row selector header background is fully
                // transparent.
                displayLayout.Override.RowSelectorHeaderAppearance.BackColor = Color.FromArgb(0);
                displayLayout.Override.RowSelectorAppearance.TextHAlign = HAlign.Right;
                // The font size is only changed when the selector appearance already carries font
                // data.
                if (displayLayout.Override.RowSelectorAppearance.HasFontData)
                    displayLayout.Override.RowSelectorAppearance.FontData.SizeInPoints = 9f;
                displayLayout.Override.RowSelectors = DefaultableBoolean.True;
                // Clearing both data-changed images leaves the row selector showing the number
                // even after a row's data changes.
                displayLayout.RowSelectorImages.DataChangedImage = null;
                displayLayout.RowSelectorImages.ActiveAndDataChangedImage = null;
            }
            else
            {
                displayLayout.Override.RowSelectors = DefaultableBoolean.False;
            }
        }

        /// <summary>
        /// Walks config.Columns in order and looks up each grid column by its BoundColumn key, so
        /// every configured key is expected to exist in the band.
        /// </summary>
        public static void UpdateColumns(this UltraGridBand band, GridConfig config)
        {
            foreach (GridColumnInfo colParam in config.Columns)
            {
                UpdateColumn(band, band.Columns[colParam.BoundColumn], colParam, config);
            }
        }

        /// <summary>
        /// set visibility and display properties of individual DataGridColumns
        /// </summary>
        private static void UpdateColumn(UltraGridBand band, UltraGridColumn column,  GridColumnInfo columnInfo, GridConfig config, bool edit = false)
        {
            // Hidden columns only get their read-only state and Hidden flag; formats, captions,
            // widths and colors are left untouched for them.
            if (!SetVisibility(columnInfo, column, config))
            {
                return;
            }

            // set mask, displayformat and datatype
            SetDisplayAndInputFormat(columnInfo, column, edit);
            // Runs before the caption and header color steps, so the header color set below can
            // replace the mandatory header color.
            SetMandatory(columnInfo, column, config.ApplicationConfig);

            // Every shown column is resized over all rows of the band and can be filtered;
            // UpdateEditColumn turns filtering off again afterwards.
            column.AutoSizeMode = ColumnAutoSizeMode.AllRowsInBand;
            column.AllowRowFiltering = DefaultableBoolean.True;
            
            // caption
            column.Header.Appearance.TextHAlign = HAlign.Center;
            // The tooltip combines text and key, for example ToolTip "Length" and BoundColumn
            // "OBJ_Length" give "Length: (OBJ_Length)".
            column.Header.ToolTipText = columnInfo.ToolTip + ": (" + columnInfo.BoundColumn + ")";
            column.Header.Caption = columnInfo.Caption;

            // column order
            if (columnInfo.Ordinal >= 0)
                column.Header.VisiblePosition = columnInfo.Ordinal;

            // Because this runs after SetMandatory, a configured grid header color replaces the
            // mandatory or column-specific header color, while the tinted cell background stays.
            if (config.HeaderColor != null)
                column.Header.Appearance.BackColor = (Color)config.HeaderColor;

            // width
            column.Width = columnInfo.Width;

            // Value List
            if (columnInfo.ValueList != null && !columnInfo.IsReferenceSelection)
            {
                // Attach the value list to the layout's value lists collection
                band.Layout.ValueLists.Add(columnInfo.ValueList);

                // Set the Column's style so an editor with a dropdown is used. 
                column.Style = columnInfo.ControlType == BaseInputType.ComboBox ? ColumnStyle.DropDownList : ColumnStyle.DropDown;
                // Set the Column's ValueList propert to the value list created above
                if (column.Key != "INS_InspectionDir" || column.ValueList == null)
                {
                    // For the INS_InspectionDir column an already assigned value list is kept; for
                    // every other key the configured list replaces it. The value list is still
                    // added to the layout collection in both cases.
                    column.ValueList = columnInfo.ValueList;
                }
            }

            // Image columns are drawn as centered pictures; this runs after the value list step,
            // so it replaces any dropdown style set there.
            if (columnInfo.TemplateType == typeof(Image))
            {
                column.Style = ColumnStyle.Image;
                column.CellAppearance.ImageHAlign = HAlign.Center;
                column.CellAppearance.ImageVAlign = VAlign.Middle;
            }

            // Center wins over right; with neither flag only the header is left-aligned and the
            // cell keeps its default alignment, replacing the centered header set above.
            if (columnInfo.AlignCenter)
            {
                column.Header.Appearance.TextHAlign = HAlign.Center;
                column.CellAppearance.TextHAlign = HAlign.Center;
            }
            else if (columnInfo.AlignRight)
            {
                column.Header.Appearance.TextHAlign = HAlign.Right;
                column.CellAppearance.TextHAlign = HAlign.Right;
            }
            else
            {
                column.Header.Appearance.TextHAlign = HAlign.Left;
            }
        }

        /// <summary>
        /// Returns true when the column stays visible. Columns shown as row numbers hide their
        /// _SortOrder column; all others follow the user's permissions.
        /// </summary>
        private static bool SetVisibility(GridColumnInfo columnInfo, UltraGridColumn column, GridConfig config)
        {
            //set columns readonly
            if (columnInfo.ReadOnly || config.ForceReadOnly)
            {
                // The key is upper-cased and matched by substring, so "Obs_RateValue" or
                // "XYZ_WORKSTATUS" stay editable even when the column or the whole config is
                // read-only.
                var key = columnInfo.BoundColumn.ToUpperInvariant();
                if(!new List<string>{"OBS_RATEVALUE", "_GAEBSTATUS", "_WORKSTATUS", "_WORKGROUP_REF", "_WORKPROC_REF", "OBJ_NUMBER", "OBJ_FROMMAP"}.Any(x=>key.Contains(x)))
                    column.CellActivation = Activation.NoEdit;
            }
            // set visibility
            if (config.ShowRowNumbersInsteadOfSortOrder && columnInfo.BoundColumn.EndsWith("_SortOrder"))
                column.Hidden = true;
            else
                column.Hidden = !IsVisibleToCurrentUser(columnInfo, config.UserPermissions);
            
            // UpdateColumn uses this result to stop early for hidden columns.
            return !column.Hidden;
        }

        /// <summary>
        /// Both colors are reset first, so calling this again on the same column removes a
        /// mandatory color left from an earlier config.
        /// </summary>
        private static void SetMandatory(GridColumnInfo columnInfo, UltraGridColumn column, BaseConfig config)
        {
            // In any case clear header AND cell backcolor
            column.Header.Appearance.BackColor = Color.Empty;
            column.CellAppearance.BackColor = Color.Empty;
            // There are columns where the header is mandatory but NOT
            // for each cell (e.g. PIC_OperatorName, SEW_QmManager)

            // set mandatory columns color
            if (columnInfo.Mandatory)
            {
                // A missing config, a missing setting or a blank value all fall back to "Yellow";
                // the string is turned into a Color by CoreLib.ToColor.
                var hex = config?.GetFirstSettingString("GeneralColors_RequiredFields", "Yellow") ?? "Yellow";
                if (string.IsNullOrWhiteSpace(hex))
                    hex = "Yellow";
                column.Header.Appearance.BackColor = CoreLib.ToColor(hex);
                // Cells get the header color at alpha 80 of 255, so mandatory cells show a light
                // tint of the header color.
                column.CellAppearance.BackColor = Color.FromArgb(80, column.Header.Appearance.BackColor);
            }
            // A column-specific back color replaces only the header color; the mandatory cell tint
            // set above is kept.
            if (columnInfo.BackColor != Color.Empty)
                column.Header.Appearance.BackColor = columnInfo.BackColor;

            if (columnInfo.ForeColor != Color.Empty)
                column.Header.Appearance.ForeColor = columnInfo.ForeColor;
        }

        /// <summary>
        /// Only the first band is touched; child bands keep their columns visible.
        /// </summary>
        public static void HideAllColumns(this UltraGrid grid)
        {
            foreach (UltraGridColumn column in grid.DisplayLayout.Bands[0].Columns)
                column.Hidden = true;
        }

        /// <summary>
        /// A null grid is ignored; every column of the first band gets the same header background.
        /// </summary>
        public static void SetColumnHeadersBackColor(this UltraGrid grid, Color color)
        {
            if (grid == null) return;
            foreach (UltraGridColumn column in grid.DisplayLayout.Bands[0].Columns)
            {
                column.Header.Appearance.BackColor = color;
            }
        }

        /// <summary>
        /// Nehme die Farbe in der ersten Spalte falls vorhanden, sonst leere Farbe
        /// </summary>
        public static Color GetFirstColumnHeaderBackColor(this UltraGrid grid)
        {
            // Returns Color.Empty when the first band has no columns.
            return grid.DisplayLayout.Bands[0].Columns.Cast<UltraGridColumn>().FirstOrDefault()?.Header.Appearance.BackColor ?? Color.Empty;
        }

        /// <summary>
        /// Column settings are applied before the row selector, both driven by the same
        /// ShowRowNumbersInsteadOfSortOrder flag that also hides _SortOrder columns.
        /// </summary>
        public static void UpdateColumns(this UltraGrid grid, GridConfig config)
        {
            grid.DisplayLayout.Bands[0].UpdateColumns(config);
            grid.DisplayLayout.GridSetRowSelector(config.ShowRowNumbersInsteadOfSortOrder);
        }

        public static void UpdateColumns(this UltraCombo combo, GridConfig config)
        {
            combo.DisplayLayout.Bands[0].UpdateColumns(config);
            combo.DisplayLayout.GridSetRowSelector(config.ShowRowNumbersInsteadOfSortOrder);
        }
        
        /// <summary>
        /// A GroupLevel of null or 0, or a permission value of 9, falls back to the column's own
        /// Visible flag. Otherwise visibility comes only from the bitmask test between GroupLevel
        /// and the mask built from the permission value.
        /// </summary>
        private static bool IsVisibleToCurrentUser(GridColumnInfo columnInfo, int userPermissions)
        {
            if (columnInfo.GroupLevel == null || columnInfo.GroupLevel == 0 || userPermissions == 9)
            {
                // Sysadmin sees everything
                return columnInfo.Visible;
            }
            return CoreLib.BitMaskTest(columnInfo.GroupLevel, CoreLib.BitMask_int(userPermissions));
        }

        /// <summary>
        /// Prepares a single column for an edit view: the shared column path runs with edit set, so
        /// input masks, lengths and value limits are added.
        /// </summary>
        public static void UpdateEditColumn(this UltraGrid grid, UltraGridBand band, UltraGridColumn column, GridColumnInfo columnInfo, GridConfig config)
        {
            UpdateColumn(band, column, columnInfo, config, edit: true);

            // These settings run last and replace what UpdateColumn set: filtering is off,
            // activation follows only ReadOnly, and any activation chosen there is overwritten.
            column.AllowRowFiltering = DefaultableBoolean.False;
            if (columnInfo.ReadOnly)
                column.CellActivation = Activation.Disabled;
            else
                column.CellActivation = Activation.AllowEdit;
            // The width is half the grid's width at the time of the call, for example 300 pixels
            // for a 600 pixel grid; later resizing does not change it.
            column.Width = grid.Width / 2;
        }
        
        /// <summary>
        /// The display format is applied in all cases; the input mask only in edit mode, where it
        /// can reuse the display format.
        /// </summary>
        private static void SetDisplayAndInputFormat(GridColumnInfo columnInfo, UltraGridColumn column, bool edit)
        {
            var displayFormat = SetDisplayFormat(columnInfo, column, edit);

            // set input mask
            if (edit)
                SetInputFormat(columnInfo, column, displayFormat);
        }

        /// <summary>
        /// Returns the stripped format string or null, which SetInputFormat uses to decide whether
        /// the mask also becomes the format.
        /// </summary>
        private static string SetDisplayFormat(GridColumnInfo columnInfo, UltraGridColumn column, bool edit)
        {
            var format = columnInfo.DisplayFormat;

            if (format != null)
            {
                // A composite format such as "{0:#,##0.00}" becomes "#,##0.00" by removing the
                // "{0:" prefix and every "}".
                format = columnInfo.DisplayFormat.Replace("{0:", "").Replace("}", "");
                column.Format = format;
            }

            // if column not read only set edit style
            if (!columnInfo.ReadOnly)
            {
                // Editor styles are only set for editable columns; read-only columns keep the
                // default editor.
                switch (columnInfo.ControlType)
                {
                    // create a control button for 
                    // file picker
                    // multi line 
                    case BaseInputType.FilePicker:
                        if (edit)
                        {
                            // In edit mode a file picker cell cannot be typed into and shows an
                            // edit button at all times.
                            column.CellActivation = Activation.Disabled;
                            column.Style = ColumnStyle.EditButton;
                            column.ButtonDisplayStyle = Infragistics.Win.UltraWinGrid.ButtonDisplayStyle.Always;
                        }
                        break;

                    case BaseInputType.ComboText:
                        column.Style = ColumnStyle.DropDown;
                        break;

                    case BaseInputType.MultiLineTextBox:
                        // Multi-line text columns get a text editor with a ".." button on the
                        // right and allow several lines per cell.
                        var editorButton = new EditorButton { Text = ".." };
                        var textEditorWithButton = new UltraTextEditor();
                        textEditorWithButton.ButtonsRight.Add(editorButton);
                        column.Style = ColumnStyle.DropDownValidate;
                        column.EditorComponent = textEditorWithButton;
                        column.CellMultiLine = DefaultableBoolean.True;
                        break;

                    default:
                        break;
                }
            }
            return format;
        }

        /// <summary>
        /// Chooses a mask from InputFormat first, then by the column's data type; bool columns get
        /// no mask and are edited with a single click instead.
        /// </summary>
        private static void SetInputFormat(GridColumnInfo columnInfo, UltraGridColumn column, string displayFormat)
        {
            string inputMask = null;

            if (columnInfo.TemplateType != typeof(Image))
            {
                // set an input mask depending on data type and set display format

                //Typerecognition
                if (!string.IsNullOrEmpty(columnInfo.InputFormat))
                {  
                    // set custom format if configured
                    inputMask = columnInfo.InputFormat;
                    // Digit zeros in a custom format become nines, for example "000" turns into
                    // "999".
                    if (inputMask.Contains("0"))
                        inputMask = inputMask.Replace("0", "9");
                }
                else if (columnInfo.TemplateType == typeof(bool))
                {
                    column.CellClickAction = CellClickAction.Edit;
                }
                else if (columnInfo.TemplateType == typeof(int))
                {
                    // Integer columns use a numeric mask with zero decimal places; it still
                    // contains a dot, so it later gets the {LOC} prefix.
                    inputMask = "{double:-10.0}";
                }
                else if (columnInfo.TemplateType == typeof(decimal))
                {
                    if (columnInfo.Precision != null)
                    {
                        // With precision 3 the mask is "{double:-10.3}", and a display format of
                        // "#,##0.00" becomes "#,##0.000"; with precision 0 it becomes "#,##0".
                        inputMask = "{double:-10." + columnInfo.Precision + "}";
                        if (displayFormat == "#,##0.00")
                        {
                            if(columnInfo.Precision == 0)
                                column.Format = "#,##0";
                            else
                                column.Format = "#,##0." + new string('0', columnInfo.Precision.Value);
                        }
                    }
                    else
                    {
                        // Decimal columns without precision default to two decimal places.
                        inputMask = "{double:-10.2}";
                    }
                }
                else if (columnInfo.TemplateType == typeof(DateTime))
                {
                    inputMask = "{date}";
                }
                else if (columnInfo.TemplateType == typeof(TimeSpan))
                {
                    inputMask = "{time}";
                }

                // Custom for years (they are chars in the database because of no valid date possible)
                if (inputMask != null)
                {
                    // A custom format of "YYYY" or "JJJJ" in any case, with surrounding spaces,
                    // becomes a four-digit mask shown as a year.
                    if (inputMask.Trim().ToUpperInvariant() == "YYYY" || inputMask.Trim().ToUpperInvariant() == "JJJJ")
                    {
                        inputMask = "9999";
                        column.Format = "yyyy";
                    }
                }

                if (inputMask != null)
                {
                    // Set the mask in the column.MaskInput property
                    column.MaskInput = inputMask.ToLowerInvariant();

                    // if numbers then LOC
                    if (column.MaskInput.Contains(".") || column.MaskInput.Contains(","))
                    {
                        // Masks with a dot or comma are prefixed with {LOC}, for example
                        // "{LOC}{double:-10.2}".
                        column.MaskInput = "{LOC}" + column.MaskInput;
                    }

                    // edit mode
                    if (displayFormat == null)
                        column.Format = inputMask;
                }
            }

            // Length limits are only applied to string columns whose editor is exactly
            // EditorWithText, not a subclass.
            if (columnInfo.TemplateType == typeof(string) && column.Editor.GetType() == typeof(EditorWithText))
            {
                if (columnInfo.MaxLength != null)
                    column.MaxLength = (int)columnInfo.MaxLength;

                // MinLength is set when there is no maximum or when it does not exceed the
                // maximum; MaxLength 10 with MinLength 12 leaves MinLength unset.
                if (columnInfo.MinLength != null && (column.MaxLength < 1 || (column.MaxLength > 0 && columnInfo.MinLength <= column.MaxLength)))
                    column.MinLength = (int)columnInfo.MinLength;
            }
            
            if (column.DataType == typeof(DateTime) ||
                column.DataType == typeof(DateTime?))
            {
                // Every DateTime column, nullable or not, gets _minDateRequired as its lowest
                // value; a configured RangeFrom below may replace it.
                column.MinValue = _minDateRequired;
            }

            // set allowed min/max values
            if (columnInfo.RangeFrom != columnInfo.RangeTo)
            {
                // Equal bounds mean no range. A bound at double.MinValue or double.MaxValue is
                // treated as open and not set.
                if (columnInfo.RangeFrom > double.MinValue)
                    column.MinValue = columnInfo.RangeFrom;

                if (columnInfo.RangeTo < double.MaxValue)
                    column.MaxValue = columnInfo.RangeTo;
            }
        }

        /// <summary>
        /// Creates the "lblNoRecords" label beside the grid; its visibility and position are only
        /// kept up to date when the grid's data source is an IBindingList.
        /// </summary>
        public static void AddEmptyGridMessage(this UltraGrid grid)
        {
            var label = new Label
            {
                AutoSize = true,
                BackColor = grid.DisplayLayout.Appearance.BackColor,
                Font = new Font("Microsoft Sans Serif", 10.2F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0))),
                ForeColor = SystemColors.ControlDarkDark,
                Name = "lblNoRecords",
                TabIndex = 0,
                Text = Translation.Txt(CLASS_NAME, "NoRecords", "No data present")
            };

            // Row actions have an own container and all other actions a TableLayoutPanel so it must be addes to the grandparent layoutpanel
            // This is for correct trayicon (more than one control added to traylayout is not possible)
            if (grid.IsActionGrid())
            {
                // Action grids sit in a TableLayoutPanel inside an ActionGrid, so the label goes
                // to the ActionGrid; GetNoTextLabel searches the same container.
                grid.Parent.Parent.Controls.Add(label);
            }
            else
                grid.Parent.Controls.Add(label);

            // Brought to the front so the label is drawn over the grid it sits on.
            label.BringToFront();
            
            if (grid.DataSource is IBindingList list)
            {
                // On each list change the label is shown when the list is empty; from another
                // thread the update is posted to the label's UI thread with BeginInvoke.
                list.ListChanged += (s,e) =>
                {
                    if (label.InvokeRequired)
                        label.BeginInvoke(new Action(() => SetVisibility(label, list.Count < 1)));
                    else
                        SetVisibility(label, list.Count < 1);
                };

                // The label is centered once now and again on every resize of the grid.
                grid.SizeChanged += Grid_SizeChanged;
                Grid_SizeChanged(grid, new EventArgs());

                // Initial state from the grid's current row count.
                label.Visible = grid.Rows.Count < 1;
                    
            }
        }

        /// <summary>
        /// Small helper so the ListChanged handler can pass one call to BeginInvoke.
        /// </summary>
        private static void SetVisibility(Control control, bool isVisible)
        {
            control.Visible = isVisible;
        }

        public static bool IsActionGrid(this UltraGrid grid)
        {
            // True only for the grid, TableLayoutPanel, ActionGrid nesting; AddEmptyGridMessage
            // and GetNoTextLabel both rely on it.
            return grid.Parent is TableLayoutPanel && grid.Parent.Parent is ActionGrid;
        }

        /// <summary>
        /// Creates the checkbox column once at position 0 and then only shows or hides it; hiding
        /// it also ends multiple action mode as seen by IsMultipleActionMode.
        /// </summary>
        public static void SwitchMultipleActionColumn(this UltraGrid grid, bool show)
        {
            if (!grid.DisplayLayout.Bands[0].Columns.Exists("MultipleAction"))
            {
                var col = grid.DisplayLayout.Bands[0].Columns.Insert(0, "MultipleAction");
                col.DataType = typeof(bool);
                col.Header.Caption = "";
                col.Header.CheckBoxAlignment = HeaderCheckBoxAlignment.Center;
                // The header checkbox is synchronized with the rows collection, so checking it
                // sets the checkbox of the rows.
                col.Header.CheckBoxSynchronization = HeaderCheckBoxSynchronization.RowsCollection;
                col.Header.CheckBoxVisibility = HeaderCheckBoxVisibility.Always;
                col.Width = 10;
                col.AllowRowFiltering = DefaultableBoolean.False;
                col.SortIndicator = SortIndicator.Disabled;
                col.ExcludeFromColumnChooser = ExcludeFromColumnChooser.True;
            }
            grid.DisplayLayout.Bands[0].Columns["MultipleAction"].Hidden = !show;

            // The ClickCell handler is removed before it is added, so repeated calls keep a single
            // handler and each click toggles the checkbox once.
            grid.ClickCell -= MultipleActionCell_Click;
            // The handler toggles the checkbox even when the column is hidden, as long as the
            // clicked cell belongs to MultipleAction.
            grid.ClickCell += MultipleActionCell_Click;
        }

        private static void MultipleActionCell_Click(object sender, ClickCellEventArgs e)
        {
            // The cast expects the cell to hold a bool; each click flips it, true to false and
            // false to true.
            if (e.Cell.Column.Key == "MultipleAction")
                e.Cell.Value = !(bool)e.Cell.Value;
        }

        public static bool IsMultipleActionMode(this UltraGrid grid)
        {
            // Multiple action mode means the column exists and is currently shown.
            return grid.DisplayLayout.Bands[0].Columns.Exists("MultipleAction") && !grid.DisplayLayout.Bands[0].Columns["MultipleAction"].Hidden;
        }

        public static bool IsAnyMultipleSelection(this UltraGrid grid)
        {
            if (grid.IsMultipleActionMode())
            {
                // Only filtered-in rows that are not group-by rows are checked, so rows hidden by
                // a filter never count as selected.
                return grid.Rows.GetFilteredInNonGroupByRows().Any(row => (bool)row.Cells["MultipleAction"].Value);

            }
            return false;
        }

        public static List<T> GetMultipleSelected<T>(this UltraGrid grid) where T : class
        {
            if (grid.IsMultipleActionMode())
            {
                // Checked rows win; when none are checked the grid's selected rows are used, and
                // with neither the result is an empty list.
                var result = grid.Rows.GetFilteredInNonGroupByRows().Where(row => (bool)row.Cells["MultipleAction"].Value).Select(row => (T)row.ListObject).ToList();
                if(result.Count > 0)
                    return result;
            }
            if (grid.Selected.Rows.Count > 0)
            {
                // Every selected row's bound object is cast to T, so all rows must be bound to T.
                var result = grid.Selected.Rows.All.Select(t => ((UltraGridRow)t).ListObject).Cast<T>().ToList();
                return result;
            }
            return new List<T>();
        }

        public static UltraGrid TryMultipleSelect<T>(this UltraGrid grid, Predicate<T> predicate, bool unselect = false) where T : class
        {
            // Both arguments are required; the check box column is only changed in multiple action
            // mode, and the grid is returned for chaining.
            if (grid == null || predicate == null)
                throw new ArgumentNullException();
            if (grid.IsMultipleActionMode())
            {
                var list = grid.Rows.GetFilteredInNonGroupByRows().Where(row => predicate((T)row.ListObject))?.ToList();
                // Matching rows are checked, or unchecked when unselect is true; non-matching rows
                // keep their state.
                list?.ForEach(row => row.Cells["MultipleAction"].Value = !unselect);
            }
            return grid;
        }

        public static UltraGrid UnselectAllMultipleSelected(this UltraGrid grid)
        {
            if (grid == null)
                throw new ArgumentNullException();
            if (grid.IsMultipleActionMode())
            {
                // Clears the checkbox on every filtered-in row; rows hidden by a filter keep their
                // checked state.
                var list = grid.Rows.GetFilteredInNonGroupByRows()?.ToList();
                list?.ForEach(row => row.Cells["MultipleAction"].Value = false);
            }
            return grid;
        }

        /// <summary>
        /// Returns the bound object of the first selected row, or null when no row is selected.
        /// </summary>
        public static T GetSelected<T>(this UltraGrid grid) where T : class
        {
            if (grid.Selected.Rows.Count > 0)
            {
                var item = (T)grid.Selected.Rows[0].ListObject;
                return item;
            }
            return default(T);
        }

        /// <summary>
        /// Get the columninfo config from a ultragrid that is databound with a GridModelBindingList
        /// </summary>
        public static bool TryGetColumn<T>(this UltraGrid grid, string key, out GridColumnInfo columnInfo) where T : IBaseGridRowModel
        {
            // The data source must be null or a GridModelBindingList<T>; a null source returns
            // false with a default columnInfo.
            var list = (GridModelBindingList<T>) grid.DataSource;
            if (list == null)
            {
                columnInfo = default(GridColumnInfo);
                return false;
            }
            // Matches BoundColumn exactly and case-sensitively; the first match is returned.
            columnInfo = list.Columns.FirstOrDefault(col => col.BoundColumn == key);
            return columnInfo != null;
        }
        
        /// <summary>
        /// Set the record color of the grid to a given color. Color has to have a brightness of around 70% in order for the text to be in the center of contrast.
        /// </summary>
        public static void SetSelectedRecordStyle(this UltraGrid grid, Color? selectedRowColor = null)
        {
            // Without a color a default light color is used; its brightness is (227 + 142) / 2 /
            // 255, about 0.72, so the text becomes white.
            if (selectedRowColor == null)
                selectedRowColor = Color.FromArgb(142, 180, 227);
                
            // Active row highlighting is turned off, so only selected rows get the selected
            // colors.
            grid.DisplayLayout.Bands[0].Override.ActiveAppearancesEnabled = DefaultableBoolean.False;
            grid.DisplayLayout.Bands[0].Override.SelectedAppearancesEnabled = DefaultableBoolean.True;
            grid.DisplayLayout.Bands[0].Override.SelectedRowAppearance.BackColor = (Color)selectedRowColor;

            // GetBrightness returns the HSL lightness from 0 to 1; below 0.75 the text is white
            // and disabled text gray, otherwise black and dark gray.
            var brightness = selectedRowColor.Value.GetBrightness();
            grid.DisplayLayout.Bands[0].Override.SelectedRowAppearance.ForeColor = brightness < 0.75 ? Color.White : Color.Black;
            grid.DisplayLayout.Bands[0].Override.SelectedRowAppearance.ForeColorDisabled = brightness < 0.75 ? Color.Gray : Color.DarkGray;
        }

        /// <summary>
        /// Set the record color of the combo to a given color. Color has to have a brightness of around 70% in order for the text to be in the center of contrast.
        /// </summary>
        public static void SetSelectedRecordStyle(this UltraCombo combo, Color? selectedRowColor = null)
        {
            if (selectedRowColor == null)
                selectedRowColor = Color.FromArgb(142, 180, 227);
                
            // Same as the grid version but without setting a disabled text color.
            combo.DisplayLayout.Bands[0].Override.ActiveAppearancesEnabled = DefaultableBoolean.False;
            combo.DisplayLayout.Bands[0].Override.SelectedAppearancesEnabled = DefaultableBoolean.True;
            combo.DisplayLayout.Bands[0].Override.SelectedRowAppearance.BackColor = (Color)selectedRowColor;

            var brightness = selectedRowColor.Value.GetBrightness();
            combo.DisplayLayout.Bands[0].Override.SelectedRowAppearance.ForeColor = brightness < 0.75 ? Color.White : Color.Black;
        }

        /// <summary>
        /// Set the position of the no record found message to be centered inside the grid when the grid is resized
        /// </summary>
        private static void Grid_SizeChanged(object sender, EventArgs e)
        {
            // The label is looked up again on each resize; the grid must already have one from
            // AddEmptyGridMessage.
            var grid = (UltraGrid)sender;
            var noText = GetNoTextLabel(grid);
        
            // Centers the label horizontally over the grid, for example grid X 10, width 400 and
            // label width 100 give x = 10 + 200 - 50 = 160; the label's top sits at the grid's
            // vertical middle.
            int x = grid.Location.X + (grid.Width/2 - noText.Width/2);
            int y = grid.Location.Y + grid.Height/2;

            noText.Location = new Point(x,y);
        }

        private static Label GetNoTextLabel(UltraGrid grid)
        {
            if (grid.IsActionGrid())
            {
                // Only direct children of the container are searched, and the first control named
                // "lblNoRecords" is taken.
                return (Label)grid.Parent.Parent.Controls.Find("lblNoRecords", false)[0];
            }
            return (Label) grid.Parent.Controls.Find("lblNoRecords", false)[0];
        }

        public static bool IsFilterActive(this UltraGrid grid)
        {
            // True when any column filter of the first band has at least one condition.
            return grid.DisplayLayout.Bands[0].ColumnFilters.All.Any(x => ((ColumnFilter)x).FilterConditions.Count > 0);
        }

        public static bool IsSortingActive(this UltraGrid grid)
        {
            // True when the first band has at least one sorted column.
            return grid.DisplayLayout.Bands[0].SortedColumns.Count > 0;
        }

        /// <summary>
        /// Lower bound applied as MinValue to DateTime columns in SetInputFormat.
        /// </summary>
        private static DateTime _minDateRequired = new DateTime(1753, 1, 1);

        /// <summary>
        /// Each Font flag maps to True or False, never Default, so a later SetFont copies every
        /// flag explicitly.
        /// </summary>
        public static FontData ToFontData(this Font sysDrawingFont)
        {
            return new FontData
            {
                Name = sysDrawingFont.Name,
                SizeInPoints = sysDrawingFont.SizeInPoints,
                Bold = sysDrawingFont.Bold ? DefaultableBoolean.True : DefaultableBoolean.False,
                Italic = sysDrawingFont.Italic ? DefaultableBoolean.True : DefaultableBoolean.False,
                Underline = sysDrawingFont.Underline ? DefaultableBoolean.True : DefaultableBoolean.False,
                Strikeout = sysDrawingFont.Strikeout ? DefaultableBoolean.True : DefaultableBoolean.False,
            };
        }

        /// <summary>
        /// Does nothing when the first band has no OBJ_FlowDir column; otherwise the values 1 and 2
        /// are shown as their icons and picked from a dropdown list.
        /// </summary>
        public static void SetFlowDirValueList(this UltraGrid grid)
        {
            var band = grid.DisplayLayout.Bands[0];
            if (!band.Columns.Exists("OBJ_FlowDir"))
                return;

            // Create the value list
            var valuelist = new ValueList();

            // Add an image to each of the items
            var image = new ValueListItem(1) { Appearance = { Image = Resources.MultimediaIcon16x16("FlowDir1") } };
            // Data values 1 and 2 map to the FlowDir1 and FlowDir2 icons; any other value has no
            // item in the list.
            valuelist.ValueListItems.Add(image);

            // Each call builds and adds a new ValueList to the layout and assigns it to the
            // column.
            image = new ValueListItem(2) { Appearance = { Image = Resources.MultimediaIcon16x16("FlowDir2") } };
            valuelist.ValueListItems.Add(image);

            // Show images only
            valuelist.DisplayStyle = ValueListDisplayStyle.Picture;

            // Attach the value list to the layout's value lists collection
            band.Layout.ValueLists.Add(valuelist);

            // Get the column object using its key
            var column = band.Columns["OBJ_FlowDir"];

            // Set the Column's style so an editor with a dropdown is used.
            column.Style = ColumnStyle.DropDownList;

            // Set the Column's ValueList propert to the value list created above
            column.ValueList = valuelist;
        }
    }
}

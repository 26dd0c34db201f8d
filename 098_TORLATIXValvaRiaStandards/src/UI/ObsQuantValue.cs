/*
 * Builds one observation entry field as WinForms controls and keeps its value in three parallel
 * forms: the raw stored value, the display text and the internal list value. A caller sets
 * Parameter1 and optionally Parameter2, then either calls Create with a CatalogProfile to build a
 * label, text box, masked box, combo box, check box or clock, or calls Bind to attach a control
 * made elsewhere. Control events flow into Control_ItemChanged, which reads the control, updates
 * the values, raises ItemChanged and forwards the text to a bound MemoHandler. Preset and SetValue
 * push values the other way, and Reset and Clear empty them. m_notifyChanges gates the event
 * handler so that changes made by the code are not taken as user edits.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using static TORLATIX.ValvaRia.Standards.ValvaRiaStandards;

namespace TORLATIX.ValvaRia.Standards.UI
{
    [ComVisible(false)]
    [DefaultProperty("ToString")]
    public class ObsQuantValue
    {
		public static Color SELECTED_COLOR = Color.White;
		public static Color DESELECTED_COLOR = Color.LightGray;

		/// <summary>
		/// Label background for optional fields; CreateLabel uses MANDATORY_COLOR instead when
		/// Param.Mandatory is set.
		/// </summary>
		public static Color LABEL_COLOR = Color.LightBlue;
		public static Color MANDATORY_COLOR = System.Drawing.Color.PaleGoldenrod;

		/// <summary>
		/// Joins the mnemonic letter to the caption in label and check box texts, giving text such
		/// as "Q: Depth".
		/// </summary>
		public static String SHORTCUT_DELIM = ":";

		public static int SHORTCUT_F1 = 112;
		public static int SHORTCUT_F9 = 120;
		public static int SHORTCUT_F10 = 120;
		public static int SHORTCUT_F11 = 121;
		public static int SHORTCUT_F12 = 122;

		public static char SHORTCUT_NUM0 = '0';
		public static char SHORTCUT_NUM1 = '1';
		public static char SHORTCUT_NUM9 = '9';
		public static char SHORTCUT_CODECLASS = 'L';
		public static char SHORTCUT_BASECODE = 'B';
		public static char SHORTCUT_EXTENSION1 = 'E';
		public static char SHORTCUT_EXTENSION2 = 'X';
		public static char SHORTCUT_QUANT1 = 'Q';
		public static char SHORTCUT_QUANT2 = 'U';
		public static char SHORTCUT_QUANT3 = 'A';
		public static char SHORTCUT_CD = 'D';
		public static char SHORTCUT_AJ = 'J';
		public static char SHORTCUT_CHAR1 = 'H';
		public static char SHORTCUT_CHAR2 = 'F';
		public static char SHORTCUT_OTHER1 = 'O';
		public static char SHORTCUT_OTHER2 = 'G';
		public static char SHORTCUT_OTHER3 = 'H';
		public static char SHORTCUT_CLOCK = 'C';
		public static char SHORTCUT_MEMO = 'M';
		public static char SHORTCUT_TREE = 'T';
		public static char SHORTCUT_REMARKS = 'R';

		/// <summary>
		/// Set only by Bind when a memo is passed; when non-null, every committed change is written
		/// into it and back into the control.
		/// </summary>
		private MemoHandler m_memoHandler = null;

		/// <summary>
		/// CheckValue applies the range check only when the two bounds differ, so Create sets both
		/// to 0 when Param.Length is positive, which turns the check off.
		/// </summary>
		private double m_minValue = 0.0;
		private double m_maxValue = 0.0;

		/// <summary>
		/// Decides which control Create builds, which letter Mnemonic returns, and which flag
		/// ItemChanged reports.
		/// </summary>
		private ObsEntryTypeFlag m_quantType = ObsEntryTypeFlag.None;
		/// <summary>
		/// A flag set: Create ORs Translated, Unlimited, CntrAddOn and ListAddOn onto ComboBox, so
		/// combo tests use &amp; while single kinds are tested with ==.
		/// </summary>
		private ObsControlType m_ctrlType = ObsControlType.Undefined;
		/// <summary>
		/// Default means "take Param.ClockType at Create"; any other value set through ClockType
		/// before Create overrides the parameter.
		/// </summary>
		private ObsClockType m_clockType = ObsClockType.Default;

		/// <summary>
		/// Raw value, such as a list item's ItemEx, a Point for clocks or a bool for the check box.
		/// </summary>
		private Object m_originalValue = null;
		private String m_textValue = "";
		/// <summary>
		/// Equals m_originalValue except for list selections, where it holds the item's Internal
		/// value.
		/// </summary>
		private Object m_internalValue = null;
		private decimal m_numericValue = 0;
		/// <summary>
		/// Written only by InitialText and Reset and exposed through TempValue; DisplayText leaves
		/// it alone.
		/// </summary>
		private String m_tempValue = "";
		/// <summary>
		/// Used by Preset when it is called with null.
		/// </summary>
		private Object m_presetValue = null;

		private bool m_inUse = false;

		/// <summary>
		/// m_param1 drives every control; m_param2 adds the minute list of a text clock or the
		/// linked second combo.
		/// </summary>
		private Param m_param1 = null;
		private Param m_param2 = null;
		/// <summary>
		/// Seeded by the constructor, replaced by the Parameter1 setter, extended by the Parameter2
		/// setter, and emptied by Reset.
		/// </summary>
		private String m_columnID = "";

		/// <summary>
		/// For a text clock this is a Panel whose children are the label, hour list and minute list
		/// at indexes 0, 1 and 2; several methods rely on that order.
		/// </summary>
		private Control m_control = null;
		private Label m_label = null;
		private NumericUpDown m_cntrAddOn = null;
		private ComboBox m_listAddOn = null;
		/// <summary>
		/// TypeFlags of the list class found by the last Create, or 0 when there was none.
		/// </summary>
		private long m_listTypeFlags = 0L;
		/// <summary>
		/// Comment flag of the last list item committed; cleared at the start of each handled
		/// change.
		/// </summary>
		private bool m_listItemCmnt = false;

		/// <summary>
		/// When false, Control_ItemChanged ignores control events; Reset uses it to clear controls
		/// silently.
		/// </summary>
		private bool m_notifyChanges = true;


		//
		// Constructor(s)...
		//
		public ObsQuantValue(ObsEntryTypeFlag quantType):base()
		{
			m_quantType = quantType;

		}

		//
		// Constructor(s)...
		//
		public ObsQuantValue(ObsEntryTypeFlag quantType, Object value, String columnID):this(quantType)
		{
			// Concatenating with "" turns a null value into "", so m_textValue is never null here;
			// m_internalValue is left null.
			m_originalValue = value;
			m_textValue = value + "";

			m_columnID = columnID;
		}


		/// <summary>
		/// Builds the label once and rebuilds its text on every call, so it needs m_param1 to be
		/// set.
		/// </summary>
		internal Label CreateLabel()
		{
			if (m_label == null)
			{
				m_label = new System.Windows.Forms.Label();
				m_label.Visible = false;

				m_label.Name = "lbl" + m_param1.Column_ID;
				m_label.AutoSize = false;
			}

			// Precision 2 gives "0.00"; with zero precision the empty format falls back to the
			// default ToString.
			String formatStr = "";
			// Substring needs Precision to be at most 12, so a Precision above 12 throws
			// ArgumentOutOfRangeException.
			if (m_param1.Precision > 0) formatStr = "0." + "000000000000".Substring(0, m_param1.Precision);

			String rangeStr = "";
			// RangeFrom 0, RangeTo 100 and Precision 1 give "0.0 .. 100.0"; when the bounds are
			// equal, a non-zero Length is shown instead.
			if (m_param1.RangeFrom != m_param1.RangeTo) rangeStr = m_param1.RangeFrom.ToString(formatStr) + " .. " + m_param1.RangeTo.ToString(formatStr);
			else
				if (m_param1.Length != 0) rangeStr = m_param1.Length + "";

			String unitsStr = "";
			if (!String.IsNullOrEmpty(m_param1.Unit))  unitsStr = m_param1.Unit + "";

			String rangeUnitsStr = "";
			// Trim drops the space before the unit, so range "0.0 .. 100.0" with unit "mm" gives "
			// [0.0 .. 100.0mm]", and the unit alone gives " [mm]".
			if (rangeStr != "" || unitsStr != "") rangeUnitsStr = " [" + rangeStr + (" " + unitsStr).Trim() + "]";

			// Resulting text looks like "Q: Depth [0.0 .. 100.0mm]   "; UseMnemonic makes an '&'
			// in the caption mark an access key.
			m_label.Text = Mnemonic() + SHORTCUT_DELIM + " " + m_param1.Caption + rangeUnitsStr + "   ";
			m_label.TextAlign = ContentAlignment.MiddleLeft;
			if (m_param1.Mandatory) m_label.BackColor = MANDATORY_COLOR; else m_label.BackColor = LABEL_COLOR;
			m_label.UseMnemonic = true;

			return m_label;
		}

		private String Mnemonic()
		{
			// Entry types not listed here return an empty string, so their label starts directly
			// with the delimiter; the three clock types share one letter.
			switch (m_quantType)
			{
				case ObsEntryTypeFlag.Quant1:      return "" + SHORTCUT_QUANT1;
				case ObsEntryTypeFlag.Quant2:      return "" + SHORTCUT_QUANT2;
				case ObsEntryTypeFlag.Quant3:      return "" + SHORTCUT_QUANT3;

				case ObsEntryTypeFlag.ContinuousDefect: return "" + SHORTCUT_CD;
				case ObsEntryTypeFlag.Char1:        return "" + SHORTCUT_CHAR1;
				case ObsEntryTypeFlag.Char2:        return "" + SHORTCUT_CHAR2;

				case ObsEntryTypeFlag.Other1:      return "" + SHORTCUT_OTHER1;
				case ObsEntryTypeFlag.Other2:      return "" + SHORTCUT_OTHER2;
				case ObsEntryTypeFlag.Other3:      return "" + SHORTCUT_OTHER2;

				case ObsEntryTypeFlag.AtJoint:     return "" + SHORTCUT_AJ;
				case ObsEntryTypeFlag.Clock:       return "" + SHORTCUT_CLOCK;
				case ObsEntryTypeFlag.Clock1:      return "" + SHORTCUT_CLOCK;
				case ObsEntryTypeFlag.Clock2:      return "" + SHORTCUT_CLOCK;
				case ObsEntryTypeFlag.Memo:        return "" + SHORTCUT_MEMO;

				case ObsEntryTypeFlag.Remarks:     return "" + SHORTCUT_REMARKS;
			}
			return "";
		}

		//
		// Basically we should also take into account "Flags" etc. but at this stage we are OK...
		//

		internal Control Create(CatalogProfile profile)
		{
			// Cleared first so that a rebuild without a list class does not keep the flags of an
			// earlier build.
			m_listTypeFlags = 0L;

			// When m_param1 is null nothing is built, and whatever m_control already held is
			// returned.
			if (m_param1 != null)
			{
				m_cntrAddOn = null;
				m_listAddOn = null;

				switch (m_quantType)
				{
					case ObsEntryTypeFlag.Clock:
					case ObsEntryTypeFlag.Clock1:
					case ObsEntryTypeFlag.Clock2:
					{
						m_control = null;
						// Once resolved, m_clockType keeps its value across later Create and Reset
						// calls.
						if (m_clockType == ObsClockType.Default) m_clockType = (ObsClockType)m_param1.ClockType;

						if (m_clockType == ObsClockType.Text)
						{
							// Makes the label child 0 of the panel, ahead of the hour and minute
							// lists.
							CreateLabel();

							Panel pnlClock = new Panel();
							pnlClock.Visible = false;

							pnlClock.Name = m_param1.Column_ID;
							pnlClock.AutoSize = false;
							pnlClock.BorderStyle = BorderStyle.None;
							// Label on the top half and the lists side by side below: a 200x40
							// panel gives a 200x20 label at (0,0), hour 100x20 at (0,22) and
							// minute 100x20 at (100,22).
							pnlClock.Resize += (sender, e) =>
							{
								int lineHeight = pnlClock.Height / 2;
								if (pnlClock.Controls.Count > 1)
								{
									pnlClock.Controls[0].Location = new Point(0, 0);
									pnlClock.Controls[0].Size = new Size(pnlClock.Width, lineHeight);
									pnlClock.Controls[1].Location = new Point(0, lineHeight + 2);
									pnlClock.Controls[1].Size = new Size(pnlClock.Width / 2, lineHeight);
									if (pnlClock.Controls.Count > 2)
									{
										pnlClock.Controls[2].Location = new Point(pnlClock.Width / 2, lineHeight + 2);
										pnlClock.Controls[2].Size = new Size(pnlClock.Width / 2, lineHeight);
									}
								}
							};

							ComboBox lstHour = new System.Windows.Forms.ComboBox();
							lstHour.Name = "lstHour" + m_param1.Column_ID;
							lstHour.DropDownStyle = ComboBoxStyle.DropDownList;

							// Without a list class the hour list has no data source, and only
							// Validated commits it.
							ListClass listClass = profile.ListClassByClassID(m_param1.ListClass_ID);
							if (listClass != null)
							{
								m_listTypeFlags = listClass.TypeFlags;

								lstHour.DataSource = listClass.ListItems(CatalogSortOrder.Default);
								lstHour.DisplayMember = ListItem.CAPTION_PROPERTY;
								// ValueMember decides what SetValue must pass as X for
								// SelectedValue to pick an hour: the caption for Codes lists, the
								// item key otherwise.
								if ((listClass.TypeFlags & (long)ListClassTypeFlag.Codes) > 0) lstHour.ValueMember = ListItem.CAPTION_PROPERTY;
								else lstHour.ValueMember =  CatalogRow.ITEM_PROPERTY;

								// Only Unlimited lists also commit on Validated; every found list
								// commits on selection change.
								if ((listClass.TypeFlags & (long)ListClassTypeFlag.Unlimited) == 0L) lstHour.DropDownStyle = ComboBoxStyle.DropDownList;
								else lstHour.Validated += (sender, e) => Control_ItemChanged(sender, e);

								//
								// Update también al seleccionar (siempre se pueden hacer modificaciones en el archivo nuevo)...
								//
								lstHour.SelectedIndexChanged += (sender, e) => Control_ItemChanged(sender, e);

							}
							else lstHour.Validated += (sender, e) => Control_ItemChanged(sender, e);

							// The order of these Add calls fixes the child indexes read by the
							// Resize handler, Reset, Control_ItemChanged and SetValue.
							pnlClock.Controls.Add(m_label);
							pnlClock.Controls.Add(lstHour);

							// Without m_param2 the panel has only label and hour, so the minute
							// stays -1 when read.
							if (m_param2 != null)
							{
								ComboBox lstMin = new System.Windows.Forms.ComboBox();
								lstMin.Name = "lstMin" + m_param2.Column_ID;
								lstMin.DropDownStyle = ComboBoxStyle.DropDownList;

								ListClass listClass2 = profile.ListClassByClassID(m_param2.ListClass_ID);
								if (listClass2 != null)
								{
									lstMin.DataSource = listClass2.ListItems(CatalogSortOrder.Default);
									lstMin.DisplayMember = ListItem.CAPTION_PROPERTY;
									if ((listClass2.TypeFlags & (long)ListClassTypeFlag.Codes) > 0) lstMin.ValueMember = ListItem.CAPTION_PROPERTY;
									else lstMin.ValueMember = CatalogRow.ITEM_PROPERTY;

									if ((listClass2.TypeFlags & (long)ListClassTypeFlag.Unlimited) == 0L) lstMin.DropDownStyle = ComboBoxStyle.DropDownList;
									else lstMin.Validated += (sender, e) => Control_ItemChanged(sender, e);

									//
									// Update también al seleccionar (siempre se pueden hacer modificaciones en el archivo nuevo)...
									//
									lstMin.SelectedIndexChanged += (sender, e) => Control_ItemChanged(sender, e);
								}
								else lstMin.Validated += (sender, e) => Control_ItemChanged(sender, e);

								pnlClock.Controls.Add(lstMin);
							}

							m_ctrlType = ObsControlType.TextClock;
							m_control = pnlClock;
						}
						else 
						{
							// Enter and Leave only redraw the border; TimeChanged is the path that
							// commits the clock value.
							ObsClockControl cntrClock = new ObsClockControl();
							cntrClock.FullClock = 12;
							cntrClock.Visible = false;

							cntrClock.Name = m_param1.Column_ID;
							cntrClock.AutoSize = false;
							cntrClock.BorderStyle = BorderStyle.None;
							cntrClock.Dock = DockStyle.None;
							cntrClock.Enter += (sender, e) => Clock_Enter(sender, e);
							cntrClock.Leave += (sender, e) => Clock_Leave(sender, e);
							cntrClock.TimeChanged += (sender, e) => Control_ItemChanged(sender, e);

							m_ctrlType = ObsControlType.UserClock;
							m_control = cntrClock;
						}
					}
					break;

					case ObsEntryTypeFlag.AtJoint:
					{
						m_control = null;

						// At-joint entries are a check box whose text is built like a label but
						// without range or unit.
						CheckBox chkBox = new System.Windows.Forms.CheckBox();
						chkBox.Visible = false;

						chkBox.Name = m_param1.Column_ID;
						chkBox.Checked = false;
						chkBox.AutoSize = false;
						chkBox.Text = Mnemonic() + SHORTCUT_DELIM + " " + m_param1.Caption;
						chkBox.TextAlign = ContentAlignment.MiddleLeft;
						chkBox.UseMnemonic = true;

						chkBox.CheckedChanged += (sender, e) => Control_ItemChanged(sender, e);

						// Sets unchecked as the starting value before any CheckedChanged event has
						// run.
						m_originalValue = m_internalValue = false;

						m_ctrlType = ObsControlType.CheckBox;
						m_control = chkBox;
					}
					break;

					case ObsEntryTypeFlag.Memo:
					case ObsEntryTypeFlag.ContinuousDefect:
					case ObsEntryTypeFlag.Char1:
					case ObsEntryTypeFlag.Char2:
					case ObsEntryTypeFlag.Quant1:
					case ObsEntryTypeFlag.Quant2:
					case ObsEntryTypeFlag.Quant3:
					case ObsEntryTypeFlag.Other1:
					case ObsEntryTypeFlag.Other2:
					case ObsEntryTypeFlag.Other3:
					{
						m_control = null;

						//
						// Numeric FIELD(s):
						//
						if (String.IsNullOrEmpty(m_param1.ListClass_ID))
						{
							// Integer and decimal parameters without a list get a masked box;
							// every other data type gets a plain text box.
							if (m_param1.DataType == CatalogTypes.DataTypes.INTEGER || m_param1.DataType == CatalogTypes.DataTypes._DECIMAL)
							{
								String decFormatStr = "";
								String format = m_param1.DisplayFmt ?? "";

								if (format == "")
								{
									// Precision 2 gives "000", one more character than the
									// precision; a precision above 11 makes Substring throw.
									if (m_param1.Precision > 0) decFormatStr = "000000000000".Substring(0, m_param1.Precision + 1);
									else
										if (m_param1.DataType == CatalogTypes.DataTypes._DECIMAL) decFormatStr = ".0";

									// The mask has one digit per character of RangeTo's text, so
									// RangeTo 250 gives "000"; a non-positive RangeTo gives 13
									// digits.
									if (m_param1.RangeTo > 0) format = "000000000000".Substring(0, m_param1.RangeTo.ToString().Length) + decFormatStr;
									else format = "0000000000000" + decFormatStr;
								}

								MaskedTextBox txtBox = new System.Windows.Forms.MaskedTextBox();
								txtBox.Visible = false;

								txtBox.Name = m_param1.Column_ID;

								txtBox.PromptChar = '_';
								// Only a mask computed here for a non-negative integer is applied: DisplayFmt is a
								// display format, not an input mask, and the separator of a decimal mask would be
								// dropped from Text by the mask format below.
								if (String.IsNullOrEmpty(m_param1.DisplayFmt) && m_param1.DataType == CatalogTypes.DataTypes.INTEGER && m_param1.RangeFrom >= 0) txtBox.Mask = format;
								txtBox.RightToLeft = RightToLeft.Yes;    // Al escribir crece empezando por la derecha...

								//
								// Esto funciona para que al retroceder desaparezcan los placeholders...
								//
								txtBox.HidePromptOnLeave = true;
								// Text then returns only the typed characters, so CheckValue and
								// the stored values never contain prompt characters.
								txtBox.TextMaskFormat = MaskFormat.ExcludePromptAndLiterals;

								// A positive Length caps input length and turns the range check
								// off; otherwise RangeFrom and RangeTo bound the value.
								if (m_param1.Length > 0)
								{
									txtBox.MaxLength = (int)m_param1.Length;
									m_minValue = m_maxValue = 0.0;
								}
								else
								{
									m_minValue = CoreLib.ToDouble(m_param1.RangeFrom);
									m_maxValue = CoreLib.ToDouble(m_param1.RangeTo);
								}

								// Enter restores the background that a failed check turned red,
								// TextChanged reports typing early, and Validated commits the
								// value.
								txtBox.Enter += (sender, e) => Control_Enter(sender, e);
								txtBox.TextChanged += (sender, e) => Control_TextChanged(sender, e);
								txtBox.Validated += (sender, e) => Control_ItemChanged(sender, e);

								m_ctrlType = ObsControlType.TextBox;
								m_control = txtBox;
							}

							//
							// Text FIELD(s):
							//
							else
							{
								// Text is seeded with the default before the handlers are
								// attached, so this first value raises no event.
								TextBox txtBox = new System.Windows.Forms.TextBox();
								txtBox.Visible = false;

								txtBox.Name = m_param1.Column_ID;
								txtBox.Text = m_param1.Default;

								txtBox.TextAlign = HorizontalAlignment.Left;

								if (m_param1.Length > 0)
								{
									txtBox.MaxLength = (int)m_param1.Length;
									m_minValue = m_maxValue = 0.0;
								}
								else
								{
									m_minValue = CoreLib.ToDouble(m_param1.RangeFrom);
									m_maxValue = CoreLib.ToDouble(m_param1.RangeTo);
								}

								txtBox.Enter += (sender, e) => Control_Enter(sender, e);
								txtBox.TextChanged += (sender, e) => Control_TextChanged(sender, e);
								txtBox.Validated += (sender, e) => Control_ItemChanged(sender, e);

								m_ctrlType = ObsControlType.TextBox;
								m_control = txtBox;
							}
						}

						//		
						// CMB FIELD(s):
 						//
						else
						{
							ComboBox cmbAny = new System.Windows.Forms.ComboBox();
							cmbAny.Visible = false;

							cmbAny.Name = m_param1.Column_ID;
							cmbAny.DropDownStyle = ComboBoxStyle.DropDown;

							// Set before the list flags are ORed on below.
							m_ctrlType = ObsControlType.ComboBox;
							ListClass listClass = profile.ListClassByClassID(m_param1.ListClass_ID);
							if (listClass != null)
							{
								//
								// TypeFlags: CODES, DESCRIPCIONES, MANUALES, CON COMENTARIO... etc.
								//
								m_listTypeFlags = listClass.TypeFlags;

								cmbAny.DataSource = listClass.ListItems();
								cmbAny.DisplayMember = ListItem.CAPTION_PROPERTY;

								// Translated marks combos whose value is the item key rather than
								// the caption.
								if ((listClass.TypeFlags & (long)ListClassTypeFlag.Codes) > 0) cmbAny.ValueMember = ListItem.CAPTION_PROPERTY;    // Invertido (los códigos se muestran en caption)...
								else
								{
									cmbAny.ValueMember = CatalogRow.ITEM_PROPERTY;
									m_ctrlType |= ObsControlType.Translated;
								}

								// Unlimited lists stay editable; the Unlimited flag lets
								// Control_ItemChanged accept typed text that matches no item.
								if ((listClass.TypeFlags & (long)ListClassTypeFlag.Unlimited) == 0L) cmbAny.DropDownStyle = ComboBoxStyle.DropDownList;
								else
								{
									cmbAny.Validated += (sender, e) => Control_ItemChanged(sender, e);
									m_ctrlType |= ObsControlType.Unlimited;
								}

								//
								// Add contador para coordenadas o progresivas, etc.
								//
								long flag = 0L;
								// The switch compares the exact masked value: Counter100 allows 1
								// to 99, and any other combination of counter bits allows up to
								// 999999.
								if ((flag = (listClass.TypeFlags & (long)ListClassTypeFlag.Counters)) > 0L)
								{
									NumericUpDown cntr = new System.Windows.Forms.NumericUpDown();
									cntr.Visible = false;

									cntr.Name = "cnt" + m_param1.Column_ID;

									cntr.Minimum = 1;
									switch ((ListClassTypeFlag)flag)
									{
										case ListClassTypeFlag.Counter10: cntr.Maximum = 9; break;
										case ListClassTypeFlag.Counter100: cntr.Maximum = 99; break;
										case ListClassTypeFlag.Counter1000: cntr.Maximum = 999; break;
										default: cntr.Maximum = 999999; break;
									}

									//
									// Update también al cambiar el len (siempre se pueden hacer modificaciones en el archivo nuevo)...
									//
									cntr.ValueChanged += (sender, e) => Control_ItemChanged(sender, e);
									cntr.Enabled = true;

									// Keeps the counter at the combo's right edge and a quarter of
									// its width; it is not added to any parent here and is exposed
									// through CntrAddOn.
									cmbAny.Resize += (sender, e) =>
									{
										cntr.Size = new System.Drawing.Size(cmbAny.Width / 4, cmbAny.Height);
										cntr.Location = new System.Drawing.Point(cmbAny.Right, cmbAny.Top);
									};
									m_cntrAddOn = cntr;
									m_ctrlType |= ObsControlType.CntrAddOn;
								}

								// Selection changes commit only when a list class was found;
								// otherwise only Validated does.
								cmbAny.SelectedIndexChanged += (sender, e) => Control_ItemChanged(sender, e);
							}
							else cmbAny.Validated += (sender, e) => Control_ItemChanged(sender, e);

							m_control = cmbAny;
						}

						//
						// For PARooms !!!
						//
						if (m_param1.LinkedTo_REF != Guid.Empty  &&  m_param2 != null)
						{
							// A second combo for m_param2, used when m_param1 is linked to another
							// parameter.
							ComboBox cmbAny = new System.Windows.Forms.ComboBox();
							cmbAny.Visible = false;

							cmbAny.Name = m_param2.Column_ID;
							cmbAny.DropDownStyle = ComboBoxStyle.DropDown;

							ListClass listClass = profile.ListClassByClassID(m_param2.ListClass_ID);
							if (listClass != null)
							{
								cmbAny.DataSource = listClass.ListItems();
								cmbAny.DisplayMember = ListItem.CAPTION_PROPERTY;

								if ((listClass.TypeFlags & (long)ListClassTypeFlag.Codes) > 0) cmbAny.ValueMember = ListItem.CAPTION_PROPERTY;    // Invertido (los códigos se muestran en caption)...
								else
								{
									cmbAny.ValueMember = CatalogRow.ITEM_PROPERTY;
								}

								if ((listClass.TypeFlags & (long)ListClassTypeFlag.Unlimited) == 0L) cmbAny.DropDownStyle = ComboBoxStyle.DropDownList;
								else
								{
									cmbAny.Validated += (sender, e) => Control_ItemChanged(sender, e);
								}
							}

							// Both branches above assign m_control, so it is set here; the second
							// combo follows it at the same size, to its right.
							m_control.Resize += (sender, e) =>
							{
								cmbAny.Size = new System.Drawing.Size(m_control.Width, m_control.Height);
								cmbAny.Location = new System.Drawing.Point(m_control.Right, m_control.Top);
							};

							// Its selection calls the same handler, which re-reads the main
							// control and raises ItemChanged.
							cmbAny.SelectedIndexChanged += (sender, e) => Control_ItemChanged(sender, e);

							m_ctrlType |= ObsControlType.ListAddOn;
							m_listAddOn = cmbAny;
						}
					}
					break;

					case ObsEntryTypeFlag.Remarks:
					{
						// Remarks get no control of their own; m_control keeps whatever it held
						// before.
						m_ctrlType = ObsControlType.Unlimited;
					}
					break;
				}
			}

			return m_control;
		}

		//
		// Call with memo == null for Normal-INPUT "ON"-Parameters...
		// Call with memo != null for MEMO-INPUT "IN"-Parameters (e.g. Damages)...!!!
		//
		internal void Bind(ObsControlType ctrlType, Label label, Control control, MemoHandler memo)
		{
			// Attaches an existing control instead of Create; ctrlType must match the control,
			// because the handlers cast m_control by that type.
			m_ctrlType = ctrlType;
			m_label = label;
			m_control = control;

			//
			// No se necesita para los lists ListBox y ComboBox que tienes especializados más abajo, abajo...
			//
			m_control.Validated += (sender, e) => Control_ItemChanged(sender, e);

			//
			// Las listas si que tiene sus eventos particularizados...
			//
			if (control.GetType().Equals(typeof(ListBox)))
			{
				if (memo != null)
				{
					m_memoHandler = memo;
					((ListBox)control).DataSource = memo.DataSource;
					((ListBox)control).DisplayMember = MemoHandler.ITEM_PROPERTY;
					((ListBox)control).ValueMember = MemoHandler.KEY_PROPERTY;
				}

				//
				// Update también al seleccionar (siempre se pueden hacer modificaciones en el archivo nuevo)...
				//
				((ListBox)control).SelectedIndexChanged += (sender, e) => Control_ItemChanged(sender, e);
			}
			else if (control.GetType().Equals(typeof(ComboBox)))
			{
				if (memo != null)    // For Standards !!!
				{
					m_memoHandler = memo;
					((ComboBox)control).DataSource = memo.DataSource;
					((ComboBox)control).DisplayMember = MemoHandler.ITEM_PROPERTY;
					((ComboBox)control).ValueMember = MemoHandler.KEY_PROPERTY;
				}

				//
				// Update también al seleccionar un Item del combo (siempre se pueden hacer modificaciones en el archivo nuevo)...
				//
				((ComboBox)control).SelectedIndexChanged += (sender, e) => Control_ItemChanged(sender, e);
			}
		}

		/// <summary>
		/// Empties the values through Reset, then drops label, add-ons and parameters; m_control
		/// and m_ctrlType stay so the control can be bound again.
		/// </summary>
		internal void Clear(bool notifyChanges, bool disable)
		{
			Reset(notifyChanges, disable);

			m_notifyChanges = notifyChanges;

			m_label = null;
			m_cntrAddOn = null;
			m_listAddOn = null;

			m_param1 = null;
			m_param2 = null;

			m_notifyChanges = true;
		}

		//
		// Usado para el modo CLEAR de los controles...
		//
		internal void Reset(bool notifyChanges, bool disable)
		{
			// With notifyChanges false, the events raised while clearing the controls below are
			// ignored by Control_ItemChanged.
			m_notifyChanges = notifyChanges;

			m_inUse = false;

			Object newValue = null;
			if (m_control != null  &&  m_ctrlType != ObsControlType.Undefined)
			{
				try 
				{ 
					// Clearing raises the controls' own change events; a user clock is reset to
					// the point (-1, -1).
					if (m_ctrlType == ObsControlType.CheckBox)
					{ 
						// The check box is the one type whose cleared value is false instead of
						// null.
						newValue = ((CheckBox)m_control).Checked = false; 
					}
					else if (m_ctrlType == ObsControlType.TextClock)
					{
						// Only the hour and minute lists are cleared; the label at index 0 keeps
						// its text.
						if (m_control.Controls.Count > 1)
						{
							m_control.Controls[1].Text = "";
							if (m_control.Controls.Count > 2) m_control.Controls[2].Text = "";
						}
					}
					else if (m_ctrlType == ObsControlType.UserClock)
					{
						((ObsClockControl)m_control).ClockSet = new Point(-1, -1);
					}
					else
					{
						// Any exception from the Text setter is swallowed so the rest of the reset
						// still runs.
						try 
						{
							m_control.Text = "";
						}
						catch { }
					}
					// Counters built by Create go back to 1.
					if ((m_ctrlType & ObsControlType.CntrAddOn) > 0)
					{
						if (m_cntrAddOn != null) m_cntrAddOn.Value = m_cntrAddOn.Minimum;
					}

					m_control.Enabled = !disable;
				}
				catch(CatalogError err)
				{
					CatalogError._throw(this, err, ErrorLevel.Undefined);
				}
			}

			m_originalValue = newValue;
			m_textValue = "";
			m_numericValue = 0;
			m_internalValue = newValue;
			m_tempValue = "";

			// Also cleared; it is rebuilt only when Parameter1 or Parameter2 is set again.
			m_columnID = "";

			m_notifyChanges = true;
		}

		internal string InitialText
		{
			set 
			{
				// Same as the DisplayText setter but also seeds m_tempValue; writing Text can
				// raise TextChanged and so fire ItemChanged with None.
				m_originalValue = CoreLib.Trim(value);
				m_textValue = m_originalValue + "";
				m_internalValue = m_originalValue;
				m_tempValue = m_originalValue + "";
				try
				{
					if (m_control != null) m_control.Text = m_originalValue + "";
				}
				catch(CatalogError err)
				{
					CatalogError._throw(this, err, ErrorLevel.Undefined);
				}
			}
		}

		/// <summary>
		/// The getter returns the committed display text; the setter stores a trimmed value in all
		/// three value fields without touching m_tempValue.
		/// </summary>
		internal string DisplayText
		{
			get 
			{
				return m_textValue;
			}
			set 
			{
				m_originalValue = CoreLib.Trim(value);
				m_textValue = m_originalValue + "";
				m_internalValue = m_originalValue;
				try
				{
					if (m_control != null) m_control.Text = m_originalValue + "";
				}
				catch(CatalogError err)
				{
					CatalogError._throw(this, err, ErrorLevel.Undefined);
				}
			}
		}

		internal bool CheckValue()
		{
			// With bounds 0 and 100, a text of "150" fails here; equal bounds skip the range test.
			if (m_minValue != m_maxValue)
			{
				double d = CoreLib.ToDouble(m_control.Text.Trim());
				if (d < m_minValue || d > m_maxValue) return false;
			}

			if (m_control != null)
			{
				// Passes when the field is optional or the control text is non-empty.
				return !Mandatory | !String.IsNullOrEmpty(m_control.Text);
			}
			else
			return Mandatory;
		}

		private void Control_Enter(object sender, System.EventArgs e)
		{
			 // Undoes the red background that Control_ItemChanged sets when CheckValue fails.
			 m_control.BackColor = System.Windows.Forms.SystemColors.Window;
		}

		private void Control_TextChanged(object sender, System.EventArgs e)
		{
			// Reports typing with ObsEntryTypeFlag.None before any value is committed; this path
			// ignores m_notifyChanges.
			if (m_itemChanged != null) m_itemChanged(ObsEntryTypeFlag.None, this);   // --> Engancha lo del memo para evitar lost focus...
		}

		/// <summary>
		/// Central commit: reads the control by m_ctrlType, fills the three value fields, adds the
		/// counter, then notifies listeners and the memo.
		/// </summary>
		private void Control_ItemChanged(object sender, System.EventArgs e)
		{
			if (m_control != null && m_notifyChanges)
			{
				m_listItemCmnt = false;

				//
				// Ojo que el checkBox sólo nos retorna el checked, no como los botones !!!
				//
				if (m_ctrlType == ObsControlType.CheckBox)
				{
					// A checked box stores true, with the parameter's Prefix as its text.
					if (((CheckBox)m_control).Checked)
					{
						m_originalValue = true;
						m_textValue = m_param1.Prefix;
						m_internalValue = m_originalValue;
					}
					else
					{
						m_originalValue = false;
						m_textValue = "";
						m_internalValue = m_originalValue;
					}
				}

				//
				// Para todos los CMBs...
				//
				else if ((m_ctrlType & ObsControlType.ComboBox) > 0)
				{
					// The selected item is cast to ListItem, so the data source must hold ListItem
					// objects.
					ListItem item = (ListItem)((ComboBox)m_control).SelectedItem;
					if ((m_ctrlType & ObsControlType.Unlimited) > 0)
					{
						// In an Unlimited combo, typed text with no matching item is kept as the
						// value itself.
						if (item == null)
						{
							m_originalValue = m_control.Text;
							m_textValue = m_originalValue + "";
							m_internalValue = m_originalValue;
						}
						else 
						{
							m_originalValue = item.ItemEx;
							m_textValue = item.Caption;
							m_internalValue = item.Internal;

							m_listItemCmnt = item.Comment;
						}
					}
					else
					{
						// A restricted list with no selection commits null and empty text.
						if (item == null)
						{
							m_originalValue = null;
							m_textValue = "";
							m_internalValue = m_originalValue;
						}
						else
						{
							m_originalValue = item.ItemEx;
							m_textValue = item.Caption;
							m_internalValue = item.Internal;

							m_listItemCmnt = item.Comment;
						}
					}
				}

				//
				// Todos los demás controles...
				//
				else
				{
					if (m_ctrlType == ObsControlType.UserClock)
					{
						m_originalValue = ((ObsClockControl)m_control).ClockSet;
						// ClockSet (3, 15) gives the text "3:15".
						m_textValue = ((ObsClockControl)m_control).ClockSet.X + ":" + ((ObsClockControl)m_control).ClockSet.Y;
						m_internalValue = m_originalValue;
					}
					else if (m_ctrlType == ObsControlType.TextClock)
					{
						// A missing selection stays -1: an hour item "10" with no minute list
						// gives Point(10, -1) and text "10:-1".
						int h = -1, m = -1;
						if (m_control.Controls.Count > 1)
						{
							ListItem hourItem = ((ComboBox)m_control.Controls[1]).SelectedItem as ListItem;
							if (hourItem != null) h = CoreLib.ToInt(hourItem.ItemEx);
							if (m_control.Controls.Count > 2)
							{
								ListItem minItem = ((ComboBox)m_control.Controls[2]).SelectedItem as ListItem;
								if (minItem != null) m = CoreLib.ToInt(minItem.ItemEx);
							}
						}

						m_originalValue = new Point(h, m);
						m_textValue = h + ":" + m;
						m_internalValue = m_originalValue;
					}
					else
					{
						// Failed input is cleared and turned red, and null is stored; the cleared
						// Text raises TextChanged once more.
						if (CheckValue())
						{
							m_originalValue = m_control.Text.Trim();
							m_textValue = m_control.Text.Trim();
							m_internalValue = m_originalValue;
						}
						else 
						{
							m_control.BackColor = System.Drawing.Color.Red;
							m_control.Text = "";
							m_originalValue = null;
							m_textValue = "";
							m_internalValue = null;
						}
					}
				}

				//
				// Todos los controles...
				//
				if ((m_ctrlType & ObsControlType.CntrAddOn) > 0)
				{
					// The counter value is appended only when a value exists and the caption ends
					// in "XX"; for example, ItemEx "P" with counter 12 gives "P12".
					if (m_cntrAddOn != null)
					{
						m_numericValue = m_cntrAddOn.Value;
						if (m_originalValue + "" != "" && m_textValue.EndsWith("XX"))
						{
							m_originalValue = m_originalValue + m_numericValue.ToString();
							m_internalValue = m_internalValue + m_numericValue.ToString();
						}
					}
				}

				// Raised only after all value fields are updated, so listeners read the committed
				// values.
				if (m_itemChanged != null) m_itemChanged(this.m_quantType, this);

				if (m_memoHandler != null)
				{
					// The memo receives the display text, and the control is rewritten with that
					// text.
					m_memoHandler.Update(m_textValue ?? "");
					m_control.Text = m_textValue ?? "";
				}
			}
		}

		//
		// Used internally by Standard BOOKS (CDP_Std_Form.cs) and other Books (CDP_File_Form.cs) to
		// prefill contents from other(s) Obs(s)/Books...
		//
		public void Preset(Object value)
		{
			// SetValue changes control properties, whose events reach Control_ItemChanged;
			// notification is forced on so those events re-read and announce the preset value.
			m_notifyChanges = true;    // (Obwohl das ja logisch ist, weil ansonsten das Input-Control gar nicht evaluiert wird)...

			// Passing null falls back to PresetValue.
			SetValue(value == null ? m_presetValue : value);
		}

		private void SetValue(Object value)
		{
			//
			// Todos los controles...
			//
			if (m_control != null)
			{
				// Setting Checked raises CheckedChanged, which recomputes the same values through
				// Control_ItemChanged.
				if (m_ctrlType == ObsControlType.CheckBox)
				{
					if (CoreLib.ToBool(value))
					{
						m_originalValue = true;
						if (m_param1 != null) m_textValue = m_param1.Prefix;
						m_internalValue = true;
						((CheckBox)m_control).Checked = true;
					}
					else
					{
						m_originalValue = false;
						m_textValue = "";
						m_internalValue = false;
						((CheckBox)m_control).Checked = false;
					}
				}

				//
				// Para todos los CMBs...
				//
				else if ((m_ctrlType & ObsControlType.ComboBox) > 0)
				{
					// Unlimited combos take the value as text; restricted ones select by
					// SelectedValue, so the value must match the ValueMember chosen in Create.
					if ((m_ctrlType & ObsControlType.Unlimited) > 0)
					{
						m_originalValue = value;
						m_textValue = value + "";
						m_internalValue = value;
						m_control.Text = value + "";
					}
					else
					{
						m_originalValue = value;
						m_textValue = value + "";
						m_internalValue = value;
						((ComboBox)m_control).SelectedValue = value;
					}
				}

				//
				// Todos los demás controles...
				//
				else
				{
					// Both clock kinds unbox value as Point, so null or any other type throws
					// here.
					if (m_ctrlType == ObsControlType.UserClock)
					{
						m_originalValue = value;
						m_textValue = ((Point)value).X + ":" + ((Point)value).Y;
						m_internalValue = value;
						((ObsClockControl)m_control).ClockSet = (Point)value;
					}
					else if (m_ctrlType == ObsControlType.TextClock)
					{
						m_originalValue = value;
						m_textValue = ((Point)value).X + ":" + ((Point)value).Y;
						m_internalValue = value;
						// The hour and minute are selected through each list's ValueMember, so X
						// and Y must be values of that member.
						if (m_control.Controls.Count > 1)
						{
							((ComboBox)m_control.Controls[1]).SelectedValue = ((Point)value).X;
							if (m_control.Controls.Count > 2) ((ComboBox)m_control.Controls[2]).SelectedValue = ((Point)value).Y;
						}
					}
					else
					{
						m_originalValue = value;
						m_textValue = value + "";
						m_internalValue = value;
						m_control.Text = value + "";
					}
				}
			}
		}

		//
		// 28.05.2014: Para cambiar el focus a veces...
		//
		internal void Focus()
		{
			//
			// So far: Only Standard-Book Funcs...
			//
			if (m_control != null) m_control.Focus();
		}
		
		//
		// New Bookmarks !!!
		//
		private void Clock_Enter(Object sender, System.EventArgs e)
		{
			// Focus on a user clock draws a black border, and Clock_Leave restores the control
			// colour.
			ObsClockControl aux = (ObsClockControl)sender;
			aux.DrawBorder(Color.Black);
		}

		private void Clock_Leave(Object sender, System.EventArgs e)
		{
			ObsClockControl aux = (ObsClockControl)sender;
			aux.DrawBorder(SystemColors.Control);
		}

		public ObsEntryTypeFlag QuantType 
		{
			get 
			{
				return m_quantType;
			}
			protected set 
			{
				m_quantType = value;
			}
		}

		/// <summary>
		/// Set only by Create and Bind.
		/// </summary>
		[ReadOnly(true)]
		public ObsControlType ControlType 
		{
			get 
			{
				return m_ctrlType;
			}
		}

		/// <summary>
		/// Set before Create to override the parameter's clock type; Default defers to the
		/// parameter.
		/// </summary>
		internal ObsClockType ClockType
		{
			get
			{
				return m_clockType;
			}
			set
			{
				m_clockType = value;
			}
		}


		public Object OriginalValue
		{
			get 
			{
				return m_originalValue;
			}
			internal set 
			{
				m_originalValue = value;
			}
		}

		public String TextValue
		{
			get 
			{
				return m_textValue;
			}
			internal set 
			{
				m_textValue = value;
			}
		}

		public Object InternalValue
		{
			get 
			{
				return m_internalValue;
			}
			internal set 
			{
				m_internalValue = value;
			}
		}

		public decimal NumericValue
		{
			get 
			{
				return m_numericValue;
			}
			internal set 
			{
				m_numericValue = value;
			}
		}

		/// <summary>
		/// Seeded by InitialText and emptied by Reset; nothing else in this class reads it.
		/// </summary>
		internal String TempValue
		{
			get 
			{
				return m_tempValue;
			}
			set 
			{
				m_tempValue = value;
			}
		}

		public Object PresetValue
		{
			get 
			{
				return m_presetValue;
			}
			set 
			{
				m_presetValue = value;
			}
		}


		/// <summary>
		/// The setter enables or disables only the main control, not the label or the add-ons.
		/// </summary>
		public bool InUse
		{
			get 
			{
				return m_inUse;
			}
			internal set 
			{
				m_inUse = value;
				if (m_control != null)
				{
					if (m_inUse) m_control.Enabled = true;
					else m_control.Enabled = false;
				}
			}
		}

		public bool Mandatory
		{
			get 
			{
				if (m_param1 != null)
				{
					//
					// Los clocks sólo necesitan uno de los dos lstXXX !!!
					//
					if (m_param2 != null) return m_param1.Mandatory && m_param2.Mandatory;
					else return m_param1.Mandatory;
				}
				else return false;
			}
		}

		/// <summary>
		/// A non-null parameter replaces the column ID with its own, so it must be set before
		/// Parameter2.
		/// </summary>
		public Param Parameter1
		{
			get 
			{
				return m_param1;
			}
			internal set 
			{
				m_param1 = value;
				if (m_param1 != null) m_columnID = m_param1.Column_ID;
			}
		}

		public Param Parameter2
		{
			get 
			{
				return m_param2;
			}
			internal set 
			{
				m_param2 = value;
				// Each non-null assignment appends again: A then B gives "A-B".
				if (m_param2 != null) m_columnID = m_columnID + "-" + m_param2.Column_ID;
			}
		}

		[ReadOnly(true)]
		public String COLUMN_ID
		{
			get 
			{
				return m_columnID;
			}
		}

		/// <summary>
		/// Replacing the control here hooks no events, unlike Create and Bind.
		/// </summary>
		internal Control Input
		{
			get 
			{
				return m_control;
			}
			set 
			{
				m_control = value;
			}
		}

		internal Label Caption
		{
			get 
			{
				return m_label;
			}
			set 
			{
				m_label = value;
			}
		}

		/// <summary>
		/// Create builds the counter and list add-ons without a parent, so callers place them
		/// through these properties.
		/// </summary>
		internal NumericUpDown CntrAddOn
		{
			get 
			{
				return m_cntrAddOn;
			}
			set 
			{
				m_cntrAddOn = value;
			}
		}

		internal ComboBox ListAddOn
		{
			get 
			{
				return m_listAddOn;
			}
			set 
			{
				m_listAddOn = value;
			}
		}

		[ReadOnly(true)]
		internal long ListTypeFlags
		{
			get 
			{
				return m_listTypeFlags;
			}
		}

		[ReadOnly(true)]
		public bool ListItemCmnt
		{
			get 
			{
				return m_listItemCmnt;
			}
		}

		/// <summary>
		/// Gates only Control_ItemChanged; Control_TextChanged still raises ItemChanged while it is
		/// false.
		/// </summary>
		internal bool NotifyChanges
		{
			get 
			{
				return m_notifyChanges;
			}
			set 
			{
				m_notifyChanges = value;
			}
		}

		//
		// Structure errors detecting & repeating !!!
		// Moved from page into here so that internal repeaters can also trigger it !!!
		//
		private event ObsQuantValue_ItemChanged m_itemChanged;
		/// <summary>
		/// Assigning replaces every subscriber at once rather than adding one, and null removes
		/// them all.
		/// </summary>
		internal ObsQuantValue_ItemChanged ItemChanged
		{
			get { return m_itemChanged;}
			set { m_itemChanged = value;}
		}

		/// <summary>
		/// Returns the committed display text, which can be null after an item's Caption or
		/// DisplayText sets it so.
		/// </summary>
		public override string ToString()
		{
			return m_textValue;
		}

		/// <summary>
		/// This hides object.GetType rather than overriding it: a call through an ObsQuantValue
		/// variable gets this type, while a call through object gets the runtime type.
		/// </summary>
		public Type GetType()
		{
			return typeof(ObsQuantValue);
		}

		public bool Visible
		{
			get 
			{ 
				if (m_control != null) return m_control.Visible;
				else return false;
			}
			internal set 
			{
				// The assigned value is not read: when InUse is true, every piece that exists is
				// shown, and otherwise nothing changes.
				if (m_inUse)
				{
					if (m_label != null) m_label.Visible = true;
					if (m_control != null) m_control.Visible = true;
					if (m_cntrAddOn != null) m_cntrAddOn.Visible = true;
					if (m_listAddOn != null) m_listAddOn.Visible = true;
				}
			}
		}
	}
}

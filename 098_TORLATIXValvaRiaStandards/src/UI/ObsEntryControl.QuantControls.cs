/*
 * Builds the input controls for one observation quantity and lays them out in a single column of
 * fixed-height rows inside a host container. Five entry points share one body and differ only in
 * the host. AddQuantControlsMain uses m_mainContainer.Panel2. AddQuantControlsSplit and
 * AddQuantControlsCollapsed use m_quantContainer.Panel2. AddQuantControlsPanel and
 * AddQuantControlsPanelAlt use m_quantPanel. The row counter m_quantPos and the tab counter
 * m_quantIndex are class fields that every call advances and none resets, so calls must come in
 * display order. The Memo type and bit 128 of Parameter1.TypeFlags each reserve two rows whose
 * start is stored in the m_bakz and m_dandas fields.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TORLATIX.Core.UI;
using TORLATIX.ValvaRia.Database;

namespace TORLATIX.ValvaRia.Standards.UI
{
	public partial class ObsEntryControl : UserControl
	{
		/// <summary>
		/// Places qv's controls in m_mainContainer.Panel2 at the row given by m_quantPos. Each row
		/// is m_quantHeight pixels, so a control's y position is m_quantPos * m_quantHeight.
		/// </summary>
		void AddQuantControlsMain(ObsQuantValue qv)
		{
			try
			{
				// A quantity not in use gets no controls and advances no counters; it is only
				// cleared through Clear(false, true).
				if (qv.InUse)
				{
					switch (qv.QuantType)
					{
						case ObsEntryTypeFlag.Clock1:
						case ObsEntryTypeFlag.Clock2:
						case ObsEntryTypeFlag.Clock:
							// The clock type is assigned before Create and tested right after it,
							// so the current setting decides both what is created and how it is
							// placed.
							qv.ClockType = this.CurrentClockType;
							Control p = qv.Create(m_profile);
							// A text clock takes two rows at the left edge. For example, with
							// m_quantPos 3 and m_quantHeight 25 it sits at y 75, is 50 pixels
							// high, and the next control starts at row 5.
							if (qv.ClockType == ObsClockType.Text)
							{
								p.Location = new Point(0, m_quantPos * m_quantHeight);
								m_quantPos += 2;
								p.Size = new Size(m_quantWidth, 2 * m_quantHeight);
								p.Dock = DockStyle.None;
								p.TabIndex = m_quantIndex++;
								m_mainContainer.Panel2.Controls.Add(p);
							}
							else
							{
								// The square side is the smaller of host height and column width.
								// A side under 100 falls back to the column width. For example, a
								// host height of 80 and width 200 give 200, and the control
								// becomes (int)(COMPRESS_X * 200) wide and 200 high.
								int size = Math.Min(m_mainContainer.Panel2.Height, m_quantWidth);
								if (size < 100)
									size = m_quantWidth;
								// The graphical clock sits to the right of the column at the top,
								// so m_quantPos is not advanced and the rows below are not
								// shifted.
								p.Location = new Point(m_quantWidth, 0);
								p.Size = new Size((int)(COMPRESS_X * size), size);
								p.Dock = DockStyle.None;
								p.TabIndex = m_quantIndex++;
								m_mainContainer.Panel2.Controls.Add(p);
								((ObsClockControl)p).Show();
							}
							break;
						// An AtJoint quantity takes one full-width row with no caption label.
						case ObsEntryTypeFlag.AtJoint:
							Control c = qv.Create(m_profile);
							c.Location = new Point(0, m_quantPos++ * m_quantHeight);
							c.Size = new Size(m_quantWidth, m_quantHeight);
							c.Dock = DockStyle.None;
							c.TabIndex = m_quantIndex++;
							m_mainContainer.Panel2.Controls.Add(c);
							break;
						case ObsEntryTypeFlag.Remarks:
							// Remarks are built on m_remValue rather than qv. Nothing is added to
							// the host here and neither counter moves.
							m_remValue.CreateLabel();
							m_remValue.Create(m_profile);
							break;
						default:
							// The default case uses two rows: caption label first, input control
							// second. For example, starting at m_quantPos 3 with m_quantHeight 25,
							// the label sits at y 75, the input at y 100, and m_quantPos ends at
							// 5.
							Label l = qv.CreateLabel();
							l.Location = new Point(0, m_quantPos++ * m_quantHeight);
							l.Size = new Size(m_quantWidth, m_quantHeight);
							l.Dock = DockStyle.None;
							l.TabIndex = m_quantIndex++;
							Control c1 = qv.Create(m_profile);
							c1.Location = new Point(0, m_quantPos++ * m_quantHeight);
							// The input is narrowed to leave room for an add-on. With m_quantWidth
							// 250, a CntrAddOn gives a width of 200 and a ListAddOn gives 125.
							// CntrAddOn wins if both are set.
							if (qv.CntrAddOn != null)
								c1.Size = new Size(m_quantWidth * 4 / 5, m_quantHeight);
							else if (qv.ListAddOn != null)
								c1.Size = new Size(m_quantWidth / 2, m_quantHeight);
							else
								c1.Size = new Size(m_quantWidth, m_quantHeight);
							c1.Dock = DockStyle.None;
							c1.TabIndex = m_quantIndex++;
							// The label and input are added before the add-ons. The add-ons get no
							// location or tab index here.
							m_mainContainer.Panel2.Controls.Add(l);
							m_mainContainer.Panel2.Controls.Add(c1);
							if (qv.CntrAddOn != null)
								m_mainContainer.Panel2.Controls.Add(qv.CntrAddOn);
							if (qv.ListAddOn != null)
								m_mainContainer.Panel2.Controls.Add(qv.ListAddOn);
							if (qv.QuantType == ObsEntryTypeFlag.Memo)
							{
								// Memo reserves the next two rows and two tab indices. m_bakzPos
								// and m_bakzIndex record where the reserved block starts.
								m_bakzPos = m_quantPos;
								m_bakzIndex = m_quantIndex;
								m_quantPos += 2;
								m_quantIndex += 2;
							}
							// Bit 128 reserves a further two rows and tab indices after any Memo
							// block, recorded in m_dandasPos and m_dandasIndex. A Memo quantity
							// with this bit therefore advances both counters by 6 in total,
							// including its own label and input.
							if ((qv.Parameter1.TypeFlags & 128) > 0)
							{
								m_dandasPos = m_quantPos;
								m_dandasIndex = m_quantIndex;
								m_quantPos += 2;
								m_quantIndex += 2;
							}
							break;
					}
				}
				else
					qv.Clear(false, true);
			}
			catch (CatalogError e)
			{
				// Only CatalogError is caught, and it is passed to CatalogError._throw at Medium
				// level. Controls already added before the failure stay in the host, and counters
				// already advanced stay advanced.
				CatalogError._throw(this, e, ErrorLevel.Medium);
			}
		}

		/// <summary>
		/// The same layout as AddQuantControlsMain, but hosted in m_quantContainer.Panel2. It
		/// shares m_quantPos and m_quantIndex with the other entry points.
		/// </summary>
		void AddQuantControlsSplit(ObsQuantValue qv)
		{
			try
			{
				if (qv.InUse)
				{
					switch (qv.QuantType)
					{
						case ObsEntryTypeFlag.Clock1:
						case ObsEntryTypeFlag.Clock2:
						case ObsEntryTypeFlag.Clock:
							qv.ClockType = this.CurrentClockType;
							Control p = qv.Create(m_profile);
							if (qv.ClockType == ObsClockType.Text)
							{
								p.Location = new Point(0, m_quantPos * m_quantHeight);
								m_quantPos += 2;
								p.Size = new Size(m_quantWidth, 2 * m_quantHeight);
								p.Dock = DockStyle.None;
								p.TabIndex = m_quantIndex++;
								m_quantContainer.Panel2.Controls.Add(p);
							}
							else
							{
								// Clock sizing here is limited by the height of
								// m_quantContainer.Panel2, not the main container.
								int size = Math.Min(m_quantContainer.Panel2.Height, m_quantWidth);
								if (size < 100)
									size = m_quantWidth;
								p.Location = new Point(m_quantWidth, 0);
								p.Size = new Size((int)(COMPRESS_X * size), size);
								p.Dock = DockStyle.None;
								p.TabIndex = m_quantIndex++;
								m_quantContainer.Panel2.Controls.Add(p);
								((ObsClockControl)p).Show();
							}
							break;
						case ObsEntryTypeFlag.AtJoint:
							Control c = qv.Create(m_profile);
							c.Location = new Point(0, m_quantPos++ * m_quantHeight);
							c.Size = new Size(m_quantWidth, m_quantHeight);
							c.Dock = DockStyle.None;
							c.TabIndex = m_quantIndex++;
							m_quantContainer.Panel2.Controls.Add(c);
							break;
						case ObsEntryTypeFlag.Remarks:
							m_remValue.CreateLabel();
							m_remValue.Create(m_profile);
							break;
						default:
							Label l = qv.CreateLabel();
							l.Location = new Point(0, m_quantPos++ * m_quantHeight);
							l.Size = new Size(m_quantWidth, m_quantHeight);
							l.Dock = DockStyle.None;
							l.TabIndex = m_quantIndex++;
							Control c1 = qv.Create(m_profile);
							c1.Location = new Point(0, m_quantPos++ * m_quantHeight);
							// The add-on widths follow the same 4/5 and 1/2 rule as the main
							// layout.
							if (qv.CntrAddOn != null)
								c1.Size = new Size(m_quantWidth * 4 / 5, m_quantHeight);
							else if (qv.ListAddOn != null)
								c1.Size = new Size(m_quantWidth / 2, m_quantHeight);
							else
								c1.Size = new Size(m_quantWidth, m_quantHeight);
							c1.Dock = DockStyle.None;
							c1.TabIndex = m_quantIndex++;
							m_quantContainer.Panel2.Controls.Add(l);
							m_quantContainer.Panel2.Controls.Add(c1);
							if (qv.CntrAddOn != null)
								m_quantContainer.Panel2.Controls.Add(qv.CntrAddOn);
							if (qv.ListAddOn != null)
								m_quantContainer.Panel2.Controls.Add(qv.ListAddOn);
							if (qv.QuantType == ObsEntryTypeFlag.Memo)
							{
								// The reserved Memo rows remain empty in this host. Only their
								// start position and tab index are stored.
								m_bakzPos = m_quantPos;
								m_bakzIndex = m_quantIndex;
								m_quantPos += 2;
								m_quantIndex += 2;
							}
							if ((qv.Parameter1.TypeFlags & 128) > 0)
							{
								m_dandasPos = m_quantPos;
								m_dandasIndex = m_quantIndex;
								m_quantPos += 2;
								m_quantIndex += 2;
							}
							break;
					}
				}
				else
					qv.Clear(false, true);
			}
			catch (CatalogError e)
			{
				// A CatalogError raised partway through leaves the control in its partly built
				// state.
				CatalogError._throw(this, e, ErrorLevel.Medium);
			}
		}

		/// <summary>
		/// Its body matches AddQuantControlsSplit line for line, and it uses the same
		/// m_quantContainer.Panel2 host.
		/// </summary>
		void AddQuantControlsCollapsed(ObsQuantValue qv)
		{
			try
			{
				if (qv.InUse)
				{
					switch (qv.QuantType)
					{
						case ObsEntryTypeFlag.Clock1:
						case ObsEntryTypeFlag.Clock2:
						case ObsEntryTypeFlag.Clock:
							qv.ClockType = this.CurrentClockType;
							Control p = qv.Create(m_profile);
							if (qv.ClockType == ObsClockType.Text)
							{
								p.Location = new Point(0, m_quantPos * m_quantHeight);
								m_quantPos += 2;
								p.Size = new Size(m_quantWidth, 2 * m_quantHeight);
								p.Dock = DockStyle.None;
								p.TabIndex = m_quantIndex++;
								m_quantContainer.Panel2.Controls.Add(p);
							}
							else
							{
								// Because the host is the same, the clock size here equals the
								// size AddQuantControlsSplit would compute.
								int size = Math.Min(m_quantContainer.Panel2.Height, m_quantWidth);
								if (size < 100)
									size = m_quantWidth;
								p.Location = new Point(m_quantWidth, 0);
								p.Size = new Size((int)(COMPRESS_X * size), size);
								p.Dock = DockStyle.None;
								p.TabIndex = m_quantIndex++;
								m_quantContainer.Panel2.Controls.Add(p);
								((ObsClockControl)p).Show();
							}
							break;
						case ObsEntryTypeFlag.AtJoint:
							Control c = qv.Create(m_profile);
							c.Location = new Point(0, m_quantPos++ * m_quantHeight);
							c.Size = new Size(m_quantWidth, m_quantHeight);
							c.Dock = DockStyle.None;
							c.TabIndex = m_quantIndex++;
							m_quantContainer.Panel2.Controls.Add(c);
							break;
						case ObsEntryTypeFlag.Remarks:
							m_remValue.CreateLabel();
							m_remValue.Create(m_profile);
							break;
						default:
							Label l = qv.CreateLabel();
							l.Location = new Point(0, m_quantPos++ * m_quantHeight);
							l.Size = new Size(m_quantWidth, m_quantHeight);
							l.Dock = DockStyle.None;
							l.TabIndex = m_quantIndex++;
							Control c1 = qv.Create(m_profile);
							c1.Location = new Point(0, m_quantPos++ * m_quantHeight);
							if (qv.CntrAddOn != null)
								c1.Size = new Size(m_quantWidth * 4 / 5, m_quantHeight);
							else if (qv.ListAddOn != null)
								c1.Size = new Size(m_quantWidth / 2, m_quantHeight);
							else
								c1.Size = new Size(m_quantWidth, m_quantHeight);
							c1.Dock = DockStyle.None;
							c1.TabIndex = m_quantIndex++;
							m_quantContainer.Panel2.Controls.Add(l);
							m_quantContainer.Panel2.Controls.Add(c1);
							if (qv.CntrAddOn != null)
								m_quantContainer.Panel2.Controls.Add(qv.CntrAddOn);
							if (qv.ListAddOn != null)
								m_quantContainer.Panel2.Controls.Add(qv.ListAddOn);
							if (qv.QuantType == ObsEntryTypeFlag.Memo)
							{
								m_bakzPos = m_quantPos;
								m_bakzIndex = m_quantIndex;
								m_quantPos += 2;
								m_quantIndex += 2;
							}
							// The bit-128 block is checked after the Memo block, so its reserved
							// rows always follow the Memo rows when both apply.
							if ((qv.Parameter1.TypeFlags & 128) > 0)
							{
								m_dandasPos = m_quantPos;
								m_dandasIndex = m_quantIndex;
								m_quantPos += 2;
								m_quantIndex += 2;
							}
							break;
					}
				}
				else
					qv.Clear(false, true);
			}
			catch (CatalogError e)
			{
				CatalogError._throw(this, e, ErrorLevel.Medium);
			}
		}

		void OnQuantLayoutChanged(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// The same layout, but controls go straight into m_quantPanel rather than the second panel
		/// of a split container.
		/// </summary>
		void AddQuantControlsPanel(ObsQuantValue qv)
		{
			try
			{
				if (qv.InUse)
				{
					switch (qv.QuantType)
					{
						case ObsEntryTypeFlag.Clock1:
						case ObsEntryTypeFlag.Clock2:
						case ObsEntryTypeFlag.Clock:
							qv.ClockType = this.CurrentClockType;
							Control p = qv.Create(m_profile);
							if (qv.ClockType == ObsClockType.Text)
							{
								p.Location = new Point(0, m_quantPos * m_quantHeight);
								m_quantPos += 2;
								p.Size = new Size(m_quantWidth, 2 * m_quantHeight);
								p.Dock = DockStyle.None;
								p.TabIndex = m_quantIndex++;
								m_quantPanel.Controls.Add(p);
							}
							else
							{
								// The square side is limited by m_quantPanel.Height, with the same
								// fall-back to m_quantWidth below 100.
								int size = Math.Min(m_quantPanel.Height, m_quantWidth);
								if (size < 100)
									size = m_quantWidth;
								p.Location = new Point(m_quantWidth, 0);
								p.Size = new Size((int)(COMPRESS_X * size), size);
								p.Dock = DockStyle.None;
								p.TabIndex = m_quantIndex++;
								m_quantPanel.Controls.Add(p);
								((ObsClockControl)p).Show();
							}
							break;
						case ObsEntryTypeFlag.AtJoint:
							Control c = qv.Create(m_profile);
							c.Location = new Point(0, m_quantPos++ * m_quantHeight);
							c.Size = new Size(m_quantWidth, m_quantHeight);
							c.Dock = DockStyle.None;
							c.TabIndex = m_quantIndex++;
							m_quantPanel.Controls.Add(c);
							break;
						case ObsEntryTypeFlag.Remarks:
							m_remValue.CreateLabel();
							m_remValue.Create(m_profile);
							break;
						default:
							Label l = qv.CreateLabel();
							l.Location = new Point(0, m_quantPos++ * m_quantHeight);
							l.Size = new Size(m_quantWidth, m_quantHeight);
							l.Dock = DockStyle.None;
							l.TabIndex = m_quantIndex++;
							Control c1 = qv.Create(m_profile);
							c1.Location = new Point(0, m_quantPos++ * m_quantHeight);
							// With both add-ons set, only the CntrAddOn width applies, yet both
							// add-ons are still added to the panel below.
							if (qv.CntrAddOn != null)
								c1.Size = new Size(m_quantWidth * 4 / 5, m_quantHeight);
							else if (qv.ListAddOn != null)
								c1.Size = new Size(m_quantWidth / 2, m_quantHeight);
							else
								c1.Size = new Size(m_quantWidth, m_quantHeight);
							c1.Dock = DockStyle.None;
							c1.TabIndex = m_quantIndex++;
							m_quantPanel.Controls.Add(l);
							m_quantPanel.Controls.Add(c1);
							if (qv.CntrAddOn != null)
								m_quantPanel.Controls.Add(qv.CntrAddOn);
							if (qv.ListAddOn != null)
								m_quantPanel.Controls.Add(qv.ListAddOn);
							if (qv.QuantType == ObsEntryTypeFlag.Memo)
							{
								m_bakzPos = m_quantPos;
								m_bakzIndex = m_quantIndex;
								m_quantPos += 2;
								m_quantIndex += 2;
							}
							if ((qv.Parameter1.TypeFlags & 128) > 0)
							{
								m_dandasPos = m_quantPos;
								m_dandasIndex = m_quantIndex;
								m_quantPos += 2;
								m_quantIndex += 2;
							}
							break;
					}
				}
				else
					qv.Clear(false, true);
			}
			catch (CatalogError e)
			{
				// Errors are handled as in the other entry points: only CatalogError, at Medium
				// level.
				CatalogError._throw(this, e, ErrorLevel.Medium);
			}
		}

		/// <summary>
		/// Its body matches AddQuantControlsPanel, with m_quantPanel as the host, so both produce
		/// the same positions for the same counter values.
		/// </summary>
		void AddQuantControlsPanelAlt(ObsQuantValue qv)
		{
			try
			{
				if (qv.InUse)
				{
					switch (qv.QuantType)
					{
						case ObsEntryTypeFlag.Clock1:
						case ObsEntryTypeFlag.Clock2:
						case ObsEntryTypeFlag.Clock:
							qv.ClockType = this.CurrentClockType;
							Control p = qv.Create(m_profile);
							if (qv.ClockType == ObsClockType.Text)
							{
								p.Location = new Point(0, m_quantPos * m_quantHeight);
								m_quantPos += 2;
								p.Size = new Size(m_quantWidth, 2 * m_quantHeight);
								p.Dock = DockStyle.None;
								p.TabIndex = m_quantIndex++;
								m_quantPanel.Controls.Add(p);
							}
							else
							{
								int size = Math.Min(m_quantPanel.Height, m_quantWidth);
								if (size < 100)
									size = m_quantWidth;
								p.Location = new Point(m_quantWidth, 0);
								p.Size = new Size((int)(COMPRESS_X * size), size);
								p.Dock = DockStyle.None;
								p.TabIndex = m_quantIndex++;
								m_quantPanel.Controls.Add(p);
								((ObsClockControl)p).Show();
							}
							break;
						case ObsEntryTypeFlag.AtJoint:
							Control c = qv.Create(m_profile);
							c.Location = new Point(0, m_quantPos++ * m_quantHeight);
							c.Size = new Size(m_quantWidth, m_quantHeight);
							c.Dock = DockStyle.None;
							c.TabIndex = m_quantIndex++;
							m_quantPanel.Controls.Add(c);
							break;
						case ObsEntryTypeFlag.Remarks:
							m_remValue.CreateLabel();
							m_remValue.Create(m_profile);
							break;
						default:
							Label l = qv.CreateLabel();
							l.Location = new Point(0, m_quantPos++ * m_quantHeight);
							l.Size = new Size(m_quantWidth, m_quantHeight);
							l.Dock = DockStyle.None;
							l.TabIndex = m_quantIndex++;
							// The input control is created after its label has taken a row and a
							// tab index, so its tab index is one higher than the label's.
							Control c1 = qv.Create(m_profile);
							c1.Location = new Point(0, m_quantPos++ * m_quantHeight);
							if (qv.CntrAddOn != null)
								c1.Size = new Size(m_quantWidth * 4 / 5, m_quantHeight);
							else if (qv.ListAddOn != null)
								c1.Size = new Size(m_quantWidth / 2, m_quantHeight);
							else
								c1.Size = new Size(m_quantWidth, m_quantHeight);
							c1.Dock = DockStyle.None;
							c1.TabIndex = m_quantIndex++;
							m_quantPanel.Controls.Add(l);
							m_quantPanel.Controls.Add(c1);
							if (qv.CntrAddOn != null)
								m_quantPanel.Controls.Add(qv.CntrAddOn);
							if (qv.ListAddOn != null)
								m_quantPanel.Controls.Add(qv.ListAddOn);
							if (qv.QuantType == ObsEntryTypeFlag.Memo)
							{
								m_bakzPos = m_quantPos;
								m_bakzIndex = m_quantIndex;
								m_quantPos += 2;
								m_quantIndex += 2;
							}
							// The same bit-128 test and two-row reservation as in the other entry
							// points.
							if ((qv.Parameter1.TypeFlags & 128) > 0)
							{
								m_dandasPos = m_quantPos;
								m_dandasIndex = m_quantIndex;
								m_quantPos += 2;
								m_quantIndex += 2;
							}
							break;
					}
				}
				else
					qv.Clear(false, true);
			}
			catch (CatalogError e)
			{
				// CatalogError is handed to CatalogError._throw at Medium level.
				CatalogError._throw(this, e, ErrorLevel.Medium);
			}
		}
	}
}

/*
 * Sets up a report selection form: construction fits the window to the shortest screen, makes the
 * tab pages scrollable, then runs the class, tooltip and observation-color setup. Callers set
 * flags and a work order id through public properties, and the renaming facade is built only when
 * first needed.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using System.Windows.Forms;
using TORLATIX.ValvaRia.Business;



using TORLATIX.Core.UI;
using TORLATIX.ValvaRia.Reporting.Base;
using TORLATIX.ValvaRia.Reporting.Base.Models;
using TORLATIX.ValvaRia.LOGIC.MiscTools.MediaRenaming;

namespace TORLATIX.ValvaRia.Reporting.UI {
	public partial class ReportCenter : Form {

		/// <summary>
		/// Built on first read and then cached; assigning null makes the next read build a fresh
		/// one.
		/// </summary>
		private TORLATIX.ValvaRia.LOGIC.MiscTools.MediaRenaming.MediaRenamingFacade renamingFacade
		{
			get
			{
				if (_renamingFacade == null)
					_renamingFacade = new ValvaRia.LOGIC.MiscTools.MediaRenaming.MediaRenamingFacade();

				return _renamingFacade;
			}
			set
			{
				_renamingFacade = value;
			}
		}

		private Dictionary<ReportTypeTag, Infragistics.Win.UltraWinTabControl.UltraTab> m_treeNode2Tabpage =
			new Dictionary<ReportTypeTag, Infragistics.Win.UltraWinTabControl.UltraTab>();
		
		public ReportCenter()
		{
			// Designer setup runs first so the tabs and height exist before they are adjusted; the
			// height is then capped at the smallest working area, e.g. screens of 1040 and 1400
			// with a 1200 form give 1040.
			InitializeComponent();

			// MaxScreenHeight init
			int MaxScreenHeight =
				Screen.AllScreens
				   .Select(x => x.WorkingArea.Height)
				   .Min();
			// adjust forms height to MaxScreenHeight
			this.Height = Math.Min(MaxScreenHeight, this.Height);

			// adjust  the scrollable tabcontrols
			foreach (var ctrl in uTabValvaRia.Controls)
			{
				var ultraTabPageControl = ctrl as Infragistics.Win.UltraWinTabControl.UltraTabPageControl;
				if (ultraTabPageControl != null)
				{
					ultraTabPageControl.AutoScroll = true;
				}
			}

			this.InitializeClass();
			this.InitializeToolTip();
			this.SetObservationColorsTag();

			if (!DesignMode)
				this.Icon = VxIconProvider.GetIcon();
		}

		public ReportCenter(string callFrom = "SECTION")
			: this()
		{
			XmlObjectIDList = new List<MainObjectID>();
			// Keeps the first three characters, so "SECTION" gives "SEC"; a shorter value makes
			// Substring throw.
			m_callFrom = callFrom.Substring(0, 3);

		}

		public bool isStatistics
		{
			get
			{
				return m_isStatistics;
			}
			set
			{
				m_isStatistics = value;
			}
		}
		public bool IgnoreReadOnlyAssets {get;set;}

		public bool UseRowNumberNotSortOrder { get; set; }
		public bool IsAnyWorkOrderReportSelected
		{
			get
			{
				// True when any of these seven tree nodes, looked up by tag, is checked.
				return newtreeValvaRiaRehabReports[ReportTypeTag.TAG_WorkorderPreAcceptedPrint].Checked
						 || newtreeValvaRiaRehabReports[ReportTypeTag.TAG_WorkorderPreAccepted2].Checked
						 || newtreeValvaRiaRehabReports[ReportTypeTag.TAG_WorkorderPreRefusedPrint].Checked
						 || newtreeValvaRiaRehabReports[ReportTypeTag.TAG_WorkorderPreRefused2].Checked
						 || newtreeValvaRiaRehabReports[ReportTypeTag.TAG_QuotationRequestEvaluationPrint].Checked
						 || newtreeValvaRiaRehabReports[ReportTypeTag.TAG_OfferEvaluationPrint].Checked
						 || newtreeValvaRiaRehabReports[ReportTypeTag.TAG_WorkorderAccepted].Checked;
			}
		}
		/// <summary>
		/// Other code can set this, but only this class can read it.
		/// </summary>
		public Guid? CurrentWorkOrderId{ private get; set; }
	}


}

/*
 * Edits the catalogue joins kept in the "[CatalogJoining]" config section, where each row links a
 * catalogue to a country and language. ShowDialog reads the section into m_joinList and binds it
 * to the grid. The context menu adds or removes rows and then rebinds the grid. OK commits the
 * grid, rewrites the whole section from the list and saves it, so the dialog has to be opened
 * through ShowDialog with a config.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using TORLATIX.Core.UI;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Data.EF;
using ValvaRia.SharedResources;
using Resources = ValvaRia.SharedResources.Resources;

namespace TORLATIX.ValvaRia.UI
{
	public partial class TemplateJoinCatalog : BaseDialog
	{
		private const string CLASS_NAME = "TORLATIX.ValvaRia.UI.TemplateJoinCatalog";

		bool m_isDisposed = false;
		/// <summary>
		/// Catalogue that InitializeResources leaves out of the join dropdown, so it is not offered
		/// as its own join target.
		/// </summary>
		private Guid? m_catalogGuid;
		/// <summary>
		/// Rows shown in the grid; ShowDialog fills them from the config and OK writes them back.
		/// </summary>
		private BindingList<Join> m_joinList = new BindingList<Join>();

		AdvancedComboColumn Catalog = new AdvancedComboColumn();
		AdvancedComboColumn Country = new AdvancedComboColumn();
		AdvancedComboColumn Language = new AdvancedComboColumn();

		public TemplateJoinCatalog() : base() 
		{
			InitializeComponent();
			this.InitializeResources();
			Title = Translation.Txt(CLASS_NAME, "TxtTitle", "Join catalogues");
		}

		public TemplateJoinCatalog(string title) : base(title)
		{
			InitializeComponent();
			this.InitializeResources();

		}

		public override DialogResult ShowDialog(ShowMode showMode, PresetMode presetMode, TORLATIX.Core.BaseConfig config = null)
		{
			m_showMode = showMode;
			m_presetMode = presetMode;
			m_config = config;

			if (config != null)
			{
				object[] sections = config.Get("[CatalogJoining]", "%", null, false, false, true, false);

				if ((sections != null) && (sections.Length > 0))
				{
					string key = "";
					string val = "";
					string cty = "";
					string lng = "";
					foreach (object section in sections)
					{
						// Each entry has the form that OK writes, country_language.n=catalog. For
						// example, "DE_de.2=<guid>" yields country "DE" and language "de" (the
						// ".2" order suffix is dropped), and the GUID comes from after '='. A
						// value that is not a GUID makes new Guid throw.
						key = CoreLib.PartOf(1, section?.ToString() ?? "", "=", false);
						val = CoreLib.PartOf(2, section?.ToString() ?? "", "=", true);
						cty = CoreLib.PartOf(1, key, "_", false);
						lng = CoreLib.PartOf(2, key, "_", true);
						lng = CoreLib.PartOf(1, lng, ".", false);

						m_joinList.Add(new Join() { Catalog = new Guid(val), Country = cty, Language = lng});
					}
				}
			}
			editorJoin.DataSource = m_joinList;
			

			//Show into user interface
			return base.ShowDialog();
		}

		private class Join
		{
			private Guid m_catalog;
			private string m_country;
			private string m_language;

			public Guid Catalog
			{
				get
				{
					return m_catalog;
				}
				set
				{
					this.m_catalog = value;
				}
			}
			public string Country
			{
				get
				{
					return m_country;
				}
				set
				{
					this.m_country = value;
				}
			}
			public string Language
			{
				get
				{
					return m_language;
				}
				set
				{
					this.m_language = value;
				}
			}
			/// <summary>
			/// Used for sorting and as the config key; a null country or language adds an empty
			/// string, giving for example "_de".
			/// </summary>
			public string Key
			{
				get
				{
					return m_country + "_" + m_language;
				}
			}
		}

		private void editorJoin_CurrentChanged(object sender, EventArgs e)
		{
		}

		private void editorJoin_ContextMenuClick(object sender, ContextMenuArgs e)
		{
			// After either action the grid is rebound to a fresh copy of m_joinList. The copy
			// holds the same Join objects, so edits made in the grid still reach the rows that OK
			// saves.
			switch (e.ContextItem)
			{
				case (int)GridControlBase.ContextMenuItems.AddRow:
					Join newJoin = new Join();
					m_joinList.Add(newJoin);
					break;

				case (int)GridControlBase.ContextMenuItems.DeleteRow:
					BindingSource bs = editorJoin.Binding;
					if (bs.Current != null)
					{
						Join currentRow = (Join)bs.Current;
						m_joinList.Remove(currentRow);
					}
					break;
			}

			//refresh the grid list from binding
			editorJoin.Binding.DataSource = new BindingList<Join>(m_joinList).ToList<Join>();
		}

		protected override void bottomPanel_ButtonOK_Click(object sender, EventArgs e)
		{
			//Save joined catalogues
			this.editorJoin.Grid.EndEdit();
			// EndEdit above pushes any pending cell edit into its Join before sorting. Rows are
			// sorted by Key and numbered from 1, so FR/fr and DE/de are written as "DE_de.1" and
			// "FR_fr.2".
			List<Join> list = this.m_joinList.OrderBy(r => r.Key).ToList<Join>();

			// All old entries are removed first, so rows deleted in the grid and the old
			// numbering do not survive the rewrite; with no rows left none is written.
			this.m_config.DeleteAllKeys("[CatalogJoining]", "%");
			int i = 1;
			foreach (Join item in list)
			{
				this.m_config.Set("[CatalogJoining]", item.Key + "." + (i++).ToString(), (ConfigControl)1, new object[]
				{
			item.Catalog
				});
			}
			this.m_config.Save();

			DialogResult = System.Windows.Forms.DialogResult.OK;
		}

		protected override void bottomPanel_ButtonCancel_Click(object sender, EventArgs e)
		{
		}

		public Guid? CatalogGuid
		{
			get
			{
				return this.m_catalogGuid;
			}
			set
			{
				this.m_catalogGuid = value;
			}
		}

        public Type GetType()
        {
            return typeof(TemplateJoinCatalog);
        }

	}
}

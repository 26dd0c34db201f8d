using TORLATIX.Core;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.ValvaRia.CONTENT_EDITORS;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.GAEB;
using TORLATIX.ValvaRia.XML;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using static TORLATIX.Core.BaseConfig;
using static TORLATIX.Core.CoreLib;
using static TORLATIX.Core.Translation;
using static TORLATIX.Core.UI.MessageDialogs.VXMessageBox;
using static TORLATIX.ValvaRia.APPS.GAEB.WorkOrderControl;
using static Infragistics.Win.UltraWinGrid.UltraGridAction;

namespace TORLATIX.ValvaRia.APPS.GAEB
{
  partial class WorkOrderControl
  {
    private const string CLASS_NAME = "TORLATIX.ValvaRia.APPS.GAEB.WorkOrderControl";
    private bool m_isDisposed;
    private MetaBase m_catalogBase;
    private ErrorLogger m_errorLogger;
    private ProcessLogger m_processLogger;
    private ProgramConfig m_configuration;
    private UserDatabase m_userDatabase;
    private MetaDatabase m_globalMetaDatabase;
    private GAEB90 m_gaeb90;
    private bool m_fromCatalog;
    private bool m_perhapsModified;
    private string m_currentColumn;
    private System.ComponentModel.IContainer components;
    private TORLATIX.ValvaRia.UI.AdvancedUltraGrid ultraGridMethods;
    private System.Windows.Forms.Panel panelGAEBInfo;
    private System.Windows.Forms.TextBox textBoxPosMask;
    private System.Windows.Forms.Label labelPosMask;
    private System.Windows.Forms.TextBox textBoxCustomer;
    private System.Windows.Forms.Label labelCustomer;
    private System.Windows.Forms.TextBox textBoxCurrency;
    private System.Windows.Forms.Label labelCurrency;
    private System.Windows.Forms.TextBox textBoxDate;
    private System.Windows.Forms.Label labelDate;
    private System.Windows.Forms.TextBox textBoxOffer;
    private System.Windows.Forms.Label labelOffer;
    private System.Windows.Forms.TextBox textBoxProject;
    private System.Windows.Forms.Label labelProject;
    private System.Windows.Forms.ContextMenuStrip contextMenu;
    private System.Windows.Forms.ToolStripMenuItem menuItemClearColumn;

    public List<CatalogColumn> MethodCols
    {
      get { return m_methodCols; }
    }
    private List<CatalogColumn> m_methodCols = new List<CatalogColumn>
    {
      new CatalogColumn("M_Key", "#"                  , 0, 0, 0, 100, 100, null, 999),
      new CatalogColumn("M_Position", "Position"      , 1, 0, 0, 100, 100, null, 999),
      new CatalogColumn("M_Method"  , "Method"        , 1, 1, 1, 450, 100, null, 999),
      new CatalogColumn("M_GoverningPosition", "Work Report", 1, 1, 7, 150, 50, null, 999),
      new CatalogColumn("M_Process" , "Process"       , 1, 1, 3, 200, 50, null, 999),
      new CatalogColumn("M_Color"   , "Color"         , 1, 1, 3, 150, 50, null, 999),
      new CatalogColumn("M_Length"  , "HL/Length"     , 1, 1, 3, 150, 50, null, 999),
      new CatalogColumn("M_Quantity", "Quantity"      , 1, 1, 1, 150, 50, null, 999),
      new CatalogColumn("M_Unit"    , "Unit"          , 1, 1, 3, 150, 50, null, 999),
      new CatalogColumn("M_Price"   , "Price"         , 1, 1, 3, 150, 50, null, 999),
      new CatalogColumn("M_FullKey" , "Full Key"      , 0, 0, 0, 100, 100, null, 999)
    };
    private List<AdvancedItem> m_listUnit = new List<AdvancedItem>
    {
      new AdvancedItem(new string[] {"mm"},"mm",0,null,null,false),
      new AdvancedItem(new string[] {"mm²"},"mm²",0,null,null,false),
      new AdvancedItem(new string[] {"mm³"},"mm³",0,null,null,false),
      new AdvancedItem(new string[] {"cm"},"cm",0,null,null,false),
      new AdvancedItem(new string[] {"cm²"},"cm²",0,null,null,false),
      new AdvancedItem(new string[] {"cm³"},"cm³",0,null,null,false),
      new AdvancedItem(new string[] {"m"},"m",0,null,null,false),
      new AdvancedItem(new string[] {"m²"},"m²",0,null,null,false),
      new AdvancedItem(new string[] {"m³"},"m³",0,null,null,false),
      new AdvancedItem(new string[] {"%"},"%",0,null,null,false),
      new AdvancedItem(new string[] {"l"},"l",0,null,null,false),
      new AdvancedItem(new string[] {"in"},"in",0,null,null,false),
      new AdvancedItem(new string[] {"in²"},"in²",0,null,null,false),
      new AdvancedItem(new string[] {"in³"},"in³",0,null,null,false),
      new AdvancedItem(new string[] {"ft"},"ft",0,null,null,false),
      new AdvancedItem(new string[] {"ft²"},"ft²",0,null,null,false),
      new AdvancedItem(new string[] {"ft³"},"ft³",0,null,null,false),
      new AdvancedItem(new string[] {"ppu/Item/Stk."},"ppu",0,null,null,false),
      new AdvancedItem(new string[] {"Shift"},"shift",0,null,null,false),
      new AdvancedItem(new string[] {"Job"},"job",0,null,null,false),
      new AdvancedItem(new string[] {"kg"},"kg",0,null,null,false),
      new AdvancedItem(new string[] {"lb"},"lb",0,null,null,false),
      new AdvancedItem(new string[] {"Ton/Tonne"},"ton",0,null,null,false),
      new AdvancedItem(new string[] {"h"},"h",0,null,null,false)
    };
    private BindingList<Methods> m_methodList = new BindingList<Methods>();
    private string m_baseCountry = "D";
    private string m_baseLanguage = "DEU";
    private string m_baseCurrency = "EUR";
    private string m_baseUnit = "m";
    private string m_resourcePath = @"C:\Users\Public\Documents\TORLATIX\Common\Resources";
    private string m_protocolPath = @"C:\Users\Public\Documents\TORLATIX\Common\Protocols";
    private string m_catalogPath = @"C:\Users\Public\Documents\TORLATIX\Common\Catalogs";
    private string m_schemaPath = @"C:\Users\Public\Documents\TORLATIX\Common\Schemas";
    private string m_title = "Work Order Mini Editor";

    public WorkOrderControl()
    {
      InitializeComponent();

      m_methodCols[0].Caption = Txt(CLASS_NAME, "txtNumber", "#");
      m_methodCols[1].Caption = Txt(CLASS_NAME, "txtPosition", "Position");
      m_methodCols[2].Caption = Txt(CLASS_NAME, "txtMethod", "Method");
      m_methodCols[3].Caption = Txt(CLASS_NAME, "txtWorkReport", "Work Report");
      m_methodCols[4].Caption = Txt(CLASS_NAME, "txtProcess", "Process");
      m_methodCols[5].Caption = Txt(CLASS_NAME, "txtColor", "Color");
      m_methodCols[6].Caption = Txt(CLASS_NAME, "txtHLLength", "WL/Length");
      m_methodCols[7].Caption = Txt(CLASS_NAME, "txtQuantity", "Quant");
      m_methodCols[8].Caption = Txt(CLASS_NAME, "txtUnit", "Unit");
      m_methodCols[9].Caption = Txt(CLASS_NAME, "txtPrice", "Price");
      m_methodCols[10].Caption = Txt(CLASS_NAME, "txtFullKey", "Full #");

      ultraGridMethods.ColumnPrefixes = new string[] { "M_" };
      ultraGridMethods.MakeEditorGrid(null);
      ultraGridMethods.CreateColumns(m_methodCols, 0);

      this.ultraGridMethods.DisplayLayout.Bands[0].Columns["M_Process"].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDown;

      this.ultraGridMethods.DisplayLayout.Bands[0].Columns["M_GoverningPosition"].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.CheckBox;

      this.ultraGridMethods.DisplayLayout.Bands[0].Columns["M_Color"].DataType = typeof(Color);
      this.ultraGridMethods.DisplayLayout.Bands[0].Columns["M_Color"].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.Color;

      this.ultraGridMethods.DisplayLayout.Bands[0].Columns["M_Length"].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDown;

      this.ultraGridMethods.DisplayLayout.Bands[0].Columns["M_Quantity"].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.Double;
      this.ultraGridMethods.DisplayLayout.Bands[0].Columns["M_Quantity"].Format = "0.00";
      this.ultraGridMethods.DisplayLayout.Bands[0].Columns["M_Quantity"].CellAppearance.TextHAlign = HAlign.Right;

      this.ultraGridMethods.DisplayLayout.Bands[0].Columns["M_Unit"].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDown;

      this.ultraGridMethods.DisplayLayout.Bands[0].Columns["M_Price"].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.Double;
      this.ultraGridMethods.DisplayLayout.Bands[0].Columns["M_Price"].Format = "0.00";
      this.ultraGridMethods.DisplayLayout.Bands[0].Columns["M_Price"].CellAppearance.TextHAlign = HAlign.Right;

      this.ultraGridMethods.UpdateMode = UpdateMode.OnUpdate;
      ultraGridMethods.DataSource = m_methodList;
    }

    private void WorkOrderControl_Load(object sender, System.EventArgs e)
    {
      if (m_configuration != null)
      {
        string options = (((object[])m_configuration.GetDefault("WorkOrderMiniEditorFields")).Scalar<string>(0) + new string('0', 32)).Substring(1);
        SetFieldState(options);
      }

      CreateProcessList();

      List<AdvancedItem> lengthList = new List<AdvancedItem>
      {
        new AdvancedItem(new string[] { Txt(CLASS_NAME, "txtPipeLength", "Pipe length (PL)") }, "PL", 0, null, null, false),
        new AdvancedItem(new string[] { Txt(CLASS_NAME, "txtSectionLength", "Section length (SL/WL)") }, "WL", 0, null, null, false),
        new AdvancedItem(new string[] { Txt(CLASS_NAME, "txtSectionRelated", "Section related (SR)") }, "SR", 0, null, null, false),
        new AdvancedItem(new string[] { Txt(CLASS_NAME, "txtJobRelated", "Job related (JR)") }, "JR", 0, null, null, false)
      };
      CreateValueList("M_Length", lengthList);
      CreateValueList("M_Unit", m_listUnit);
    }

    public ProgramConfig Configuration
    {
      get { return m_configuration; }
      set { m_configuration = value; }
    }

    public UserDatabase UserDataBase
    {
      get { return m_userDatabase; }
      set { m_userDatabase = value; }
    }

    public MetaDatabase GlobalMetaDatabase
    {
      get { return m_globalMetaDatabase; }
      set { m_globalMetaDatabase = value; }
    }

    public GAEB90 Gaeb90
    {
      get { return m_gaeb90; }
      set { m_gaeb90 = value; }
    }

    public string BaseCountry
    {
      get { return m_baseCountry; }
      set { m_baseCountry = value; }
    }

    public string BaseLanguage
    {
      get { return m_baseLanguage; }
      set { m_baseLanguage = value; }
    }

    public string BaseCurrency
    {
      get { return m_baseCurrency; }
      set { m_baseCurrency = value; }
    }

    public string BaseUnit
    {
      get { return m_baseUnit; }
      set { m_baseUnit = value; }
    }

    public string ResourcePath
    {
      get { return m_resourcePath; }
      set { m_resourcePath = value; }
    }

    public string ProtocolPath
    {
      get { return m_protocolPath; }
      set { m_protocolPath = value; }
    }

    public string CatalogPath
    {
      get { return m_catalogPath; }
      set { m_catalogPath = value; }
    }

    public string SchemaPath
    {
      get { return m_schemaPath; }
      set { m_schemaPath = value; }
    }

    public bool FromCatalog
    {
      get { return m_fromCatalog; }
    }

    public string Title
    {
      get { return m_title; }
      set { m_title = value; }
    }

    public bool PerhapsModified
    {
      get { return m_perhapsModified; }
      set { m_perhapsModified = value; }
    }

    private void menuItemClearColumn_Click(object sender, System.EventArgs e)
    {
      if (m_currentColumn == "M_Process" || m_currentColumn == "M_Color" || m_currentColumn == "M_Length")
      {
        foreach (UltraGridRow row in ultraGridMethods.Rows)
        {
          if (m_currentColumn == "M_Color")
          {
            row.Cells[m_currentColumn].Value = Color.Empty;
          }
          else
          {
            row.Cells[m_currentColumn].Value = null;
          }
        }
      }
    }

    private void ultraGridMethods_MouseDown(object sender, MouseEventArgs e)
    {
      if (e.Button == MouseButtons.Right)
      {
        var col = (UltraGridColumn)ultraGridMethods.DisplayLayout.UIElement.ElementFromPoint(e.Location).GetContext(typeof(UltraGridColumn));
        if (col == null)
        {
          menuItemClearColumn.Visible = false;
          return;
        }
        menuItemClearColumn.Visible = true;
        m_currentColumn = col.Key;
        if (m_currentColumn == "M_Process" || m_currentColumn == "M_Color" || m_currentColumn == "M_Length")
        {
          menuItemClearColumn.Enabled = true;
        }
        else
        {
          menuItemClearColumn.Enabled = false;
        }
      }
    }

    public static Color ToColor(object color)
    {
      return ((color != null) && (color.ToInt() != 0)) ? Color.FromArgb(color.ToInt()) : Color.Empty;
    }

    protected override void Dispose(bool disposing)
    {
      if (m_isDisposed)
        return;
      m_isDisposed = true;

      if (disposing)
      {
        menuItemClearColumn.Click -= new System.EventHandler(menuItemClearColumn_Click);
        ultraGridMethods.CellChange -= new CellEventHandler(ultraGridMethods_CellChange);
        ultraGridMethods.CellListSelect -= new CellEventHandler(ultraGridMethods_CellListSelect);
        ultraGridMethods.MouseDown -= new MouseEventHandler(ultraGridMethods_MouseDown);
        Load -= new EventHandler(WorkOrderControl_Load);

        this.ultraGridMethods.Dispose();

        if (components != null)
          components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.panelGAEBInfo = new System.Windows.Forms.Panel();
      this.textBoxPosMask = new System.Windows.Forms.TextBox();
      this.labelPosMask = new System.Windows.Forms.Label();
      this.textBoxCustomer = new System.Windows.Forms.TextBox();
      this.labelCustomer = new System.Windows.Forms.Label();
      this.textBoxCurrency = new System.Windows.Forms.TextBox();
      this.labelCurrency = new System.Windows.Forms.Label();
      this.textBoxDate = new System.Windows.Forms.TextBox();
      this.labelDate = new System.Windows.Forms.Label();
      this.textBoxOffer = new System.Windows.Forms.TextBox();
      this.labelOffer = new System.Windows.Forms.Label();
      this.textBoxProject = new System.Windows.Forms.TextBox();
      this.labelProject = new System.Windows.Forms.Label();
      this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.menuItemClearColumn = new System.Windows.Forms.ToolStripMenuItem();
      this.ultraGridMethods = new TORLATIX.ValvaRia.UI.AdvancedUltraGrid();
      this.panelGAEBInfo.SuspendLayout();
      this.contextMenu.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.ultraGridMethods)).BeginInit();
      this.SuspendLayout();
      // 
      // panelGAEBInfo
      // 
      this.panelGAEBInfo.Controls.Add(this.textBoxPosMask);
      this.panelGAEBInfo.Controls.Add(this.labelPosMask);
      this.panelGAEBInfo.Controls.Add(this.textBoxCustomer);
      this.panelGAEBInfo.Controls.Add(this.labelCustomer);
      this.panelGAEBInfo.Controls.Add(this.textBoxCurrency);
      this.panelGAEBInfo.Controls.Add(this.labelCurrency);
      this.panelGAEBInfo.Controls.Add(this.textBoxDate);
      this.panelGAEBInfo.Controls.Add(this.labelDate);
      this.panelGAEBInfo.Controls.Add(this.textBoxOffer);
      this.panelGAEBInfo.Controls.Add(this.labelOffer);
      this.panelGAEBInfo.Controls.Add(this.textBoxProject);
      this.panelGAEBInfo.Controls.Add(this.labelProject);
      this.panelGAEBInfo.Dock = System.Windows.Forms.DockStyle.Top;
      this.panelGAEBInfo.Location = new System.Drawing.Point(0, 0);
      this.panelGAEBInfo.Name = "panelGAEBInfo";
      this.panelGAEBInfo.Size = new System.Drawing.Size(938, 75);
      this.panelGAEBInfo.TabIndex = 3;
      this.panelGAEBInfo.Visible = false;
      // 
      // textBoxPosMask
      // 
      this.textBoxPosMask.Enabled = false;
      this.textBoxPosMask.Location = new System.Drawing.Point(572, 49);
      this.textBoxPosMask.Name = "textBoxPosMask";
      this.textBoxPosMask.Size = new System.Drawing.Size(364, 20);
      this.textBoxPosMask.TabIndex = 11;
      // 
      // labelPosMask
      // 
      this.labelPosMask.Location = new System.Drawing.Point(475, 46);
      this.labelPosMask.Name = "labelPosMask";
      this.labelPosMask.Size = new System.Drawing.Size(100, 23);
      this.labelPosMask.TabIndex = 10;
      this.labelPosMask.Text = "Pos.-Mask:";
      // 
      // textBoxCustomer
      // 
      this.textBoxCustomer.Enabled = false;
      this.textBoxCustomer.Location = new System.Drawing.Point(572, 26);
      this.textBoxCustomer.Name = "textBoxCustomer";
      this.textBoxCustomer.Size = new System.Drawing.Size(364, 20);
      this.textBoxCustomer.TabIndex = 9;
      // 
      // labelCustomer
      // 
      this.labelCustomer.Location = new System.Drawing.Point(475, 23);
      this.labelCustomer.Name = "labelCustomer";
      this.labelCustomer.Size = new System.Drawing.Size(100, 23);
      this.labelCustomer.TabIndex = 8;
      this.labelCustomer.Text = "Customer:";
      // 
      // textBoxCurrency
      // 
      this.textBoxCurrency.Enabled = false;
      this.textBoxCurrency.Location = new System.Drawing.Point(572, 3);
      this.textBoxCurrency.Name = "textBoxCurrency";
      this.textBoxCurrency.Size = new System.Drawing.Size(364, 20);
      this.textBoxCurrency.TabIndex = 7;
      // 
      // labelCurrency
      // 
      this.labelCurrency.Location = new System.Drawing.Point(475, 0);
      this.labelCurrency.Name = "labelCurrency";
      this.labelCurrency.Size = new System.Drawing.Size(100, 23);
      this.labelCurrency.TabIndex = 6;
      this.labelCurrency.Text = "Currency:";
      // 
      // textBoxDate
      // 
      this.textBoxDate.Enabled = false;
      this.textBoxDate.Location = new System.Drawing.Point(97, 49);
      this.textBoxDate.Name = "textBoxDate";
      this.textBoxDate.Size = new System.Drawing.Size(364, 20);
      this.textBoxDate.TabIndex = 5;
      // 
      // labelDate
      // 
      this.labelDate.Location = new System.Drawing.Point(0, 46);
      this.labelDate.Name = "labelDate";
      this.labelDate.Size = new System.Drawing.Size(100, 23);
      this.labelDate.TabIndex = 4;
      this.labelDate.Text = "Date:";
      // 
      // textBoxOffer
      // 
      this.textBoxOffer.Enabled = false;
      this.textBoxOffer.Location = new System.Drawing.Point(97, 26);
      this.textBoxOffer.Name = "textBoxOffer";
      this.textBoxOffer.Size = new System.Drawing.Size(364, 20);
      this.textBoxOffer.TabIndex = 3;
      // 
      // labelOffer
      // 
      this.labelOffer.Location = new System.Drawing.Point(0, 23);
      this.labelOffer.Name = "labelOffer";
      this.labelOffer.Size = new System.Drawing.Size(100, 23);
      this.labelOffer.TabIndex = 2;
      this.labelOffer.Text = "Offer:";
      // 
      // textBoxProject
      // 
      this.textBoxProject.Enabled = false;
      this.textBoxProject.Location = new System.Drawing.Point(97, 3);
      this.textBoxProject.Name = "textBoxProject";
      this.textBoxProject.Size = new System.Drawing.Size(364, 20);
      this.textBoxProject.TabIndex = 1;
      // 
      // labelProject
      // 
      this.labelProject.Location = new System.Drawing.Point(0, 0);
      this.labelProject.Name = "labelProject";
      this.labelProject.Size = new System.Drawing.Size(100, 23);
      this.labelProject.TabIndex = 0;
      this.labelProject.Text = "Project:";
      // 
      // contextMenu
      // 
      this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemClearColumn});
      this.contextMenu.Name = "contextMenu";
      this.contextMenu.Size = new System.Drawing.Size(148, 26);
      // 
      // menuItemClearColumn
      // 
      this.menuItemClearColumn.Name = "menuItemClearColumn";
      this.menuItemClearColumn.Size = new System.Drawing.Size(147, 22);
      this.menuItemClearColumn.Text = "Clear Column";
      this.menuItemClearColumn.Click += new System.EventHandler(this.menuItemClearColumn_Click);
      // 
      // ultraGridMethods
      // 
      this.ultraGridMethods.CatalogDatabase = null;
      this.ultraGridMethods.ColumnPrefixes = new string[0];
      this.ultraGridMethods.ContextMenuStrip = this.contextMenu;
      this.ultraGridMethods.DateFormat = "yyyy-MM-dd";
      this.ultraGridMethods.DecimalFormat = "0.00";
      this.ultraGridMethods.Dock = System.Windows.Forms.DockStyle.Fill;
      this.ultraGridMethods.Filter = null;
      this.ultraGridMethods.GridDataSource = null;
      this.ultraGridMethods.LayoutProfile = null;
      this.ultraGridMethods.Location = new System.Drawing.Point(0, 75);
      this.ultraGridMethods.MetaDatabase = null;
      this.ultraGridMethods.Name = "ultraGridMethods";
      this.ultraGridMethods.SelectType = Infragistics.Win.UltraWinGrid.SelectType.Default;
      this.ultraGridMethods.Size = new System.Drawing.Size(938, 506);
      this.ultraGridMethods.Sort = null;
      this.ultraGridMethods.SystemDatabase = null;
      this.ultraGridMethods.TabIndex = 2;
      this.ultraGridMethods.Text = "ultraGridMethods";
      this.ultraGridMethods.Title = "ultraGridMethods";
      this.ultraGridMethods.UserDatabase = null;
      this.ultraGridMethods.CellChange += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.ultraGridMethods_CellChange);
      this.ultraGridMethods.CellListSelect += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.ultraGridMethods_CellListSelect);
      this.ultraGridMethods.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ultraGridMethods_MouseDown);
      // 
      // WorkOrderControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.ultraGridMethods);
      this.Controls.Add(this.panelGAEBInfo);
      this.Name = "WorkOrderControl";
      this.Size = new System.Drawing.Size(938, 581);
      this.Load += new System.EventHandler(this.WorkOrderControl_Load);
      this.panelGAEBInfo.ResumeLayout(false);
      this.panelGAEBInfo.PerformLayout();
      this.contextMenu.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.ultraGridMethods)).EndInit();
      this.ResumeLayout(false);
    }
  }
}

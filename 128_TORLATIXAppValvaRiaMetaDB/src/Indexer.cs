/*
 * Sets up how helper assemblies are found for the indexer tool, and provides its About dialog. The
 * resolver declines names that begin with MIVEZA. It loads three named libraries from fixed
 * folders next to the assemblies path, and lets a failed lookup pass quietly for four optional
 * libraries. The About form builds its controls first, then takes its icon from the running
 * executable and fills in translated texts.
 */
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.Data;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Database;
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using System.Runtime.CompilerServices;
using System.CodeDom.Compiler;
using System.ComponentModel;

namespace TORLATIX.App.ValvaRia.MetaDB
{
    /// <summary>
    /// Custom resolution of helper libraries for this tool. Assemblies whose names start with
    /// MIVEZA are never resolved here.
    /// </summary>
    internal class MetaDBAssemblyResolver : AssemblyResolver
    {
        /// <summary>
        /// The name is upper-cased with the invariant culture before the check, so "miveza.Tools"
        /// and "MIVEZA.Tools" are both declined here.
        /// </summary>
        protected override bool ShouldResolveAssembly(string assemblyName) => !assemblyName.ToUpperInvariant().StartsWith("MIVEZA");
        protected override System.Reflection.Assembly LoadFromAplicationSpecifiedPaths(string assemblyName)
        {
            // Each name must match exactly, ignoring case. For example, "Torlatix.ScanExplorer"
            // loads "..\ScanExplorer\Torlatix.ScanExplorer.dll" relative to GetAssembliesPath(),
            // and the file name keeps the caller's casing.
            if (assemblyName.ToUpperInvariant().Equals("TORLATIX.SCANEXPLORER"))
            {
                return this.LoadAssembly(System.IO.Path.Combine(GetAssembliesPath(), @"..\ScanExplorer", $"{assemblyName}.dll"));
            }
            else if (assemblyName.ToUpperInvariant().Equals("TORLATIX.PHOTOASSISTANT"))
            {
                return this.LoadAssembly(System.IO.Path.Combine(GetAssembliesPath(), @"..\PhotoAssistant", $"{assemblyName}.dll"));
            }
            else if (assemblyName.ToUpperInvariant().Equals("CONFIGCLASSES"))
            {
                return this.LoadAssembly(System.IO.Path.Combine(GetAssembliesPath(), @"Elecard", $"{assemblyName}.dll"));
            }
            // For any other name this method knows no folder and returns null.
            return null;
        }

        /// <summary>
        /// Contains is a case-sensitive substring test, so it matches even inside a full display
        /// name with version and culture. For these four libraries it returns false, so a failed
        /// resolve does not throw.
        /// </summary>
        protected override bool ShouldThrowIfFailedResolve(string assemblyName) => !(assemblyName.Contains("PdfSharp")
                                                                                    || assemblyName.Contains("LivewireCSharpShell")
                                                                                    || assemblyName.Contains("Interop.LiveWireLib")
                                                                                    || assemblyName.Contains("Infragistics.License"));
    }

    public class MetaDBAbout : Form
    {
        const string CLASS_NAME = "TORLATIX.App.ValvaRia.MetaDB.MetaDBAbout";

        private void InitializeResources()
        {
            labelVersion.Text = Core.Translation.Txt(CLASS_NAME, "TxtVersion", "Version") + " 1.0.0.6";
            buttonClose.Text = Core.Translation.Txt(CLASS_NAME, "buttonClose", "Close");
        }

        public MetaDBAbout()
        {
            InitializeComponent();
            this.Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);
            // This must follow InitializeComponent, because the labels and the button it writes to
            // are created there.
            InitializeResources();
            // The title is set after InitializeResources and comes from its own translation key.
            this.Text = Core.Translation.Txt(CLASS_NAME, "TxtTitle", "About Meta-DB (Indexer)");
        }

        public MetaDBAbout(string title)
        {
            InitializeComponent();
            this.Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);
            InitializeResources();
            // The caller's title is shown as given, without translation.
            this.Text = title;
        }

        private void buttonClose_Click(object sender, EventArgs e) => this.Close();

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit Dispose, not when called from a
            // finalizer.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelProduct = new System.Windows.Forms.Label();
            this.labelVersion = new System.Windows.Forms.Label();
            this.buttonClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelProduct
            // 
            this.labelProduct.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelProduct.Location = new System.Drawing.Point(2, 48);
            this.labelProduct.Name = "labelProduct";
            this.labelProduct.Size = new System.Drawing.Size(418, 20);
            this.labelProduct.TabIndex = 0;
            this.labelProduct.Text = "ValvaRia VX Meta-DB (Indexer)";
            this.labelProduct.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelVersion
            // 
            this.labelVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelVersion.Location = new System.Drawing.Point(6, 96);
            this.labelVersion.Name = "labelVersion";
            this.labelVersion.Size = new System.Drawing.Size(414, 20);
            this.labelVersion.TabIndex = 1;
            this.labelVersion.Text = "V 1.0.0.0";
            this.labelVersion.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // buttonClose
            // 
            this.buttonClose.Location = new System.Drawing.Point(110, 169);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(200, 48);
            this.buttonClose.TabIndex = 2;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // MetaDBAbout
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(421, 283);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.labelVersion);
            this.Controls.Add(this.labelProduct);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MetaDBAbout";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "MetaDBAbout";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label labelProduct;
        private System.Windows.Forms.Label labelVersion;
        private System.Windows.Forms.Button buttonClose;
        private System.ComponentModel.IContainer components;
    }
}

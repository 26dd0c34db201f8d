/*
 * Builds a developer dialog that lists the devices, functions, values and on-screen objects known
 * to a ValvaRiaCOMM instance, plus the file version and location reported by that class. The
 * constructor stores the instance, and the Load handler checks it before FillControls reads from
 * it, so the instance must be passed in before the form is shown. Two buttons write panel function
 * names and tips to the log instead of the form, splitting the IntPanelFunctions members at
 * MeasTriggerCounter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;

using TORLATIX.Core;

using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.ResourcesPool;

using ValvaRia.VideoInterfaces;

namespace TORLATIX.MiraRio.UI
{
   /// <summary>
   /// Gets useful information to development task 
   /// </summary>
   public class dlgDevelopInfo : Form
   {

      #region "Constructor"

      /// <summary>
      /// The instance is stored after InitializeComponent and is only read once Load fires, so it
      /// is in place before any list is filled.
      /// </summary>
      public dlgDevelopInfo(ValvaRiaCOMM WCCOMM)
      {
         InitializeComponent();

         //my code:
         m_ValvaRiaCOMM = WCCOMM;

      }

      #endregion


      #region "Events: Form dialog"

      /// <summary>
      /// Runs when the form is first shown. It fills every list and label in a single pass.
      /// </summary>
      private void dlgDevelopInfo_Load(object sender, EventArgs e)
      {
         try
         {

            // Fails before any list is touched, so a dialog built with null shows no partial data.
            if (m_ValvaRiaCOMM == null)
            {
               throw new ArgumentNullException("ValvaRiaCOMM", "The field must be set before the form is loaded.");
            }


            // The icon replaces the designer's "OK" text, which is then cleared so the text does
            // not sit over the image.
            btnOK.Image = ImageResources.ButtonIcon32x32("Ok");
            btnOK.Text = "";

            FillControls();
         }
         catch (Exception ex)
         {
            // With a debugger attached, the exception is shown and the form still opens. Without
            // one, it is rethrown to the caller that shows the form.
            if (Debugger.IsAttached)
               MessageBox.Show((ex).ToString(), "Exception in dlgDevelopInfo_Load()", MessageBoxButtons.OK, MessageBoxIcon.Error);
            else
               throw;
         }

      }

      #endregion


      /// <summary>
      /// Displays all acrive devices of ValvaRiaCOMM
      /// </summary>
      private void FillControls()
      {
         lstAvailableDevices.Items.Clear();
         DeviceTableEntry[] AvailableDevices = m_ValvaRiaCOMM.GetAvailableDevices();
         // Appends to the designer text, so three devices give "Available devices - 3". The count
         // is the raw array length, and the selected-devices label gets no count.
         lblAvailableDevices.Text += " - " + AvailableDevices.Length;
         foreach (DeviceTableEntry X in AvailableDevices)
            lstAvailableDevices.Items.Add(((int)X.DeviceID) + " - " + X);


         lstSelectedDevices.Items.Clear();
         DeviceTableEntry[] SelectedDevices = m_ValvaRiaCOMM.GetConfiguredDevices();
         foreach (DeviceTableEntry Device in SelectedDevices)
            lstSelectedDevices.Items.Add(((int)Device.DeviceID) + " - " + Device);

         lstAvailableFunctions.Items.Clear();
         FunctionTableEntry[] AvailableFunctions = m_ValvaRiaCOMM.GetAvailableFunctions();
         // Counts only the entries actually listed. Five entries with one null and one
         // NonDefinedFunction give a count of 3.
         int m = 0;
         foreach (FunctionTableEntry Function in AvailableFunctions)
         { 
            if(Function != null && Function.FunctionID != Functions.NonDefinedFunction)
            {
               lstAvailableFunctions.Items.Add(((int)Function.FunctionID) + " - " + Function.Name + " -> " +
                  Function.AttachedDevice.Name + " | " + Function.AlternateDevice.Name);
               m++;
            }


         }
         lblAvailableFunctions.Text += " - " + m;

         lstAvailableValues.Items.Clear();
         ValueTableEntry[] AvailableValues = m_ValvaRiaCOMM.GetAvailableValues();
         m = 0;
         foreach (ValueTableEntry Value in AvailableValues)
         {
            // A ValueID of 0 is filtered out in the same way as NonDefinedFunction above.
            if (Value != null && Value.ValueID != 0)
            {
               lstAvailableValues.Items.Add(((int)Value.ValueID) + " - " + Value.Name + " -> " +
                  Value.AttachedDevice.Name + " | " + Value.AlternateDevice.Name);
               m++;
            }


         }
         lblAvailableValues.Text += " - " + m;

         lstAvailableObjects.Items.Clear();
         m = 0;
         // Lists every member of the OSDObjects enum, so this count comes from the enum's
         // definition rather than from the connected devices.
         foreach (OSDObjects OSDo in Enum.GetValues(typeof(global::ValvaRia.VideoInterfaces.OSDObjects)))
         {
            lstAvailableObjects.Items.Add(((int)OSDo) + " - " + OSDo);
            m++;
         }
         lblAvailableObjects.Text += " - " + m;



         // Both values come from static members of the ValvaRiaCOMM type, not from the stored
         // instance.
         lblAssVersion.Text = ValvaRiaCOMM.GetAssFileVersion().ToString();
         lblAssLocation.Text = ValvaRiaCOMM.GetAssLocation();
      }


      #region "Events: own buttons"

      /// <summary>
      /// Lists all PanelValues incl. Name and Tip
      /// </summary>
      private void btnPanelValuesList_Click(object sender, EventArgs e)
      {
         foreach (IntPanelFunctions pf in Enum.GetValues(typeof(IntPanelFunctions)))
         {
            // Takes the members at or above MeasTriggerCounter, and the functions button takes the
            // rest, so the two buttons together log each member once. Entries are written as
            // errors via WriteForcedMsg.
            if (pf >= IntPanelFunctions.MeasTriggerCounter)
            {
               clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.eErr, clsCore.enmClassTypes.enmPhotoAssistant,
       "", "", pf.ToString() + ": " + PanelTranslations.PanelFunctionName(pf) + ", " +  PanelTranslations.PanelFunctionTip(pf));
            }
         }




      }


      /// <summary>
      /// Lists all PanelFuntions incl. Name and Tip
      /// </summary>
      private void btnPanelFunctionsList_Click(object sender, EventArgs e)
      {
         // Uses the complementary test to the values button, so only members below
         // MeasTriggerCounter are logged here.
         foreach (IntPanelFunctions pf in Enum.GetValues(typeof(IntPanelFunctions)))
         {
            if (pf < IntPanelFunctions.MeasTriggerCounter)
            {
               clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.eErr, clsCore.enmClassTypes.enmPhotoAssistant,
       "", "", pf.ToString() + ": " + PanelTranslations.PanelFunctionName(pf) + ", " + PanelTranslations.PanelFunctionTip(pf));
            }
         }




      }

      #endregion



      #region "Fields and Properties"

      /// <summary>
      /// Set only by the constructor, and read by FillControls for the device, function and value
      /// tables.
      /// </summary>
      ValvaRiaCOMM m_ValvaRiaCOMM;

      #endregion


      #region Windows Form Designer stuff -----------------------------------------------------------------

      /// <summary>
      /// Disposes the designer container only when called with disposing true, then lets the base
      /// Form release the controls.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      private System.ComponentModel.IContainer components = null;
      private System.Windows.Forms.Label lblSelectedDevices;
      private System.Windows.Forms.Label lblAvailableDevices;
      private System.Windows.Forms.ListBox lstSelectedDevices;
      private System.Windows.Forms.ListBox lstAvailableDevices;
      private System.Windows.Forms.Label lblAvailableFunctions;
      private System.Windows.Forms.ListBox lstAvailableFunctions;
      private System.Windows.Forms.Label lblAvailableValues;
      private System.Windows.Forms.ListBox lstAvailableValues;
      private System.Windows.Forms.Label lblAvailableObjects;
      private System.Windows.Forms.ListBox lstAvailableObjects;
      private System.Windows.Forms.Label lblAssVersion;
      private System.Windows.Forms.Label lblAssLocation;
      private System.Windows.Forms.Label label1;
      private System.Windows.Forms.Label label2;
      private System.Windows.Forms.Button btnOK;
      private System.Windows.Forms.Button btnPanelValuesList;
      private System.Windows.Forms.Button btnPanelFunctionsList;








      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         this.lblSelectedDevices = new System.Windows.Forms.Label();
         this.lblAvailableDevices = new System.Windows.Forms.Label();
         this.lstSelectedDevices = new System.Windows.Forms.ListBox();
         this.lstAvailableDevices = new System.Windows.Forms.ListBox();
         this.lblAvailableFunctions = new System.Windows.Forms.Label();
         this.lstAvailableFunctions = new System.Windows.Forms.ListBox();
         this.lblAvailableValues = new System.Windows.Forms.Label();
         this.lstAvailableValues = new System.Windows.Forms.ListBox();
         this.lblAvailableObjects = new System.Windows.Forms.Label();
         this.lstAvailableObjects = new System.Windows.Forms.ListBox();
         this.lblAssVersion = new System.Windows.Forms.Label();
         this.lblAssLocation = new System.Windows.Forms.Label();
         this.label1 = new System.Windows.Forms.Label();
         this.label2 = new System.Windows.Forms.Label();
         this.btnOK = new System.Windows.Forms.Button();
         this.btnPanelValuesList = new System.Windows.Forms.Button();
         this.btnPanelFunctionsList = new System.Windows.Forms.Button();
         this.SuspendLayout();
         // 
         // lblSelectedDevices
         // 
         this.lblSelectedDevices.AutoSize = true;
         this.lblSelectedDevices.Location = new System.Drawing.Point(172, 10);
         this.lblSelectedDevices.Name = "lblSelectedDevices";
         this.lblSelectedDevices.Size = new System.Drawing.Size(89, 13);
         this.lblSelectedDevices.TabIndex = 7;
         this.lblSelectedDevices.Text = "Selected devices";
         // 
         // lblAvailableDevices
         // 
         this.lblAvailableDevices.AutoSize = true;
         this.lblAvailableDevices.Location = new System.Drawing.Point(9, 10);
         this.lblAvailableDevices.Name = "lblAvailableDevices";
         this.lblAvailableDevices.Size = new System.Drawing.Size(90, 13);
         this.lblAvailableDevices.TabIndex = 6;
         this.lblAvailableDevices.Text = "Available devices";
         // 
         // lstSelectedDevices
         // 
         this.lstSelectedDevices.FormattingEnabled = true;
         this.lstSelectedDevices.Location = new System.Drawing.Point(175, 26);
         this.lstSelectedDevices.Name = "lstSelectedDevices";
         this.lstSelectedDevices.Size = new System.Drawing.Size(159, 186);
         this.lstSelectedDevices.TabIndex = 5;
         // 
         // lstAvailableDevices
         // 
         this.lstAvailableDevices.FormattingEnabled = true;
         this.lstAvailableDevices.Location = new System.Drawing.Point(10, 26);
         this.lstAvailableDevices.Name = "lstAvailableDevices";
         this.lstAvailableDevices.Size = new System.Drawing.Size(159, 186);
         this.lstAvailableDevices.TabIndex = 4;
         // 
         // lblAvailableFunctions
         // 
         this.lblAvailableFunctions.AutoSize = true;
         this.lblAvailableFunctions.Location = new System.Drawing.Point(337, 10);
         this.lblAvailableFunctions.Name = "lblAvailableFunctions";
         this.lblAvailableFunctions.Size = new System.Drawing.Size(99, 13);
         this.lblAvailableFunctions.TabIndex = 9;
         this.lblAvailableFunctions.Text = "Available Functions";
         // 
         // lstAvailableFunctions
         // 
         this.lstAvailableFunctions.FormattingEnabled = true;
         this.lstAvailableFunctions.Location = new System.Drawing.Point(340, 26);
         this.lstAvailableFunctions.Name = "lstAvailableFunctions";
         this.lstAvailableFunctions.Size = new System.Drawing.Size(290, 290);
         this.lstAvailableFunctions.TabIndex = 8;
         // 
         // lblAvailableValues
         // 
         this.lblAvailableValues.AutoSize = true;
         this.lblAvailableValues.Location = new System.Drawing.Point(633, 10);
         this.lblAvailableValues.Name = "lblAvailableValues";
         this.lblAvailableValues.Size = new System.Drawing.Size(85, 13);
         this.lblAvailableValues.TabIndex = 11;
         this.lblAvailableValues.Text = "Available Values";
         // 
         // lstAvailableValues
         // 
         this.lstAvailableValues.FormattingEnabled = true;
         this.lstAvailableValues.Location = new System.Drawing.Point(636, 26);
         this.lstAvailableValues.Name = "lstAvailableValues";
         this.lstAvailableValues.Size = new System.Drawing.Size(264, 290);
         this.lstAvailableValues.TabIndex = 10;
         // 
         // lblAvailableObjects
         // 
         this.lblAvailableObjects.AutoSize = true;
         this.lblAvailableObjects.Location = new System.Drawing.Point(903, 10);
         this.lblAvailableObjects.Name = "lblAvailableObjects";
         this.lblAvailableObjects.Size = new System.Drawing.Size(89, 13);
         this.lblAvailableObjects.TabIndex = 19;
         this.lblAvailableObjects.Text = "Available Objects";
         // 
         // lstAvailableObjects
         // 
         this.lstAvailableObjects.FormattingEnabled = true;
         this.lstAvailableObjects.Location = new System.Drawing.Point(906, 26);
         this.lstAvailableObjects.Name = "lstAvailableObjects";
         this.lstAvailableObjects.Size = new System.Drawing.Size(177, 290);
         this.lstAvailableObjects.TabIndex = 18;
         // 
         // lblAssVersion
         // 
         this.lblAssVersion.AutoSize = true;
         this.lblAssVersion.Location = new System.Drawing.Point(165, 355);
         this.lblAssVersion.Name = "lblAssVersion";
         this.lblAssVersion.Size = new System.Drawing.Size(69, 13);
         this.lblAssVersion.TabIndex = 20;
         this.lblAssVersion.Text = "lblAssVersion";
         // 
         // lblAssLocation
         // 
         this.lblAssLocation.AutoSize = true;
         this.lblAssLocation.Location = new System.Drawing.Point(165, 368);
         this.lblAssLocation.Name = "lblAssLocation";
         this.lblAssLocation.Size = new System.Drawing.Size(75, 13);
         this.lblAssLocation.TabIndex = 21;
         this.lblAssLocation.Text = "lblAssLocation";
         // 
         // label1
         // 
         this.label1.AutoSize = true;
         this.label1.Location = new System.Drawing.Point(9, 355);
         this.label1.Name = "label1";
         this.label1.Size = new System.Drawing.Size(150, 13);
         this.label1.TabIndex = 22;
         this.label1.Text = "Version of MiraRio:";
         // 
         // label2
         // 
         this.label2.AutoSize = true;
         this.label2.Location = new System.Drawing.Point(9, 368);
         this.label2.Name = "label2";
         this.label2.Size = new System.Drawing.Size(51, 13);
         this.label2.TabIndex = 23;
         this.label2.Text = "Location:";
         // 
         // btnOK
         // 
         this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
         this.btnOK.Location = new System.Drawing.Point(1023, 408);
         this.btnOK.Name = "btnOK";
         this.btnOK.Size = new System.Drawing.Size(60, 60);
         this.btnOK.TabIndex = 24;
         this.btnOK.Text = "OK";
         this.btnOK.UseVisualStyleBackColor = true;
         // 
         // btnPanelValuesList
         // 
         this.btnPanelValuesList.Location = new System.Drawing.Point(8, 256);
         this.btnPanelValuesList.Name = "btnPanelValuesList";
         this.btnPanelValuesList.Size = new System.Drawing.Size(112, 24);
         this.btnPanelValuesList.TabIndex = 25;
         this.btnPanelValuesList.Text = "Panel Values List";
         this.btnPanelValuesList.UseVisualStyleBackColor = true;
         this.btnPanelValuesList.Click += new System.EventHandler(this.btnPanelValuesList_Click);
         // 
         // btnPanelFunctionsList
         // 
         this.btnPanelFunctionsList.Location = new System.Drawing.Point(8, 224);
         this.btnPanelFunctionsList.Name = "btnPanelFunctionsList";
         this.btnPanelFunctionsList.Size = new System.Drawing.Size(112, 24);
         this.btnPanelFunctionsList.TabIndex = 26;
         this.btnPanelFunctionsList.Text = "Panel Functions List";
         this.btnPanelFunctionsList.UseVisualStyleBackColor = true;
         this.btnPanelFunctionsList.Click += new System.EventHandler(this.btnPanelFunctionsList_Click);
         // 
         // dlgDevelopInfo
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.ClientSize = new System.Drawing.Size(1106, 480);
         this.Controls.Add(this.btnPanelFunctionsList);
         this.Controls.Add(this.btnPanelValuesList);
         this.Controls.Add(this.btnOK);
         this.Controls.Add(this.label2);
         this.Controls.Add(this.label1);
         this.Controls.Add(this.lblAssLocation);
         this.Controls.Add(this.lblAssVersion);
         this.Controls.Add(this.lblAvailableObjects);
         this.Controls.Add(this.lstAvailableObjects);
         this.Controls.Add(this.lblAvailableValues);
         this.Controls.Add(this.lstAvailableValues);
         this.Controls.Add(this.lblAvailableFunctions);
         this.Controls.Add(this.lstAvailableFunctions);
         this.Controls.Add(this.lblSelectedDevices);
         this.Controls.Add(this.lblAvailableDevices);
         this.Controls.Add(this.lstSelectedDevices);
         this.Controls.Add(this.lstAvailableDevices);
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
         this.Name = "dlgDevelopInfo";
         this.ShowInTaskbar = false;
         this.Text = "dlgDevelopInfo";
         this.Load += new System.EventHandler(this.dlgDevelopInfo_Load);
         this.ResumeLayout(false);
         this.PerformLayout();

      }
      #endregion


   }
}

/*
 * A modal dialog that edits one distance value. The constructor shows the starting value formatted
 * to the configured number of decimal places. The key filter lets through only digits, backspace,
 * one leading minus sign and one decimal separator, and it turns either ',' or '.' into the
 * current culture's separator. OK parses and rounds the text to the same setting, then stores it
 * in Distance and closes with DialogResult.OK. Cancel closes and leaves Distance null.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.Database;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace TORLATIX.App.ValvaRia.VX.DIALOGS;

public class DistanceDialog : Form
{
    private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.DIALOGS.DistanceDialogV2";

    private IContainer components;
    private Button btnCancel;
    private Button btnOk;
    private TextBox txtBoxDistance;

    public DistanceDialog(decimal initDistance)
    {
        InitializeComponent();
        InitializeApp();
        // The setting (default 3) sets the number of fixed-point digits, so 12.5 is shown as
        // "12.500" in the current culture.
        txtBoxDistance.Text = initDistance.ToString("F" + TORLATIXCommon.Application.Configuration
            .GetFirstSettingInt("GeneralSettings_RoundMeasurementValues", 3));
    }

    /// <summary>
    ///     The distance, when the form closes with DialogResult.OK set.
    /// </summary>
    public decimal? Distance { get; private set; }

    private void InitializeApp()
    {
        var icon = global::ValvaRia.SharedResources.Resources.ConvertImageToIcon(
            global::ValvaRia.SharedResources.Resources.Icon16x16("valvaria_vx"));
        Icon = icon;
        btnCancel.ImageAlign = ContentAlignment.MiddleCenter;
        btnCancel.Image = global::ValvaRia.SharedResources.Resources.ButtonIcon32x32("Cancel");
        btnOk.ImageAlign = ContentAlignment.MiddleCenter;
        btnOk.Image = global::ValvaRia.SharedResources.Resources.ButtonIcon32x32("Ok");

        Text = Translation.Txt(CLASS_NAME, "lblDistance", "Distance");
    }

    private char GetDecimalDelimiter()
    {
        // char.Parse needs a string of exactly one character, so this only works for cultures
        // whose decimal separator is a single character.
        return char.Parse(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
    }

    // -- EVENTS -- ------------------------
    private void btnCancel_Click(object sender, EventArgs e)
    {
        DialogResult = DialogResult.Cancel;
    }

    private void btnOk_Click(object sender, EventArgs e)
    {
        // TryParse uses the current culture, which is why the key filter rewrites ',' and '.' into
        // that culture's separator.
        if (decimal.TryParse(txtBoxDistance.Text, out var distance))
        {
            var decimalPlaces = TORLATIXCommon.Application.Configuration
                .GetFirstSettingInt("GeneralSettings_RoundMeasurementValues", 3);
            // Math.Round with no mode rounds half to even, so 1.2345 with 3 places becomes 1.234.
            distance = Math.Round(distance, decimalPlaces);
            Distance = distance;
            DialogResult = DialogResult.OK;
        }
        else
        {
            // btnOk's DialogResult is None, so invalid text keeps the dialog open, with the whole
            // entry selected for retyping.
            txtBoxDistance.Focus();
            txtBoxDistance.SelectionStart = 0;
            txtBoxDistance.SelectionLength = txtBoxDistance.Text.Length;
        }
    }

    private void txtBoxDistance_KeyPress(object sender, KeyPressEventArgs e)
    {
        switch (e.KeyChar)
        {
            case '-':
            {
                // A minus sign is accepted only with the caret at position 0 and only when the
                // text has no minus sign yet.
                if (txtBoxDistance.SelectionStart != 0 || txtBoxDistance.Text.Contains("-"))
                    e.Handled = true;
            }
                break;
            case ',':
            case '.':
            {
                // A separator is rejected in an empty box, when one is already present, or when
                // the character before the caret is not a digit, so "-" followed by '.' is
                // refused.
                if (txtBoxDistance.TextLength == 0 ||
                    txtBoxDistance.Text.Contains(",") ||
                    txtBoxDistance.Text.Contains("."))
                    e.Handled = true;
                else
                {
                    // Decimal delimiter (',' or '.') found -> focus must be at right hand side of numeric value
                    if (txtBoxDistance.SelectionStart <= 0 ||
                        !char.IsDigit(txtBoxDistance.Text[txtBoxDistance.SelectionStart - 1]))
                        e.Handled = true;
                }

                // The character is replaced even when the key is rejected; in a comma culture, a
                // typed '.' is entered as ','.
                e.KeyChar = GetDecimalDelimiter(); // ','/'.' should be decimal markers
            }
                break;
            default:
            {
                // Digits and backspace pass through, and every other character is swallowed.
                if (e.KeyChar
                    is >= '0' and <= '9'
                    or '\b')
                    break;
                e.Handled = true;
            }
                break;
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    /// <summary>
    /// The form has a fixed size; Enter triggers btnOk, which validates first, and Esc triggers
    /// btnCancel.
    /// </summary>
    private void InitializeComponent()
    {
        btnCancel = new Button();
        btnOk = new Button();
        txtBoxDistance = new TextBox();
        SuspendLayout();
        //
        // btnCancel
        //
        btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        btnCancel.DialogResult = DialogResult.Cancel;
        btnCancel.Location = new Point(104, 82);
        btnCancel.Name = "btnCancel";
        btnCancel.Size = new Size(100, 44);
        btnCancel.TabIndex = 2;
        btnCancel.UseVisualStyleBackColor = true;
        btnCancel.Click += btnCancel_Click;
        //
        // btnOk
        //
        btnOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        btnOk.DialogResult = DialogResult.None;
        btnOk.Location = new Point(2, 82);
        btnOk.Name = "btnOk";
        btnOk.Size = new Size(100, 44);
        btnOk.TabIndex = 1;
        btnOk.UseVisualStyleBackColor = true;
        btnOk.Click += btnOk_Click;
        //
        // txtBoxDistance
        //
        txtBoxDistance.Anchor = AnchorStyles.Top;
        txtBoxDistance.Location = new Point(39, 12);
        txtBoxDistance.Name = "txtBoxDistance";
        txtBoxDistance.Size = new Size(132, 20);
        txtBoxDistance.TabIndex = 0;
        txtBoxDistance.TextAlign = HorizontalAlignment.Center;
        txtBoxDistance.KeyPress += txtBoxDistance_KeyPress;
        //
        // DistanceDialog
        //
        AcceptButton = btnOk;
        AutoScaleDimensions = new SizeF(6F, 13F);
        AutoScaleMode = AutoScaleMode.Font;
        CancelButton = btnCancel;
        ClientSize = new Size(207, 129);
        Controls.Add(txtBoxDistance);
        Controls.Add(btnOk);
        Controls.Add(btnCancel);
        FormBorderStyle = FormBorderStyle.FixedSingle;
        MaximizeBox = false;
        MaximumSize = new Size(223, 168);
        MinimizeBox = false;
        MinimumSize = new Size(223, 168);
        Name = "DistanceDialog";
        StartPosition = FormStartPosition.CenterScreen;
        Text = "Distance";
        ResumeLayout(false);
        PerformLayout();
    }
}

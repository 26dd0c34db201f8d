/*
 * A dialog for marking digit regions on a camera frame and storing them in the connector's
 * configuration. The user first drags a rough area in pictureBox1. ShowPattern crops that area and
 * shows it enlarged in outputDistancePattern, then locks the first picture in calibration mode.
 * The user then adds integer and fractional digit panels, selects one, and drags its box on the
 * enlarged view. ProcessNewCalibration maps that box back to normalized pictureBox1 coordinates
 * and ComputeCalibration rebuilds both ROI lists. The OK button saves the config only when every
 * digit panel has a box.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.AI.SDK;
using TORLATIX.ValvaRia.AI.SDK.Models;
using TORLATIX.ValvaRia.AI.SDK.Helpers;
using Context = TORLATIX.ValvaRia.AI.SDK.Context;
using TORLATIX.ValvaRia.AI.UI.Helpers;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace TORLATIX.ValvaRia.AI.UI
{
  public partial class Calibration : Form
  {
    private const string CLASS_NAME = "TORLATIX.ValvaRia.AI.UI.Calibration";
    /// <summary>
    /// Set by a mouse-down on either picture; move handlers draw only while it is true.
    /// </summary>
    private bool _isMouseDown;
    /// <summary>
    /// Frame scaled to pictureBox1's size, so mouse coordinates on that box are pixel coordinates
    /// in this image. It stays unmarked and serves as the source for redraws and cropping.
    /// </summary>
    private Bitmap _currentImage = null;
    /// <summary>
    /// Unscaled crop of the selected area; outputDistancePattern shows it stretched to its own
    /// size.
    /// </summary>
    private Bitmap _patternImage = null;
    private Bitmap _origImage = null;
    private AIConnector _connector;
    public DialogResult Result { get; private set; }
    /// <summary>
    /// True once an area has been cropped; blocks new area drags in pictureBox1 until reset.
    /// </summary>
    private bool _calibrationMode;
    /// <summary>
    /// Both pictures share _firstPoint and _lastPoint, so a drag in outputDistancePattern
    /// overwrites the corner of the area drag.
    /// </summary>
    private Point _firstPoint = Point.Empty;
    private Point _lastPoint = Point.Empty;
    /// <summary>
    /// Crop pixels per outputDistancePattern pixel, set in ShowPattern.
    /// </summary>
    private double _scaleX;
    private double _scaleY;
    private readonly Color _fractionalColor = Color.LightGray;
    private readonly Color _integerColor = Color.DarkOrange;
    /// <summary>
    /// Top-left of the cropped area in pictureBox1, kept apart from _firstPoint so digit boxes can
    /// be offset back into the full picture.
    /// </summary>
    private Point _startPoint = Point.Empty;
    private DigitPanel _selectedDigit;

    public Calibration(AIConnector con, Bitmap frame)
    {
      InitializeComponent();
      TranslateForm();
      _connector = con;
      if (frame != null)
      {
        // Full-size copy of the frame; ComputeCalibration later scales it down to draw result
        // boxes.
        _origImage = new Bitmap(frame);
        _currentImage = new Bitmap(frame, pictureBox1.Width, pictureBox1.Height);
        pictureBox1.Image = _currentImage;
        btnLoadPicture.Visible = false;
      }
      else
      {
        btnLoadPicture.Visible = true;
      }
    }

    private void TranslateForm()
    {
      Text = Translation.Txt(CLASS_NAME, "Title", "Distance Detection Calibration");
      label3.Text = Translation.Txt(CLASS_NAME, "Preview", "Preview");
    }

    private void Calibration_Load(object sender, EventArgs e)
    {
      EnableCalibrationButtons(true);
    }

    private void EnableCalibrationButtons(bool enabled)
    {
      button1.Enabled = enabled;
      btnReset.Enabled = enabled;
    }

    private void Button1_Click(object sender, EventArgs e)
    {
      if (ComputeCalibration(false))
      {
        DialogResult = DialogResult.OK;
        _connector.SaveConfig();
        Result = DialogResult;
        Close();
      }
      else
      {
        MessageBox.Show(Translation.Txt(CLASS_NAME, "MissingROIMessage", "Missing ROI information, please try again..."),
        Translation.Txt(CLASS_NAME, "WarningCaption", "Warning"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
      }
    }

    private void BtnClose_Click(object sender, EventArgs e)
    {
      DialogResult = DialogResult.Cancel;
      Result = DialogResult;
      Close();
    }

    private void BtnReset_Click(object sender, EventArgs e)
    {
      // Only the area selection and the connector's calibration are reset; digit panels and the
      // ROIs stored on them stay as they are.
      pictureBox1.Image = _currentImage;
      outputDistancePattern.Image = null;
      outputDistancePattern.Invalidate();
      _connector.ResetCalibration();
      // Leaving calibration mode allows a new area to be dragged in pictureBox1.
      _calibrationMode = false;
    }

    private void PictureBox1_MouseDown(object sender, MouseEventArgs e)
    {
      if (!_calibrationMode)
      {
        _firstPoint = e.Location;
        _isMouseDown = true;
      }
    }

    private void PictureBox1_MouseUp(object sender, MouseEventArgs e)
    {
      if (!_calibrationMode)
      {
        _isMouseDown = false;
        _lastPoint = e.Location;
        // Saved here because the next mouse-down on outputDistancePattern replaces _firstPoint.
        _startPoint = _firstPoint;
        ShowPattern();
      }
    }

    private void ShowPattern()
    {
      if (pictureBox1.Image == null)
      {
        return;
      }
      // Point.Empty is (0,0), so a drag that starts or ends exactly at the top-left corner counts
      // as unset.
      if (!_firstPoint.IsEmpty && !_lastPoint.IsEmpty)
      {
        var width = _lastPoint.X - _firstPoint.X;
        var height = _lastPoint.Y - _firstPoint.Y;

        // Only a drag down and to the right gives a positive size; any other drag leaves
        // calibration mode off.
        if (width > 0 && height > 0)
        {
          _patternImage = new Bitmap(width, height);
          var srcRegion = new Rectangle(_firstPoint.X, _firstPoint.Y, width, height);
          ImageHelper.CopyRegionIntoImage(_currentImage, srcRegion, ref _patternImage,
            new Rectangle(0, 0, width, height));

          outputDistancePattern.Image = new Bitmap(_patternImage, outputDistancePattern.Width, outputDistancePattern.Height);

          // For example, a 233 px wide crop shown 466 px wide gives _scaleX = 0.5.
          _scaleX = (double)_patternImage.Width / outputDistancePattern.Width;
          _scaleY = (double)_patternImage.Height / outputDistancePattern.Height;

          _calibrationMode = true;
        }
      }
    }

    private void PictureBox1_MouseMove(object sender, MouseEventArgs e)
    {
      if (_isMouseDown && _currentImage != null)
      {
        // Each move draws on a fresh copy of the clean frame, so only the latest rectangle shows.
        // The old copy is disposed, but never _currentImage itself.
        var previous = pictureBox1.Image;
        pictureBox1.Image = new Bitmap(_currentImage);
        if (previous != null && previous != _currentImage)
        {
          previous.Dispose();
        }
        using (Graphics g = Graphics.FromImage(pictureBox1.Image))
        using (var pen = new Pen(Color.Violet, 2))
        {
          g.DrawRectangle(pen
          , new Rectangle(_firstPoint.X, _firstPoint.Y,
            e.Location.X - _firstPoint.X, e.Location.Y - _firstPoint.Y));
          g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
        }
        pictureBox1.Invalidate();
      }
    }

    private void BtnLoadPicture_Click(object sender, EventArgs e)
    {
      if (openFileDialog1.ShowDialog() == DialogResult.OK)
      {
        // Disposing the loaded image right after scaling releases the file, because
        // Bitmap.FromFile keeps it open while the image lives.
        using (var loaded = Bitmap.FromFile(openFileDialog1.FileName))
        {
          _currentImage = new Bitmap(loaded, pictureBox1.Width, pictureBox1.Height);
        }
        _origImage = new Bitmap(_currentImage);
        pictureBox1.Image = _currentImage;
      }
      EnableCalibrationButtons(true);
    }

    private void outputDistancePattern_MouseDown(object sender, MouseEventArgs e)
    {
      _firstPoint = e.Location;
      _isMouseDown = true;
    }

    private void outputDistancePattern_MouseUp(object sender, MouseEventArgs e)
    {
      _isMouseDown = false;
      // Without a cropped area and a selected digit, the drag is ignored and no ROI is stored.
      if (_patternImage != null && _selectedDigit != null)
      {
        _lastPoint = e.Location;
        ProcessNewCalibration();
      }
    }

    private void ProcessNewCalibration()
    {
      // Worked example: _startPoint.X = 50, _scaleX = 0.5, click at X = 100 in the enlarged view.
      // This gives 100*0.5+50 = 100 px in pictureBox1, stored as 100/466 ≈ 0.215.
      var roi = new ROIPoints
      {
        First = new NormalizedPoint((_firstPoint.X * _scaleX + _startPoint.X) / pictureBox1.Width,
       (_firstPoint.Y * _scaleY + _startPoint.Y) / pictureBox1.Height),
        Last = new NormalizedPoint((_lastPoint.X * _scaleX + _startPoint.X) / pictureBox1.Width,
       (_lastPoint.Y * _scaleY + _startPoint.Y) / pictureBox1.Height)
      };

      _selectedDigit.ROI = roi;
      
      ComputeCalibration(true);
    }

    /// <summary>
    /// Rebuilds IntegerROI and FractionalROI from the digit panels on every call. Panels without an
    /// ROI are skipped. When showResult is set, all boxes are drawn on a fresh scaled copy of the
    /// original frame.
    /// </summary>
    private bool ComputeCalibration(bool showResult)
    {
      var w = pictureBox1.Width;
      var h = pictureBox1.Height;
      _connector.CurrentConfig.IntegerROI = new List<Context.ROI>();
      var validateDigits = 0;
      var rects = new List<Rectangle>();
      // Integer panels are laid out from the right edge leftward, so walking them in reverse adds
      // their ROIs in on-screen left-to-right order.
      for (var i = pnlIntegerPart.Controls.Count - 1; i >= 0; i--)
      {
        var digit = (DigitPanel)pnlIntegerPart.Controls[i];
        if (digit.ROI != null)
        {
          var point1 = digit.ROI.First.GetOrigPoint(w, h);
          var point2 = digit.ROI.Last.GetOrigPoint(w, h);

          rects.Add(new Rectangle(point1.X, point1.Y, point2.X - point1.X, point2.Y - point1.Y));

          _connector.CurrentConfig.IntegerROI.Add(new Context.ROI
          {
            First = digit.ROI.First,
            Last = digit.ROI.Last
          });
          validateDigits++;
        }
      }
      _connector.CurrentConfig.FractionalROI = new List<Context.ROI>();
      // Fractional panels are laid out left to right in add order, so a forward walk also gives
      // on-screen order.
      for (var i = 0; i < pnlFractionalPart.Controls.Count; i++)
      {
        var digit = (DigitPanel)pnlFractionalPart.Controls[i];
        if (digit.ROI != null)
        {
          var point1 = digit.ROI.First.GetOrigPoint(w, h);
          var point2 = digit.ROI.Last.GetOrigPoint(w, h);

          rects.Add(new Rectangle(point1.X, point1.Y, point2.X - point1.X, point2.Y - point1.Y));

          _connector.CurrentConfig.FractionalROI.Add(new Context.ROI
          {
            First = digit.ROI.First,
            Last = digit.ROI.Last
          });
          validateDigits++;
        }
      }

      if (showResult && _origImage != null)
      {
        Bitmap result = new Bitmap(_origImage, pictureBox1.Width, pictureBox1.Height);
        using (Graphics g = Graphics.FromImage(result))
        {
          foreach (var rect in rects)
          {
            g.DrawRectangle(new Pen(Color.Violet, 1), rect);
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
          }
        }
        pictureBox1.Image = result;
      }
      // True only when every panel has an ROI. With no panels at all, 0 equals 0, so the result is
      // true and the lists stay empty.
      return validateDigits == pnlFractionalPart.Controls.Count + pnlIntegerPart.Controls.Count;
    }

    private void outputDistancePattern_MouseMove(object sender, MouseEventArgs e)
    {
      if (_isMouseDown && _patternImage != null && _selectedDigit != null)
      {
        var previous = outputDistancePattern.Image;
        outputDistancePattern.Image = new Bitmap(_patternImage, outputDistancePattern.Width, outputDistancePattern.Height);
        previous?.Dispose();
        using (Graphics g = Graphics.FromImage(outputDistancePattern.Image))
        {
          // The box colour shows whether the selected digit is integer or fractional.
          Color color = Color.Empty;
          switch (_selectedDigit.Type)
          {
            case DigitPanel.DigitType.FRACTIONAL:
              color = _fractionalColor;
              break;

            case DigitPanel.DigitType.INTEGER:
              color = _integerColor;
              break;
          }
          using (var pen = new Pen(color, 2))
          {
            g.DrawRectangle(pen,
              new Rectangle(_firstPoint.X, _firstPoint.Y, e.Location.X - _firstPoint.X, e.Location.Y - _firstPoint.Y));
          }
          g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
        }
        pictureBox1.Invalidate();
      }
    }

    private void btnRemoveFractionalDigit_Click(object sender, EventArgs e)
    {
      if (pnlFractionalPart.Controls.Count > 0)
      {
        // Removes the most recently added panel. It clears the selection if that panel was the one
        // removed, then redraws the boxes without it.
        var removed = pnlFractionalPart.Controls[pnlFractionalPart.Controls.Count - 1];
        pnlFractionalPart.Controls.RemoveAt(pnlFractionalPart.Controls.Count - 1);
        if (removed == _selectedDigit)
        {
          _selectedDigit = null;
        }
        removed.Dispose();
        ComputeCalibration(true);
      }
    }

    private void btnAddFractionalDigit_Click(object sender, EventArgs e)
    {
      // IDs count up from 1. Each panel is a square as tall as the strip: with a 20 px strip,
      // panel n sits at x = (n-1)*20.
      var digit = new DigitPanel(pnlFractionalPart.Controls.Count + 1, DigitPanel.DigitType.FRACTIONAL, pnlFractionalPart.Height);
      digit.DigitClicked += Digit_DigitClicked;
      digit.Location = new Point(pnlFractionalPart.Controls.Count * pnlFractionalPart.Height, 0);
      pnlFractionalPart.Controls.Add(digit);
    }

    /// <summary>
    /// Keeps a single selected digit: the previous one is restored to the default colours before
    /// the new one is highlighted.
    /// </summary>
    private void Digit_DigitClicked(object sender, DigitEventArgs e)
    {
      if (_selectedDigit != null)
      {
        _selectedDigit.UnSelected();
      }
      e.Digit.Selected();
      _selectedDigit = e.Digit;
    }

    private void btnRemoveIntergerDigit_Click(object sender, EventArgs e)
    {
      if (pnlIntegerPart.Controls.Count > 0)
      {
        var removed = pnlIntegerPart.Controls[pnlIntegerPart.Controls.Count - 1];
        pnlIntegerPart.Controls.RemoveAt(pnlIntegerPart.Controls.Count - 1);
        if (removed == _selectedDigit)
        {
          _selectedDigit = null;
        }
        removed.Dispose();
        ComputeCalibration(true);
      }
    }

    private void btnAddIntegerDigit_Click(object sender, EventArgs e)
    {
      var digit = new DigitPanel(pnlIntegerPart.Controls.Count + 1, DigitPanel.DigitType.INTEGER, pnlIntegerPart.Height);
      digit.DigitClicked += Digit_DigitClicked;
      // Integer panels fill from the right. With a 136 px wide, 20 px tall strip, the first sits
      // at x = 116 and the second at x = 96.
      digit.Location = new Point(pnlIntegerPart.Width - (pnlIntegerPart.Controls.Count + 1) * pnlIntegerPart.Height, 0);
      pnlIntegerPart.Controls.Add(digit);
    }

    private class Digit
    {
      public Digit() { }
    }

    private class DigitEventArgs : EventArgs
    {
      public DigitPanel Digit { get; set; }

      public DigitEventArgs()
      {
      }
    }

    /// <summary>
    /// Square clickable panel standing for one digit position. It carries the digit type and the
    /// ROI drawn for it, which is null until a box is dragged.
    /// </summary>
    private class DigitPanel : Panel
    {
      public event EventHandler<DigitEventArgs> DigitClicked;

      private Label Caption { get; set; }
      public int ID { get; set; }
      public DigitType Type { get; set; }

      public ROIPoints ROI { get; set; }

      public DigitPanel(int id, DigitType type, int size)
      {
        ID = id;
        Type = type;
        Size = new Size(size, size);
        BackColor = Color.Blue;
        Caption = new Label();
        Caption.Text = ID.ToString();
        Caption.ForeColor = Color.White;
        Caption.TextAlign = ContentAlignment.MiddleCenter;
        Caption.Dock = DockStyle.Fill;
        Controls.Add(Caption);
        // The caption fills the whole panel, so clicks land on the label; the click is forwarded
        // through DigitClicked.
        Caption.Click += DigitPanel_Click;
        ROI = null;
      }

      public void Selected()
      {
        Caption.ForeColor = Color.Black;
        BackColor = Color.Yellow;
      }

      public void UnSelected()
      {
        Caption.ForeColor = Color.White;
        BackColor = Color.Blue;
      }

      public enum DigitType
      {
        FRACTIONAL,
        INTEGER
      }

      private void DigitPanel_Click(object sender, EventArgs e)
      {
        DigitClicked?.Invoke(this, new DigitEventArgs{Digit = this});
      }
    }

    /// <summary>
    /// A point stored as fractions of pictureBox1's width and height.
    /// </summary>
    private class NormalizedPoint : Point<double>
    {
      public NormalizedPoint(double x, double y) : base(x, y)
      {
      }

      public Point<int> GetOrigPoint(int w, int h)
      {
        // Truncates toward zero: 0.215 * 466 = 100.19 gives 100.
        return new Point<int>((int)(X * w), (int)(Y * h));
      }
    }

    /// <summary>
    /// The two corners of a digit box, in normalized coordinates, in the order they were dragged.
    /// </summary>
    private class ROIPoints
    {
      public NormalizedPoint First { get; set; }
      public NormalizedPoint Last { get; set; }
      public double DeltaX { get { return Last.X - First.X; } }
    }
  }
}

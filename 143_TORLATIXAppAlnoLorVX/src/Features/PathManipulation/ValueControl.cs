/*
 * Provides a strip for editing one number: a scroll bar and a range-checked text box are both
 * bound through a BindingSource to a ValueSource that holds the current and original values. Any
 * change of ValueSource.Value raises ValueChanged with Result None. OK raises it with the current
 * value and Cancel with the value given to the latest Init, and both then hide the strip. The
 * Setup methods switch the range, the labels and the conversion between value and scroll bar
 * position; Setup_Ok_Cancel hides both editors, leaving only the buttons.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace TORLATIX.App.AlnoLor.VX.Features.PathManipulation {
    public class ValueControl : UserControl {
        private BindingSource valueBindingSource = new BindingSource();
        private ValueSource valueSource;
        private IContainer components;
        private ValueScrollBar valueScrollBar;
        private TextBoxRange txtValue;
        private Button btnCancel;
        private Button btnOK;

        #region events

        public event ValueChangedEventHandler ValueChanged;

        #endregion

        public ValueControl() {
            InitializeComponent();

            valueSource = new ValueSource();
            // Subscribed after the ValueSource constructor has run, so its initial Init(0)
            // notification reaches no handler.
            valueSource.PropertyChanged += ValuePropertyChanged;

            valueBindingSource.DataSource = valueSource;
            // The scroll bar writes back on every property change, while the text box uses the
            // default update mode and writes back on validation.
            valueScrollBar.DataBindings.Add("Value", valueBindingSource, "Value", true, DataSourceUpdateMode.OnPropertyChanged);
            txtValue.DataBindings.Add("Text", valueBindingSource, "Value");

            Visible = false;
        }

        /// <summary>
        /// Always raises ValueChanged with Result None, even when value equals the current one,
        /// because ValueSource.Init notifies unconditionally; ResetCurrentItem then makes both
        /// bound controls re-read the value.
        /// </summary>
        public void Init(double value = 0) {
            valueSource.Init(value);
            valueBindingSource.ResetCurrentItem();
            Visible = true;
            this.BringToFront();
        }

        private void ValuePropertyChanged(object sender, PropertyChangedEventArgs e) {
            OnValueChanged(valueSource.Value);
        }

        /// <summary>
        /// Does nothing without subscribers; the default Result None marks live edits, as opposed
        /// to closing with OK or Cancel.
        /// </summary>
        public void OnValueChanged(double _value, DialogResult result = DialogResult.None) {
            if (ValueChanged == null) return;

            ValueChanged(this, new ValueChangedEventArgs(_value, result));
        }

        /// <summary>
        /// Reports ValueOrig, which is the value passed to the latest Init.
        /// </summary>
        public void Cancel() {
            OnValueChanged(valueSource.ValueOrig, DialogResult.Cancel);
            Visible = false;
        }

        private void OkClick(object sender, EventArgs e) {
            OnValueChanged(valueSource.Value, DialogResult.OK);
            Visible = false;
        }

        /// <summary>
        /// Takes the same path as Cancel, reporting the value from the latest Init rather than
        /// wherever the user moved to.
        /// </summary>
        private void CancelClick(object sender, EventArgs e) {
            OnValueChanged(valueSource.ValueOrig, DialogResult.Cancel);
            Visible = false;
        }

        private bool _isDisposedValueControl;

        protected override void Dispose(bool disposing) {
            // The flag makes a second Dispose a no-op, so the handler is removed and base disposal
            // runs only once.
            if (_isDisposedValueControl) return;
            _isDisposedValueControl = true;

            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }

                valueSource.PropertyChanged -= ValuePropertyChanged;
            }

            base.Dispose(disposing);
        }

        private void ShowScrollbarAndText(bool visible = true) {
            valueScrollBar.Visible = visible;
            txtValue.Visible = visible;
        }

        public void Setup_30_to_30() {
            ShowScrollbarAndText(true);

            txtValue.MinValue = -30;
            txtValue.MaxValue = +30;

            valueScrollBar.labelText(
                "-30",
                "-15",
                "0",
                "15",
                "30"
            );

            valueScrollBar.labelPos(
                0, 11,
                3, 60,
                5, 98,
                6, 115,
                7, 130,
                8, 146,
                9, 160,
                10, 178,
                11, 193,
                12, 205
            );

            // Gives thirteen tags from -30 to 30 in steps of 5: i = 0 gives -30, i = 6 gives 0 and
            // i = 12 gives 30.
            valueScrollBar.labelTag(Enumerable.Range(0, 13).Select(i => (i * 5) - 30D).ToArray());

            valueScrollBar.scrollbarProperties(-30000, +30000, 100, 1000);
            // Values are scaled by 1000 and truncated toward zero, so 12.3456 becomes 12345 and
            // maps back to 12.345; finer digits are lost on the bar.
            valueScrollBar.value2scrollbar = (v) => (int)(v * 1000);
            valueScrollBar.scrollbar2value = (sb) => sb * 0.001;
        }

        public void Setup_0_to_90() {
            ShowScrollbarAndText(true);

            txtValue.MinValue = 0;
            txtValue.MaxValue = 90;

            valueScrollBar.labelText(
                "0",
                "22",
                "45",
                "67",
                "90"
            );

            // Gives thirteen tags in steps of 7.5, from 0 through 90.
            valueScrollBar.labelTag(Enumerable.Range(0, 13).Select(i => (i) * 7.5).ToArray());

            valueScrollBar.scrollbarProperties(0, 90000, 100, 1000);
            valueScrollBar.value2scrollbar = (v) => (int)(v * 1000);
            valueScrollBar.scrollbar2value = (sb) => sb * 0.001;
        }

        public void Setup_Ok_Cancel() {
            ShowScrollbarAndText(false);
        }

        public void Setup_0_to_12_int() {
            ShowScrollbarAndText(true);

            txtValue.MinValue = 0;
            txtValue.MaxValue = 12;

            valueScrollBar.labelText(
                "0",
                "3",
                "6",
                "9",
                "12"
            );

            valueScrollBar.labelTag(Enumerable.Range(0, 13).Select<int, double>(i => (i)).ToArray());

            // The scale is one to one here, but the cast still truncates, so a value of 7.8 puts
            // the bar at 7.
            valueScrollBar.scrollbarProperties(0, 12, 1, 1);
            valueScrollBar.value2scrollbar = (v) => (int)(v);
            valueScrollBar.scrollbar2value = (sb) => sb;
        }

        public void Setup_90_to_90() {
            ShowScrollbarAndText(true);

            txtValue.MinValue = -90;
            txtValue.MaxValue = 90;

            valueScrollBar.labelText(
                "-90",
                "-45",
                "0",
                "45",
                "90");

            valueScrollBar.labelPos(
                0, 11,
                3, 60,
                5, 98,
                6, 115,
                7, 130,
                8, 146,
                9, 160,
                10, 178,
                11, 193,
                12, 205);

            // Gives thirteen tags from -90 to 90 in steps of 15; the label positions match those
            // of Setup_30_to_30.
            valueScrollBar.labelTag(Enumerable.Range(0, 13).Select(i => ((i) * 15D) - 90).ToArray());

            valueScrollBar.scrollbarProperties(-90000, +90000, 100, 1000);
            valueScrollBar.value2scrollbar = (v) => (int)(v * 1000);
            valueScrollBar.scrollbar2value = (sb) => sb * 0.001;
        }

        private void InitializeComponent() {
            this.valueScrollBar = new ValueScrollBar();
            this.txtValue = new TextBoxRange();
            this.btnCancel = new Button();
            this.btnOK = new Button();
            this.SuspendLayout();
            // 
            // valueScrollBar
            // 
            this.valueScrollBar.Location = new System.Drawing.Point(4, 3);
            this.valueScrollBar.Name = "valueScrollBar";
            this.valueScrollBar.Size = new System.Drawing.Size(237, 37);
            this.valueScrollBar.TabIndex = 0;
            this.valueScrollBar.Value = 0D;
            // 
            // txtValue
            // 
            this.txtValue.Location = new System.Drawing.Point(247, 3);
            this.txtValue.MaxValue = 90D;
            this.txtValue.MinValue = 0D;
            this.txtValue.Name = "txtValue";
            this.txtValue.Size = new System.Drawing.Size(100, 20);
            this.txtValue.TabIndex = 21;
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btnCancel.Image = Properties.Resources.btnCancel;
            this.btnCancel.Location = new System.Drawing.Point(409, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(50, 36);
            this.btnCancel.TabIndex = 20;
            this.btnCancel.Tag = "409";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new EventHandler(CancelClick);
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btnOK.Image = Properties.Resources.btnOK;
            this.btnOK.Location = new System.Drawing.Point(353, 3);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(50, 36);
            this.btnOK.TabIndex = 19;
            this.btnOK.Tag = "353";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new EventHandler(OkClick);
            // 
            // ValueControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BorderStyle = BorderStyle.FixedSingle;
            this.Controls.Add(this.txtValue);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.valueScrollBar);
            this.Name = "ValueControl";
            this.Size = new System.Drawing.Size(462, 42);
            this.Tag = "462,42";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

    /// <summary>
    /// Carries the reported value and Result: None for live edits, OK with the current value and
    /// Cancel with the original one.
    /// </summary>
    public class ValueChangedEventArgs : EventArgs {
        public ValueChangedEventArgs(double value, DialogResult result) {
            this.Value = value;
            this.Result = result;
        }

        public double Value { get; set; }
        public DialogResult Result { get; set; }
    }

    /// <summary>
    /// Holds the edited value for binding, plus ValueOrig, the value reported on cancel.
    /// </summary>
    public class ValueSource : INotifyPropertyChanged {
        private double _value;

        public double Value {
            get { return _value; }
            set {
                // Only the return belongs to the if. The assignment after it on the same line runs
                // whenever the new value differs, and equal values raise no notification.
                if (value == this._value)
                    return; _value = value;
                NotifyPropertyChanged("Value");
            }
        }

        public double ValueOrig { get; set; }

        public ValueSource() {
            Init(0);
        }

        /// <summary>
        /// ValueOrig takes the value passed to this call. The new value is always announced, even
        /// when it is equal to the old one.
        /// </summary>
        public void Init(double value) {
            ValueOrig = value;
            this._value = value;
            NotifyPropertyChanged("Value");
        }

        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged(String info) {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(info));
        }
    }
}

/*
 * Maps a double Drop between 0 and DropMax onto a horizontal scrollbar running 0 to 10000, plus
 * clickable labels whose Tag holds a scrollbar position. Scrolling or clicking converts that
 * position back into Drop through the Drop setter, which moves the scrollbar and raises
 * DropChanged. Set DropMax before Drop, since Drop rejects values above DropMax and DropMax resets
 * Drop to 0.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace TORLATIX.App.AlnoLor.VX.Features.PathManipulation
{
    [DefaultBindingProperty("Drop")]
    public partial class DropScrollbar : UserControl
    {
        public event EventHandler DropChanged;

        double m_drop = 0;

        public DropScrollbar()
        {
            InitializeComponent();
        }

        public double Drop
        {
            get { return m_drop; }
            set
            {
                // Out-of-range or unchanged values are ignored silently, so no event fires.
                if (value < 0 || value > m_dropMax)
                    return;
                if (value == m_drop)
                    return;

                m_drop = value;
                updateScrollbar();
                OnDropChanged();
            }
        }

        double m_dropMax = 0;
        public double DropMax
        {
            get { return m_dropMax; }
            set
            {
                m_dropMax = Math.Max(value, 0.1);
                m_drop = 0;
                // With DropMax 2, SmallChange is (int)(10/2) = 5 and LargeChange is 50.
                sbDrop.SmallChange = Math.Max(1, (int) (10 / m_dropMax));
                sbDrop.LargeChange = sbDrop.SmallChange * 10;

                updateScrollbar();
                lbl10000.Text = $"{m_dropMax:F2}";
            }
        }

        void updateScrollbar()
        {
            int sbValue = (int) ((m_drop / m_dropMax) * sbDrop.Maximum);
            sbDrop.Value = Math.Max(sbValue, sbDrop.Minimum);
        }

        void OnDropChanged()
        {
            DropChanged?.Invoke(this, new EventArgs());
        }

        void dropBySBValue(int sbValue)
        {
            // With DropMax 2 and position 5000, Drop becomes 2 * 5000 / 10000 = 1.0.
            Drop = m_dropMax * sbValue / sbDrop.Maximum;
        }

        void sbDrop_Scroll(object sender, ScrollEventArgs e)
        {
            dropBySBValue(e.NewValue);
        }

        void lblNumber_Click(object sender, EventArgs e)
        {
            Label l = sender as Label;
            dropBySBValue(int.Parse((string)l.Tag));
        }
    }
}

using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using TORLATIX.Core;

namespace TORLATIX.MiraRio
{
    /// <summary>
    /// The sonar view's progress over its scan files: Core's progress box counting files (Init: how many, SetCurrent:
    /// how many are done, shown as a percentage), shown over the view and closed when all are done.
    /// </summary>
    public class dlgProgressBox : frmProgressBox
    {
        private readonly Control m_Owner;
        private int m_Max = 1;

        public dlgProgressBox(Control owner)
        {
            m_Owner = owner;
        }

        public void Init(int max)
        {
            m_Max = Math.Max(1, max);
            Progesss = 0;
            Show(m_Owner.Handle, true);
        }

        public void SetCurrent(int current)
        {
            Progesss = Math.Min(100, current * 100 / m_Max);
            if (current >= m_Max) Hide();
        }
    }
}

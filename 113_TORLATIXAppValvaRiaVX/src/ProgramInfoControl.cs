/*
 * Wraps a licence-dependent information panel. The constructor picks an IProgramInfo
 * implementation from the current licensing system, docks it to fill this control and adds it as a
 * child, then forwards both interface calls to it. Both accepted licensing systems create the same
 * ProgramInfoControlValvaria type.
 */
using TORLATIX.Net;
using TORLATIX.Net.Enums;
using System;
using System.Windows.Forms;

namespace TORLATIX.App.ValvaRia.VX
{
    public partial class ProgramInfoControl : UserControl, IProgramInfo
    {
        /// <summary>
        /// Set once in the constructor; the forwarding methods rely on it.
        /// </summary>
        private readonly IProgramInfo m_targetImplementation = null;
        public ProgramInfoControl()
        {

            switch (TORLATIX.Net.Net.CurrentLicensingSystem)
            {

                case LicensingSystem.ValvaRia:
                    m_targetImplementation = new ProgramInfoControlValvaria();
                    break;
                case LicensingSystem.DistributedLicense:
                    m_targetImplementation = new ProgramInfoControlValvaria();
                    break;
                default:
                    // Any licensing system other than the file-based (ValvaRia) or server-based (distributed) one fails construction,
                    // so no panel exists without a display.
                    throw new ArgumentOutOfRangeException();
            }
            // The cast throws InvalidCastException unless the implementation is also a
            // UserControl.
            var uc = (UserControl)m_targetImplementation;
            uc.Dock = DockStyle.Fill;
            this.Controls.Add(uc);
        }

        public void UpdateInformations()
        {
            m_targetImplementation.UpdateInformations();
        }


        public void InitializePanelKey()
        {
            m_targetImplementation.InitializePanelKey();
        }



    };
}

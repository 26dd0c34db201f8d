using System;
using System.Globalization;

namespace TORLATIX.ScanEx.Base.VB
{
    /// <summary>
    /// The panorama window's viewer: IBAK's Panoramo viewer (IBAKBiPanoView) shown in a panel of the scan explorer. It
    /// opens the scan's IPF file at a distance, moves the view (distance, viewing angle phi, Z axis angle) and reads
    /// back where the user moved it. View fields go to the viewer as its keys: "", file, distance (m), clock
    /// position, phi, Z axis angle, zoom; an empty field keeps the viewer's value.
    /// </summary>
    public class clsPanoViewer : IDisposable
    {
        private IBAKBiPanoView.PanoramoViewer_bi m_viewer;
        private int m_user;
        private string m_file = "";
        private int m_phiDeg;
        private int m_biDeg;

        public bool IsCreated { get; private set; }

        /// <summary>The viewer's brightness: the gamma it is given (kept here; the viewer has no call for it).</summary>
        public float GammaCorr { get; private set; } = 1f;

        public bool Init(IntPtr owner, IntPtr panel, IntPtr main, string ipfFile, int distMM, string language)
        {
            try
            {
                m_viewer = new IBAKBiPanoView.PanoramoViewer_biClass();
                m_user = owner.ToInt32();
                m_file = ipfFile;
                if (!m_viewer.CreateUse(m_user, "\"\",ValvaRia,"))
                    return false;
                m_viewer.SetParent(m_user, panel.ToInt32());
                m_viewer.SetLang(language);
                IsCreated = m_viewer.Show(m_user, true, Keys(distMM, null, null)) != 0;
            }
            catch (Exception)
            {
                IsCreated = false;
            }
            return IsCreated;
        }

        private string Keys(int? distMM, int? phiDeg, int? biDeg)
        {
            string F(object v) => "\"" + (v == null ? "" : Convert.ToString(v, CultureInfo.InvariantCulture)) + "\"";
            return string.Join(",", F(""), F(m_file), F(distMM / 1000.0), F(null), F(phiDeg), F(biDeg), F(null));
        }

        public void Show(bool show, int distMM)
        {
            if (m_viewer != null) m_viewer.Show(m_user, show, Keys(distMM, null, null));
        }

        public void SetGammaCorr(float gamma) => GammaCorr = gamma;

        public bool HasPointCloud() => m_viewer != null && m_viewer.HasPointCloud();

        public int ViewPhiDeg
        {
            get => m_phiDeg;
            set { m_phiDeg = value; m_viewer?.Show(m_user, true, Keys(null, value, null)); }
        }

        public int ViewBIDeg
        {
            get => m_biDeg;
            set { m_biDeg = value; m_viewer?.Show(m_user, true, Keys(null, null, value)); }
        }

        public void Settings() => m_viewer?.Settings();

        /// <summary>Opens the scan's point cloud view (where the scan has one).</summary>
        public void Show3D(bool show)
        {
            if (show && HasPointCloud())
            {
                ushort result = 0;
                m_viewer.OpenPointCloud("", ref result);
            }
        }

        /// <summary>Starts measuring in the view.</summary>
        public void Edit3D(bool edit)
        {
            if (edit) m_viewer?.Measure();
        }

        public bool DigPicture(string imageFile) => m_viewer != null && m_viewer.DigPicture("", imageFile, "");

        public int GetServerMinMenuID() => m_viewer?.GetServerMinMenuID() ?? 0;

        public void Resize() => m_viewer?.ParentResized();

        /// <summary>The distance the viewer stands at (mm; it reports metres).</summary>
        public int GetDistanceMM()
        {
            string[] f = (m_viewer?.GetPosition() ?? "").Split(';');
            double m;
            return double.TryParse(f[0].Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out m) ? (int)Math.Round(m * 1000.0) : 0;
        }

        public void Dispose()
        {
            m_viewer?.FreeUse(m_user);
            m_viewer = null;
            IsCreated = false;
        }
    }
}

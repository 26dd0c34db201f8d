// Stand-in for IBAK's panoramic scan viewer (IBAKBiPanoView.PanoramoViewer_bi, a COM viewer of .ipf scans) as the
// Panoramo viewer app calls it. The viewer is not rebuilt: it keeps the window handles, the language, the scan file
// and the view (distance, clock position, phi, Z-axis angle, zoom) it is handed and gives them back; it reads no
// scan, so the film is empty (0,0,0), there is no point cloud, menu or picture, and it draws nothing.
using System.Globalization;

namespace IBAKBiPanoView
{
    public interface PanoramoViewer_bi
    {
        bool CreateUse(int userHandle, string initData);
        void FreeUse(int userHandle);
        void SetParent(int userHandle, int parentHandle);
        void SetUnfoldedViewParent(int parentHandle);
        void StartWithUnfoldedView(bool unfolded);
        int Show(int userHandle, bool show, string keys);
        void OpenUnfoldedView();
        bool HasPointCloud();
        void OpenPointCloud(string viewerPath, ref ushort result);
        void SetLang(string language);
        int GetServerMinMenuID();
        void RestoreDefaultMenu();
        void AddPanoramoViewerMenu(int menuHandle, int position, int flags);
        void SendMenuCommand(int commandId);
        bool DigPicture(string keys, string imageFile, string documentFile);
        void ParentResized();
        void Settings();
        void Measure();
        string GetPosition();
        void GetFilmParams(ref string filmParams);
    }

    public class PanoramoViewer_biClass : PanoramoViewer_bi
    {
        private int m_UserHandle;
        private string m_File = "";
        private string[] m_View = { "0", "0", "0", "0", "90" };

        public int ParentHandle { get; private set; }
        public int UnfoldedViewParent { get; private set; }
        public bool Unfolded { get; private set; }
        public string Language { get; private set; }
        public string File => m_File;

        public bool CreateUse(int userHandle, string initData) { m_UserHandle = userHandle; return true; }
        public void FreeUse(int userHandle) { m_UserHandle = 0; }
        public void SetParent(int userHandle, int parentHandle) { ParentHandle = parentHandle; }
        public void SetUnfoldedViewParent(int parentHandle) { UnfoldedViewParent = parentHandle; }
        public void StartWithUnfoldedView(bool unfolded) { Unfolded = unfolded; }

        /// <summary>
        /// Keys are quoted, comma-separated fields: the second names the scan file, fields three to seven the view
        /// (distance, clock position, phi, Z-axis angle, zoom); an empty field keeps what was there. The "window" is the
        /// parent handle.
        /// </summary>
        public int Show(int userHandle, bool show, string keys)
        {
            string[] fields = (keys ?? "").Split(',');
            for (int i = 0; i < fields.Length; i++)
                fields[i] = fields[i].Trim('"');
            if (fields.Length > 1 && fields[1].Length > 0)
                m_File = fields[1];
            for (int i = 0; i < m_View.Length && i + 2 < fields.Length; i++)
                if (fields[i + 2].Length > 0)
                    m_View[i] = fields[i + 2];
            return ParentHandle;
        }

        public void OpenUnfoldedView() { }
        public bool HasPointCloud() => false;
        public void OpenPointCloud(string viewerPath, ref ushort result) { result = 0; }
        public void SetLang(string language) { Language = language; }
        public int GetServerMinMenuID() => int.MaxValue;
        public void RestoreDefaultMenu() { }
        public void AddPanoramoViewerMenu(int menuHandle, int position, int flags) { }
        public void SendMenuCommand(int commandId) { }
        public bool DigPicture(string keys, string imageFile, string documentFile) => false;
        public void ParentResized() { }
        public void Settings() { }
        public void Measure() { }
        public string GetPosition() => string.Join(";", m_View);
        public void GetFilmParams(ref string filmParams) { filmParams = "0,0,0"; }
    }
}

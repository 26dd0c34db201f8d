using System;

namespace TORLATIX.ValvaRia.ExportMap
{
    public partial class ExportHandler : IDisposable //! Class for export handling
    {
        /// <summary>
        /// The enum values 0 to 2 are what write receives, so their order must stay DXF, DXB, DWG.
        /// </summary>
        private enum Format : sbyte
        {
            DXF = 0,
            DXB = 1,
            DWG = 2
        }

        public string mFilePath;

        /// <summary>
        /// Construction creates the native export manager, so each handler must be disposed to
        /// destroy it again.
        /// </summary>
        public ExportHandler(string FilePath) //! Constructor that takes a filepath
        {
            initialize(FilePath);
        }

        public void WriteDxf() //! Writes map to a dxf file
        {
            write(Format.DXF);
        }

        public void WriteDxb() //! Writes map to a dxb file
        {
            write(Format.DXB);
        }

        public void WriteDwg() //! Writes map to a dwg file
        {
            write(Format.DWG);
        }

        private void initialize(string FilePath)
        {
            Module1.CreateExportManager();
            mFilePath = FilePath;
        }

        /// <summary>
        /// Clears the path first and then destroys the export manager, the same steps Dispose
        /// takes.
        /// </summary>
        private void deinitialize()
        {
            mFilePath = "";
            Module1.DestroyExportManager();
        }

        /// <summary>
        /// Only the disposing path releases the manager; there is no finalizer, so an undisposed
        /// handler never destroys it.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                mFilePath = "";
                Module1.DestroyExportManager();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // Dispose(true) has already released the native manager, so finalization is
            // suppressed.
            GC.SuppressFinalize(this);
        }
    }
}

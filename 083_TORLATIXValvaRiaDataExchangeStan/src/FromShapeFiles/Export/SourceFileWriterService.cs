/*
 * Chooses an export provider from the target file's lower-cased extension, matched against the DBF
 * and SHP constants of the base class, and hands it the whole file model. Any other extension, or
 * none at all, throws InvalidOperationException.
 */
using TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles.Entities;
using System;
using System.IO;

namespace TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles.Export
{
    public class SourceFileWriterService : SourceFileService
    {
        public void WriteToFile(GisFileModel file)
        {
            IGisFileExportProvider exportProvider;
            var extension = Path.GetExtension(file.ExportFullPath)?.ToLower();
            switch (extension)
            {
                case DBF_EXTENSION:
                    exportProvider = new DbfFileExportProvider();
                    break;
                case SHP_EXTENSION:
                    exportProvider = GetShapeFileExportProvider();
                    break;
                default:
                    throw new InvalidOperationException($"File type '{extension}' is not supported");
            }

            exportProvider.DoWrite(file);
        }

        /// <summary>
        /// Subclasses can override this to choose another direction; by default, lines are written
        /// reversed.
        /// </summary>
        protected virtual IGisFileExportProvider GetShapeFileExportProvider()
        {
            return new ShapeFileExportProvider(ShapeDirection.Downstream);
        }
    }
}

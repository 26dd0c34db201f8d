/*
 * Downloads map tiles for the selected layers into a folder tree with one subfolder per layer, and
 * reads its settings from a shared CacheTilesModel and reports progress back to it. CacheTiles
 * prepares the folders and a placeholder image, then runs CacheTilesCircle for each selected
 * layer. That walk covers the start tile's ancestors down to level 1, then the parents of a 4×3
 * block around it, then that block and its descendants for the start level and up to three levels
 * below it. Each tile gets two DownloadTile calls: one updates the progress text and count, and
 * the other gets the URL from the provider registered under the layer's Tile name and writes the
 * response to disk. An error shows a Yes/No dialog, and a No or Cancel answer sets AbortCaching,
 * which the loops check so they can stop early.
 */
using TileCacheBuilder;
using TileCacheBuilder.Model;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Windows;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.Net.Proxy;
using App.Strings;

namespace Caching
{
    internal class TileCacher
    {
        private const string className = "PeldeVex.TileCacheBuilder.TileCacheProvider";

        /// <summary>
        /// Maps each imagery set's WebName to the provider that serves it. The constructor fills it
        /// once, and DetermineTileUrlLocator looks up a layer's Tile value in it.
        /// </summary>
        Dictionary<string, ITileUrlProvider> tileprovider;

        public TileCacher(ITileUrlProvider[] tilesProviders)
        {
            // Flattens every provider's imagery sets into (provider, set) pairs, keyed by WebName.
            // For example, a provider with two sets gives two entries that point to the same
            // provider. ToDictionary throws ArgumentException if two sets share a WebName.
            tileprovider = tilesProviders.SelectMany(tp => tp.GetImagerySets().Select(imgset => new { Tile = tp, Imageryset = imgset })).Select(pair => pair).ToDictionary(k => k.Imageryset.WebName, v => v.Tile);
        }

        /// <summary>
        /// Counts the tiles in the current layer that passed the skip-if-cached check. Every 500th
        /// tile moves MensaProgress on through 1, 2, 3 and back to 1. CacheTilesCircle resets both
        /// at the start of each layer.
        /// </summary>
        private int MensaCounter = 0;
        private int MensaProgress = 1;

        public void CacheTiles(CacheTilesModel options)
        {
            if (!Directory.Exists(options.CacheFolder))
            {
                Directory.CreateDirectory(options.CacheFolder);
            }

            // The placeholder is written once from ImageResources.Empty as a PNG, and an existing
            // file is kept.
            string noDataFile = Path.Combine(options.CacheFolder, StringTable.GetString3());

            if (!File.Exists(noDataFile))
            {
                ImageResources.Empty.Save(noDataFile, System.Drawing.Imaging.ImageFormat.Png);
            }

            options.ProgressCurrent = 0;
            // Progress restarts at zero. The total is copied from TilesToLoad, so it is not
            // counted from the walk below.
            CalculateTilesCount(options);

            foreach (var layer in options.LayersToCache.Where(c => c.Selected))
            {
                // Abort is checked before each layer. When CacheTilesCircle returns early because
                // of an abort, this check stops the remaining layers.
                if (options.AbortCaching)
                    return;

                string layerPath = Path.Combine(options.CacheFolder, layer.Name);

                if (!Directory.Exists(layerPath))
                {
                    Directory.CreateDirectory(layerPath);
                }

                CacheTilesCircle(layer, layerPath, options);
            }

        }

        private void CalculateTilesCount(CacheTilesModel options)
        {
            options.ProgressTotal = options.TilesToLoad;
        }

        private void CacheTilesCircle(LayerInfo layer, string layerPath, CacheTilesModel options)
        {
            MensaCounter = 0;
            MensaProgress = 1;
            string layerDir = layerPath + StringTable.GetString4();
            // Example with StartColumn 40, StartRow 18 and Level 5: the loop requests level 5 at
            // (20,9), 4 at (10,4), 3 at (5,2), 2 at (2,1) and 1 at (1,0). Level 0 is never
            // requested, and a Level of 0 or less skips the loop.
            int startCol = options.StartColumn / 2, startRow = options.StartRow / 2;
            for (int level = options.Level; level > 0; level--, startCol = startCol / 2, startRow = startRow / 2)
            {
                DownloadTile(options, layer, startCol, startRow, level);
                if (options.AbortCaching)
                    return;

                // The path and the URL are built from the same coordinates; halving happens in the
                // loop step, so the file name and the requested tile match.
                DownloadTile(layerDir, layer, level, startCol, startRow, options);
            }
            //Set up first tiles from the center
            var ColRowNextLevel = new System.Collections.Generic.List<MapTile>();
            var ColRow = new System.Collections.Generic.List<MapTile>();

            startCol = options.StartColumn;
            startRow = options.StartRow;
            // Builds 4 columns (offsets -1 to 2) by 3 rows (offsets -1 to 1), which is 12 tiles.
            // For example, StartColumn 10 and StartRow 20 give columns 9–12 and rows 19–21. Both
            // lists are seeded so that the first expansion pass has input whether Level is even
            // (it reads ColRowNextLevel) or odd (it reads ColRow).
            for (int cr = -1; cr < 3; cr++)
            {
                for (int rr = -1; rr < 2; rr++)
                {
                    ColRowNextLevel.Add(new MapTile(startCol + cr, startRow + rr));
                    ColRow.Add(new MapTile(startCol + cr, startRow + rr));
                }
            }

            //then download from there all actual tiles outward from the center
            for (int rr = 0; rr < ColRowNextLevel.Count; rr++)
            {
                if (options.AbortCaching)
                    return;

                // Requests each block tile's parent (col/2) at Level-1 and its grandparent (col/4)
                // at Level-2. Neighbouring tiles share parents, so the same path comes up more
                // than once. The file check skips the repeats unless overwriting is on, but the
                // progress count still increases for them.
                startCol = ColRowNextLevel[rr].col / 2;
                startRow = ColRowNextLevel[rr].row / 2;
                DownloadTile(options, layer, startCol, startRow, options.Level - 1);
                DownloadTile(layerDir, layer, options.Level - 1, startCol, startRow, options);
                startCol = startCol / 2; startRow = startRow / 2;
                DownloadTile(options, layer, startCol, startRow, options.Level - 2);
                DownloadTile(layerDir, layer, options.Level - 2, startCol, startRow, options);
            }


            // Caps the deepest level at 19. For example, Level 18 gives 22, which is capped to 20,
            // so only levels 18 and 19 run. A Level of 20 or more skips the expansion.
            int maxLevelOffset = options.Level + 4;
            if (maxLevelOffset > 20)
                maxLevelOffset = 20;

            for (int level = options.Level; level < maxLevelOffset; level++)
            {
                // The two lists take turns. An even level reads ColRowNextLevel and writes four
                // children of each tile into ColRow, and an odd level does the reverse. The count
                // quadruples per level: 12, 48, 192, 768.
                if (level % 2 == 0)
                {
                    ColRow.Clear();
                    for (int cr = 0; cr < ColRowNextLevel.Count; cr++)
                    {
                        if (options.AbortCaching)
                            return;

                        startCol = ColRowNextLevel[cr].col;
                        startRow = ColRowNextLevel[cr].row;
                        DownloadTile(options, layer, startCol, startRow, level);
                        DownloadTile(layerDir, layer, level, startCol, startRow, options);
                        // Children one level deeper are (2c,2r), (2c,2r+1), (2c+1,2r) and
                        // (2c+1,2r+1). For example, tile (9,19) yields (18,38), (18,39), (19,38)
                        // and (19,39).
                        ColRow.Add(new MapTile(2 * startCol, 2 * startRow));
                        ColRow.Add(new MapTile(2 * startCol, 2 * startRow + 1));
                        ColRow.Add(new MapTile(2 * startCol + 1, 2 * startRow));
                        ColRow.Add(new MapTile(2 * startCol + 1, 2 * startRow + 1));

                    }
                    ColRowNextLevel.Clear();
                }
                else
                {
                    ColRowNextLevel.Clear();
                    for (int cr = 0; cr < ColRow.Count; cr++)
                    {
                        if (options.AbortCaching)
                            return;

                        startCol = ColRow[cr].col;
                        startRow = ColRow[cr].row;
                        DownloadTile(options, layer, startCol, startRow, level);
                        DownloadTile(layerDir, layer, level, startCol, startRow, options);
                        ColRowNextLevel.Add(new MapTile(2 * startCol, 2 * startRow));
                        ColRowNextLevel.Add(new MapTile(2 * startCol, 2 * startRow + 1));
                        ColRowNextLevel.Add(new MapTile(2 * startCol + 1, 2 * startRow));
                        ColRowNextLevel.Add(new MapTile(2 * startCol + 1, 2 * startRow + 1));
                    }
                    ColRow.Clear();
                }
            }


        }

        /// <summary>
        /// Writes one tile file. Skipped, empty-URL and rejected responses leave no file behind.
        /// </summary>
        private void DownloadTile(string layerDir, LayerInfo layer, int level, int col, int row, CacheTilesModel options)
        {
            string fileToCache = string.Format(StringTable.GetString5(), layerDir, level, col, row);
            // A cached file is skipped before the counter and the request, so a rerun without
            // overwrite fetches only the missing tiles.
            if (!options.OverwritteCache && File.Exists(fileToCache))
                return;

            MensaCounter += 1;
            if (MensaCounter % 500 == 0)
            {
                if (MensaProgress < 3)
                {
                    MensaProgress += 1;
                }
                else
                {
                    MensaProgress = 1;
                }
            }

            string url = DetermineTileUrlLocator(col, row, level, options, layer.Tile);
            // The URL is null when the provider lookup failed. In that case no request is made and
            // the error dialog has already run.
            if (string.IsNullOrEmpty(url))
                return;
            WebRequest wr = WebRequest.Create(url);
            wr.Proxy = WebProxyProvider.GetWebProxy();
            wr.Method = StringTable.GetString6();
            try
            {
                using (WebResponse wresp = wr.GetResponse())
                {
                    // Only the two accepted content types are written. Any other response is
                    // dropped without a file, so that tile is retried on a later run.
                    if (wresp.ContentType == StringTable.GetString7() || wresp.ContentType == StringTable.GetString8())
                    {
                        using (Stream strm = wresp.GetResponseStream())
                        using (MemoryStream ms = new MemoryStream())
                        {
                            // The whole body is buffered before the file is opened, so a failure
                            // while reading throws before FileStream exists and no partial file is
                            // left. FileMode.Create truncates an existing file when overwriting.
                            strm.CopyTo(ms);
                            strm.Close();

                            using (FileStream fs = new FileStream(fileToCache, FileMode.Create, FileAccess.Write))
                            {
                                ms.Seek(0, SeekOrigin.Begin);
                                ms.CopyTo(fs);
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                // Once aborting, further errors are swallowed without a dialog. A Yes answer lets
                // the walk continue with the next tile.
                if (!options.AbortCaching)
                {
                    MessageBoxResult res = ProcessWebExcetption(exc);
                    options.AbortCaching = res == MessageBoxResult.No || res == MessageBoxResult.Cancel;
                }
            }
        }

        /// <summary>
        /// Does no network work. It updates the layer/level and column/row labels and increments
        /// ProgressCurrent once per call, even for tiles that the other overload then skips.
        /// </summary>
        private void DownloadTile(CacheTilesModel options, LayerInfo layer, int col, int row, int level)
        {
            options.ProgressLayer = StringTable.GetString9() + layer.Name + StringTable.GetString10() + level.ToString();
            options.ProgressColumnRow = col.ToString() + StringTable.GetString11() + row.ToString();
            options.ProgressCurrent += 1;
        }

        private string DetermineTileUrlLocator(int col, int row, int level, CacheTilesModel options, string tileName)
        {
            string url = null;
            try
            {
                // A tileName with no provider throws KeyNotFoundException, which goes through the
                // same dialog path as web errors. The method returns null on any failure.
                url = tileprovider[tileName].ReadTileUrlFromWeb(row, col, level, tileName);
            }
            catch (Exception exc)
            {
                if (!options.AbortCaching)
                {
                    MessageBoxResult res = ProcessWebExcetption(exc);
                    options.AbortCaching = res == MessageBoxResult.No || res == MessageBoxResult.Cancel;
                }
            }

            return url;
        }

        #region Validate Web Expections
        /// <summary>
        /// Timeout and any other WebException status ask a Yes/No question that defaults to No,
        /// with the status as the caption. RequestCanceled returns Cancel without a dialog. Non-web
        /// exceptions get a generic caption. Callers treat No or Cancel as an abort.
        /// </summary>
        private MessageBoxResult ProcessWebExcetption(Exception exc)
        {
            WebException webExc = exc as WebException;
            if (webExc != null)
            {
                switch (webExc.Status)
                {
                    case WebExceptionStatus.Timeout:
                        return MessageBox.Show(Translation.Txt(StringTable.GetString12(), StringTable.GetString13(), StringTable.GetString14()), webExc.Status.ToString(), MessageBoxButton.YesNo, MessageBoxImage.Warning, MessageBoxResult.No, MessageBoxOptions.DefaultDesktopOnly);
                    case WebExceptionStatus.RequestCanceled:
                        return MessageBoxResult.Cancel;
                    default:
                        return MessageBox.Show(Translation.Txt(StringTable.GetString12(), StringTable.GetString15(), StringTable.GetString16()), webExc.Status.ToString(), MessageBoxButton.YesNo, MessageBoxImage.Warning, MessageBoxResult.No, MessageBoxOptions.DefaultDesktopOnly);
                }
            }
            return MessageBox.Show(Translation.Txt(StringTable.GetString12(), StringTable.GetString15(), StringTable.GetString16()), StringTable.GetString17(), MessageBoxButton.YesNo, MessageBoxImage.Warning, MessageBoxResult.No, MessageBoxOptions.DefaultDesktopOnly);
        }
        #endregion
    }
}

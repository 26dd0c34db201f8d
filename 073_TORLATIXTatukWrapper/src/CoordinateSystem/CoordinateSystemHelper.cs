/*
 * Keeps a user's default coordinate system as a WKT .prj file under Common Documents and drives
 * the ChangeCoordinateSystemDialog. ChangeCoordinateSystem turns the caller's stored coordinate
 * string into a TatukGIS coordinate system. It fills the dialog either with the systems listed for
 * the caller's country or with the full projected-system list. It then copies the user's
 * selections into a TGisCoordinateSystemDialogWrapperResult. Setting a null default deletes the
 * file, and reading the default returns null while no file exists.
 */
using TORLATIX.TatukWrapper.CoordinateSystem.CoordinateSystemHandling;
using TORLATIX.TatukWrapper.CoordinateSystem.CoordinateSystemHandling.Models;
using TORLATIX.Core;
using TORLATIX.Core.UI.CoordinateSystemHandling;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;

namespace TORLATIX.TatukWrapper.CoordinateSystem
{
    public class CoordinateSystemHelper
    {
        public static TatukGIS.NDK.TGIS_CSCoordinateSystem GetDefaultCoordinateSystem()
        {
            // The default is stored as WKT text, so it is rebuilt by reading that file back
            // through the WKT file factory.
            return File.Exists(DefaultProjectionPath) ? TatukGIS.NDK.TGIS_CSFactory.ByWKTFile(DefaultProjectionPath) : null;
        }

        public static void SetDefaultCoordinateSystem(TatukGIS.NDK.TGIS_CSCoordinateSystem coordinateSystem)
        {            
            // Passing null is the way to clear the default. It removes the file, which makes
            // GetDefaultCoordinateSystem return null.
            if (coordinateSystem == null)
            {
                DeleteDefaultCoordinateSystem();
            }
            else
            {
                // Throws if the TORLATIX\PeldeVex folder under Common Documents does not exist,
                // because WriteAllText does not create folders.
                File.WriteAllText(DefaultProjectionPath, coordinateSystem.FullWKT);
            }
        }

        private static void DeleteDefaultCoordinateSystem()
        {
            if (File.Exists(DefaultProjectionPath))
            {
                File.Delete(DefaultProjectionPath);
            }
        }

        /// <summary>
        /// The path is rebuilt on every access from the Common Documents folder, so the reader, the
        /// writer and the delete always use the same location.
        /// </summary>
        private static string DefaultProjectionPath
        {
            get
            {
                return Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) + "\\TORLATIX\\PeldeVex" + "\\DefaultProjection.prj";
            }
        }

        /// <summary>
        /// Only the dictionary keys are read, and each key goes through the same string parsing as
        /// data.SystemCoordinate. A key for which GetCoordinateSystem returns null is left out of
        /// the list.
        /// </summary>
        private static List<TatukGIS.NDK.TGIS_CSAbstract> LoadCoordinateSystemsFromFile(string countryCode)
        {
            var list = new List<TatukGIS.NDK.TGIS_CSAbstract>();
            var dict = CoordinateSystemsJsonLoader.LoadCoordinateSystemsForCountry(countryCode);
            foreach (var item in dict)
            {
                var cs = GetCoordinateSystem(item.Key);
                if (cs != null)
                    list.Add(cs);

            }
            return list;
        }


        /// <summary>
        /// A plain number is treated as an EPSG code. An "EPSG:" string whose number cannot be
        /// parsed throws FormatException. Any other prefix, a string shorter than 3 characters,
        /// or null, leads to SetCSByEPSG(0).
        /// </summary>
        private static TatukGIS.NDK.TGIS_CSCoordinateSystem GetCoordinateSystem(string coordinateSystem)
        {
            var layer = new TatukGIS.NDK.TGIS_LayerVector();

            // A plain number is checked before any prefix, so "4326" is treated the same as
            // "EPSG:4326".
            if (int.TryParse(coordinateSystem, out int epsgCode))
            {
                layer.SetCSByEPSG(epsgCode);
                return layer.CS;
            }

            // Null and strings shorter than 3 characters are mapped to a null switch value, which
            // avoids calling Substring on them and sends them to the default branch.
            switch (coordinateSystem != null && coordinateSystem.Length >= 3 ? coordinateSystem.Substring(0, 3) : null)
            {
                case "EPS":
                    // Index 5 skips "EPSG:". For example, "EPSG:2180" becomes 2180.
                    epsgCode = Convert.ToInt32(coordinateSystem.Substring(5, coordinateSystem.Length - 5));
                    layer.SetCSByEPSG(epsgCode);
                    break;
                case "WKT":
                    var wkt = coordinateSystem.Substring(4, coordinateSystem.Length - 4);
                    layer.SetCSByWKT(wkt);
                    break;
                default:
                    layer.SetCSByEPSG(0);
                    break;
            }

            return layer.CS;
        }

        public static TGisCoordinateSystemDialogWrapperResult ChangeCoordinateSystem(Form owner, CoordinateSystemData data, bool showDestinations = false, bool isOtherOptionSelected = false)
        {
            // The current system is resolved first so it can be both added to the country list and
            // passed to ExecuteDialog as the starting selection.
            var coordinateSystem = GetCoordinateSystem(data.SystemCoordinate);
            
            using (var dialog = new ChangeCoordinateSystemDialog(showDestinations, isOtherOptionSelected))
            {
                dialog.StartPosition = FormStartPosition.CenterScreen;
                var list = LoadCoordinateSystemsFromFile(data.Country);
                DialogResult res;
                // The country list is used only when the caller has not asked for the other option
                // and the country has at least one entry. Otherwise every projected system is
                // offered.
                if (!isOtherOptionSelected && list.Count > 0)
                {
                    // The current system is appended so it is among the choices offered alongside
                    // the country's own list.
                    list.Add(coordinateSystem);
                    dialog.LoadCoordinateSystems(list, true);
                }
                else
                {
                    var listSystems = new TatukGIS.NDK.TGIS_CSProjectedCoordinateSystemList();
                    // Each entry of the projected-system list is copied by index into a list that
                    // the dialog can load.
                    int count = listSystems.Count();
                    var wktCoordinateSystems = new List<TatukGIS.NDK.TGIS_CSAbstract>(count);
                    for (int i = 0; i < count; i++)
                    {
                        wktCoordinateSystems.Add(listSystems.get_WKTObject(i));
                    }
                    dialog.LoadCoordinateSystems(wktCoordinateSystems, false);
                }

                res = dialog.ExecuteDialog(owner, coordinateSystem);
                // Unlike the wrapper methods, a non-OK outcome here returns null rather than a
                // Cancel result, so callers must check for null.
                if (res != DialogResult.OK)
                {
                    return null;
                }

                return new TGisCoordinateSystemDialogWrapperResult()
                {
                    DialogResult = res,
                    CoordinateSystem = dialog.SelectedCoordinateSystem,
                    Destination = dialog.SelectedDestination,
                    SetAsDefaultCoordinateSystem = dialog.SetChosenCoordinateSystemAsDefault
                };


            }
        }

    }
}

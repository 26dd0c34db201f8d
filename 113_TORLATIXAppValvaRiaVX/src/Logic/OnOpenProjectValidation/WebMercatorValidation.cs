/*
 * Warns when the open project's coordinate system definition refers to EPSG 3857, which is Web
 * Mercator. If the user answers Yes, the project's GIS data is converted with
 * CoordinateSystemChanger; any other answer leaves the data as it is.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.App.ValvaRia.VX.LOGIC.CoordinatesHandling;
using TORLATIX.Core;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.ValvaRia.Business;
using static TORLATIX.ValvaRia.WCProject;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.OnOpenProjectValidation
{
    class WebMercatorValidation
    {
        public const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.LOGIC.OnOpenProjectValidation.WebMercatorValidation";
        public static void Validate(Form parentForm)
        {
            // The match is a plain substring search for the quoted pair "EPSG","3857", so it
            // depends on that exact quoting with no spaces. The null check keeps Contains from
            // being called on an unset value.
            if ((CurrentProject.ThisProject.PRJ_SystemCoordinate != null) && CurrentProject.ThisProject.PRJ_SystemCoordinate.Contains(@"""EPSG"",""3857"""))
            {
                var caption = Translation.Txt(CLASS_NAME, "ValidationCaption", "Project projection system validation");
                var question = Translation.Txt(CLASS_NAME, "WrongCoordinateSystem", "For opened project WebMercator coordinate system is used.\nThis coordinate system is not inteded to be used for GIS data because it's not accurate.\nWould you like to convert GIS data to local coordinate system?");
                if (DialogResult.Yes == VXMessageBox.Show(parentForm, question, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk))
                {
                    var coordinateSystemChanger = new CoordinateSystemChanger();
                    coordinateSystemChanger.ChangeCoordianteSystem();

                }
            }
        }
    }
}

/*
 * Builds the extended-modules ribbon tab by creating five groups in turn (measurement, GIS, scan,
 * misc and draw) and filling each one with large 32x32 tools. Each button comes from
 * CreateMenuTool with a key and a caption lambda. It then gets a licence call or a Tag, and is
 * added to whichever group was created last. Three entries are popups built by helper methods of
 * this class from the same toolbars manager. The Spirallo button depends on a configuration flag
 * read while the tab is built.
 */
using TORLATIX.Core;
using TORLATIX.Core.Infra.UI;
using TORLATIX.Core.UI;
using TORLATIX.ValvaRia.Database;
using Infragistics.Win.UltraWinToolbars;
using static TORLATIX.Core.Translation;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Ribbon
{
     // Ribbon initialization
     public static partial class RibbonInitialization
     {
          #region InitializeMenuExtModules
          /// <summary>
          /// Initialisation of Ribbon Tab for Extended Modules
          /// </summary>
          /// <param name="tab">Ribbon Tab for Extended Modules</param>
          private static void InitializeMenuExtModules(RibbonTab tab)
          {
               // Abbreviation for ToolbarsManager
               UltraToolbarsManager toolbars = tab.Ribbon.ToolbarsManager;

               // These three locals are reused by every group, so each AddTool call attaches to
               // the group most recently assigned to ribbonGroup.
               RibbonGroup ribbonGroup;
               PopupMenuTool popupMenuTool;
               ToolBase ribbonElement;

               #region MEASSUREMENT
               // The caption is a lambda, so Txt runs whenever the text is requested rather than
               // once here; the last argument is the English text written in code.
               ribbonGroup = tab.NewGroup("MEASSUREMENT", () => Txt(CLASS_NAME, "RibbonTabExtModulesGroupMeassurement", "Measurement"));

               // The popup is created on the same toolbars manager as the buttons, and AddTool
               // places it in the group just like a button.
               popupMenuTool = CreateInclinationPopup(toolbars);
               ribbonGroup.AddTool(popupMenuTool, global::ValvaRia.SharedResources.Resources.VXRibbonIcon32x32("Inclination"), RibbonToolSize.Large);

               // Temperature
               ribbonElement = CreateMenuTool<ButtonTool>(toolbars, "MEASSUREMENT_TEMPERATURE", () => Txt(CLASS_NAME, "RibbonTabExtModulesMeassurementTemperature", "Temperature"));
               // This is the number-plus-flag licence form, also used for 1303, 1304 and 1411.
               ribbonElement.SetLicense(1302, true);
               ribbonGroup.AddTool(ribbonElement, global::ValvaRia.SharedResources.Resources.VXRibbonIcon32x32("Temperature"), RibbonToolSize.Large);

               // 2 Point Laser
               ribbonElement = CreateMenuTool<ButtonTool>(toolbars, "MEASSUREMENT_2POINTLASER", () => Txt(CLASS_NAME, "RibbonTabExtModulesMeassurement2PointLaser", "2 Point Laser"));
               // The 2 Point Laser uses the same form with licence 1303 and flag true.
               ribbonElement.SetLicense(1303, true);
               ribbonGroup.AddTool(ribbonElement, global::ValvaRia.SharedResources.Resources.VXRibbonIcon32x32("2PointLaser"), RibbonToolSize.Large);

               // Sonar Recorder
               ribbonElement = CreateMenuTool<ButtonTool>(toolbars, "MEASSUREMENT_SONARRECORDER", () => Txt(CLASS_NAME, "RibbonTabExtModulesMeassurementSonarRecorder", "Sonar Recorder"));
               // The tag is built from a complex tag for 1412 and a DisabledVxButtonTag, combined
               // through VxButtonTagBuilder.And instead of SetLicense.
               ribbonElement.Tag = VxButtonTagBuilder.And(
                    new VxComplexButtonTag(1412, false),
                    new DisabledVxButtonTag());
               ribbonGroup.AddTool(ribbonElement, global::ValvaRia.SharedResources.Resources.VXRibbonIcon32x32("SonarRecorder"), RibbonToolSize.Large);

               // Sonar Viewer
               ribbonElement = CreateMenuTool<ButtonTool>(toolbars, "MEASSUREMENT_SONARVIEWER", () => Txt(CLASS_NAME, "RibbonTabExtModulesMeassurementSonarViewer", "Sonar Viewer"));

               // The Sonar Viewer gets its own freshly built tag with the same shape as the
               // recorder's, so the two tools do not share a tag instance.
               ribbonElement.Tag = VxButtonTagBuilder.And(
                    new VxComplexButtonTag(1412, false),
                    new DisabledVxButtonTag());

               // This is the last tool of the measurement group, because the next line replaces
               // ribbonGroup.
               ribbonGroup.AddTool(ribbonElement, global::ValvaRia.SharedResources.Resources.VXRibbonIcon32x32("SonarViewer"), RibbonToolSize.Large);
               #endregion

               #region GIS
               // Reassigning ribbonGroup here closes the measurement group, which holds one popup
               // and four buttons.
               ribbonGroup = tab.NewGroup("GIS", () => Txt(CLASS_NAME, "RibbonTabExtModulesGroupGIS", "GIS applications"));

               // ValvaRia Map
               ribbonElement = CreateMenuTool<ButtonTool>(toolbars, "GIS_MAP", () => Txt(CLASS_NAME, "RibbonTabExtModulesGISMap", "ValvaRia Map VX"));

               // In the params form the flag comes first, followed by any number of licence
               // numbers, here three.
               ribbonElement.SetLicense(false
                    , 1001
                    , 1002
                    , 1003);

               // Both GIS tools take their icons from ValvaRiaIcon32x32, while the other groups
               // use VXRibbonIcon32x32.
               ribbonGroup.AddTool(ribbonElement, global::ValvaRia.SharedResources.Resources.ValvaRiaIcon32x32("ValvaRiaMap"), RibbonToolSize.Large);

               // ValvaRia 3D
               ribbonElement = CreateMenuTool<ButtonTool>(toolbars, "GIS_WC3D", () => Txt(CLASS_NAME, "RibbonTabExtModulesGISWC3D", "ValvaRia 3D"));
               // ValvaRia 3D uses the single-number form with licence 1304 and flag true.
               ribbonElement.SetLicense(1304, true);
               ribbonGroup.AddTool(ribbonElement, global::ValvaRia.SharedResources.Resources.ValvaRiaIcon32x32("AlnoLor"), RibbonToolSize.Large);
               #endregion

               #region SCAN
               // The scan group holds six tools, plus Spirallo when the configuration flag is set.
               ribbonGroup = tab.NewGroup("SCAN", () => Txt(CLASS_NAME, "RibbonTabExtModulesGroupScan", "Scan technologies"));

               // ValvaRia LaserScan
               ribbonElement = CreateMenuTool<ButtonTool>(toolbars, "SCAN_LASERS", () => Txt(CLASS_NAME, "RibbonTabExtModulesScanLaserscan", "ValvaRia LaserScan"));
               // This is the only single-number licence call in this method that passes false.
               ribbonElement.SetLicense(1411, false);
               ribbonGroup.AddTool(ribbonElement, global::ValvaRia.SharedResources.Resources.VXRibbonIcon32x32("LaserScan"), RibbonToolSize.Large);

               // Scanner Drives
               ribbonElement = CreateMenuTool<ButtonTool>(toolbars, "EXT_SCANNERS", () => Txt(CLASS_NAME, "RibbonTabExtModulesScanner", "Scanner"));
               // Same multi-licence form as ValvaRia Map, using licences 1402 to 1404.
               ribbonElement.SetLicense(false
                    , 1402
                    , 1403
                    , 1404);
               // The icon name is passed as a plain string key to the resource lookup.
               ribbonGroup.AddTool(ribbonElement, global::ValvaRia.SharedResources.Resources.VXRibbonIcon32x32("Scanner"), RibbonToolSize.Large);

               // CleverScan
               popupMenuTool = CreateCleverScanPopup(toolbars);
               // CleverScan is the second popup and is built by its own helper, like the
               // inclination popup.
               ribbonGroup.AddTool(popupMenuTool, global::ValvaRia.SharedResources.Resources.VXRibbonIcon32x32("CleverScan"), RibbonToolSize.Large);

               // TallaDor
               ribbonElement = CreateMenuTool<ButtonTool>(toolbars, "TALLADOR", () => Txt(CLASS_NAME, "RibbonTabExtModulesTallaDore", "TallaDor"));
               // TallaDor uses the same combined tag shape as the sonar tools, but with 1413.
               ribbonElement.Tag = VxButtonTagBuilder.And(
                    new VxComplexButtonTag(1413, false),
                    new DisabledVxButtonTag());
               ribbonGroup.AddTool(ribbonElement, global::ValvaRia.SharedResources.Resources.VXRibbonIcon32x32("TallaDor2"), RibbonToolSize.Large);

               // Rausch Scanner
               ribbonElement = CreateMenuTool<ButtonTool>(toolbars, "RAUSCH_SCANNER", () => Txt(CLASS_NAME, "RibbonTabOEMRauschScanner", "Rausch Scanner"));
               // Uses a licence range from 1001 to 1003. ValvaRia Map uses the same numbers, but
               // passes them one by one to SetLicense.
               ribbonElement.SetLicenseRange(
                    1001,
                    1003,
                    false);
               // Rausch Scanner is the only tool here gated through SetLicenseRange.
               ribbonGroup.AddTool(ribbonElement, global::ValvaRia.SharedResources.Resources.VXRibbonIcon32x32("RauschScaner"), RibbonToolSize.Large);

               // Rausch Viewer
               ribbonElement = CreateMenuTool<ButtonTool>(toolbars, "RAUSCH_VIEWER", () => Txt(CLASS_NAME, "RibbonTabOEMRauschViewer", "Rausch Viewer"));
               // Rausch Viewer gets no licence call or Tag in this method, so it keeps whatever
               // CreateMenuTool gave it.
               ribbonGroup.AddTool(ribbonElement, global::ValvaRia.SharedResources.Resources.VXRibbonIcon32x32("RauschViewer"), RibbonToolSize.Large);

               // Button is visible only if enabled in the configuration

               if (TORLATIXCommon.Application.Configuration.GetFirstSettingBool("GeneralSettings_ShowTofButton", false))
               {
                    // Spirallo
                    ribbonElement = CreateMenuTool<ButtonTool>(toolbars, "SPIRALLO_SCAN", () => Txt(CLASS_NAME, "RibbonTabExtModulesSpirallo", "Spirallo"));
                    // This And overload takes a flag and two numbers, 1415 and 1515, instead of
                    // tag objects. The setting is read each time this method runs, and its false
                    // default keeps the button out when the setting is missing.
                    ribbonElement.Tag = VxButtonTagBuilder.And(true, 1415, 1515);
                    // Spirallo is added to the scan group only inside this branch.
                    ribbonGroup.AddTool(ribbonElement, global::ValvaRia.SharedResources.Resources.VXRibbonIcon32x32("icon-spirallo-2-32x32"), RibbonToolSize.Large);
               }
               #endregion

               #region MISC
               // The misc group holds a single tool.
               ribbonGroup = tab.NewGroup("MISC", () => Txt(CLASS_NAME, "RibbonTabExtModulesGroupMisc", "Misc modules"));

               // Photo Resizing
               ribbonElement = CreateMenuTool<ButtonTool>(toolbars, "MISC_PHOTORESIZE", () => Txt(CLASS_NAME, "RibbonTabExtModulesMiscPhotoResize", "Photo Resizing"));
               // Photo Resizing is the only tool whose tag comes from GetSubscriptionTag, here
               // with 1510 and true.
               ribbonElement.Tag = VxComplexButtonTag.GetSubscriptionTag(1510, true);
               ribbonGroup.AddTool(ribbonElement, global::ValvaRia.SharedResources.Resources.VXRibbonIcon32x32("PhotoResizing"), RibbonToolSize.Large);
               #endregion

               #region DRAW
               // The draw group holds only the popup built by CreateValvaRiaDrawPopup.
               ribbonGroup = tab.NewGroup("DRAW", () => Txt(CLASS_NAME, "RibbonTabExtModulesGroupDraw", "Draw modules"));

               // Draw
               popupMenuTool = CreateValvaRiaDrawPopup(toolbars);
               // This is the last tool added; the tab is fully populated when the method returns.
               ribbonGroup.AddTool(popupMenuTool, global::ValvaRia.SharedResources.Resources.VXRibbonIcon32x32("ValvaRiaVXDraw"), RibbonToolSize.Large);
               #endregion
          }
          #endregion
     }
}

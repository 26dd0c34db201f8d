/*
 * Labels the panel-functions dialog in the current language and binds each panel button to the
 * function or value code it triggers. It also keeps one service setting and manages free-text
 * overlay entries, both as grid rows and as generated buttons. InitLanguage sets all captions,
 * then calls InitButton for every button. InitButton stores the code in a PanelButtonTag, routes
 * the click to AllButtons_Click and disables codes the panel does not support. The free-text grid
 * buttons act on the current grid row through m_wc. m_Panel and m_PanelTips must be set before
 * InitLanguage runs, because InitButton uses both on every call.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TORLATIX.Core;
using ValvaRia.VideoInterfaces;

namespace TORLATIX.MiraRio
{
    public partial class frmAllPanelFunctions : Form
    {
        #region init functions

        /// <summary>
        /// Every caption goes through IFaceVXTranslation.Txt with this class name, a key, and an
        /// English fallback. Adding a control means choosing a new key here, or the fallback text
        /// is always shown.
        /// </summary>
        private void InitLanguage()
        {
            // The title is assigned first because the config-mode branch below builds on the
            // current Text value.
            Text = Core.IFaceVXTranslation.Txt(CLASS_NAME, "Title", "Panel Functions");
            // In config mode the translated suffix is appended, so the title reads like "Panel
            // Functions Config mode" when no translation exists.
            if (m_ConfigMode) Text = Text + " " + Core.IFaceVXTranslation.Txt(CLASS_NAME, "ConfigMode", "Config mode");

            grpMasks.Text = Core.IFaceVXTranslation.Txt(CLASS_NAME, "grpMasks", "Masks");
            grpFunctions.Text = Core.IFaceVXTranslation.Txt(CLASS_NAME, "grpFunctions", "Functions");
            grpFunctions2.Text = grpFunctions.Text;
            grpColors.Text = Core.IFaceVXTranslation.Txt(CLASS_NAME, "grpColors", "Colors");
            grpOSDObjects.Text = Core.IFaceVXTranslation.Txt(CLASS_NAME, "grpOSDObjects", "OSD Objects");
            grpValues.Text = Core.IFaceVXTranslation.Txt(CLASS_NAME, "grpValues", "Values");
            tabPageFreeTextConfig.Text = Core.IFaceVXTranslation.Txt(CLASS_NAME, "tabFreeTextConfig", "Free text cfg");
            tabPageFreeTextButtons.Text = Core.IFaceVXTranslation.Txt(CLASS_NAME, "tabFreeText", "Free text");

            // All three function tabs share the "tabFunctions" key and differ only in the appended
            // digit, giving "Fu 1", "Fu 2" and "Fu 3" by default.
            tabPageF1.Text = Core.IFaceVXTranslation.Txt(CLASS_NAME, "tabFunctions", "Fu") + " 1";
            tabPageF2.Text = Core.IFaceVXTranslation.Txt(CLASS_NAME, "tabFunctions", "Fu") + " 2";
            tabPageF3.Text = Core.IFaceVXTranslation.Txt(CLASS_NAME, "tabFunctions", "Fu") + " 3";
            tabPageSpecials.Text = Core.IFaceVXTranslation.Txt(CLASS_NAME, "tabSpecials", "Specials");
            tabPageObjects.Text = Core.IFaceVXTranslation.Txt(CLASS_NAME, "tabOSDObjects", "Obj");
            tabPageValues.Text = Core.IFaceVXTranslation.Txt(CLASS_NAME, "tabValues", "Val");
            tabPageVTG.Text = Core.IFaceVXTranslation.Txt(CLASS_NAME, "tabVTG", "VTG/SVC");

            // One translated word is reused for the five group labels and for the group column
            // header of the free-text grid, so they always agree.
            string strPnlGroup = Core.IFaceVXTranslation.Txt(CLASS_NAME, "txtGroup", "Group");
            grpGroupPositions.Text = Core.IFaceVXTranslation.Txt(CLASS_NAME, "grpGroupPositions", "Group start positions");
            lblGroup1.Text = strPnlGroup + " 1";
            lblGroup2.Text = strPnlGroup + " 2";
            lblGroup3.Text = strPnlGroup + " 3";
            lblGroup4.Text = strPnlGroup + " 4";
            lblGroup5.Text = strPnlGroup + " 5";

            //#### Free text config buttons ####
            btnShowFt.Text = Core.IFaceVXTranslation.Txt(CLASS_NAME, "btnShowFt", "Show");
            // These are the free-text config tab buttons. They get plain captions only and are not
            // passed to InitButton, so they carry no PanelButtonTag and no AllButtons_Click
            // subscription.
            btnRemoveFt.Text = Core.IFaceVXTranslation.Txt(CLASS_NAME, "btnRemoveFt", "Remove");
            btnCheckFt.Text = Core.IFaceVXTranslation.Txt(CLASS_NAME, "btnCheckFt", "Check");
            btnRemoveAllFt.Text = Core.IFaceVXTranslation.Txt(CLASS_NAME, "btnRemoveAllFt", "Remove all");
            btnSavtFt.Text = Core.IFaceVXTranslation.Txt(CLASS_NAME, "btnSavtFt", "Save");
            chkShowGroupOnButtons.Text = Core.IFaceVXTranslation.Txt(CLASS_NAME, "chkShowGrpOnButtonsFt", "Show group on buttons");
            chkLargeFreeTextPanel.Text = Core.IFaceVXTranslation.Txt(CLASS_NAME, "chkLargeFreeTextPanel", "Large Free Text panel");

            //#### Free text config column header ####
            grdFreeTextObjectsColGroup.HeaderText = strPnlGroup;
            // The remaining grid column headers are translated individually. The group header was
            // already set from the shared group word.
            grdFreeTextObjectsColText.HeaderText = Core.IFaceVXTranslation.Txt(CLASS_NAME, "grdFreeTextObjectsColText", "Text");
            grdFreeTextObjectsColShortText.HeaderText = Core.IFaceVXTranslation.Txt(CLASS_NAME, "grdFreeTextObjectsColShortText", "Short text");
            grdFreeTextObjectsColCLSremove.HeaderText = Core.IFaceVXTranslation.Txt(CLASS_NAME, "grdFreeTextObjectsColCLSremove", "Clear screen remove");

            // From here on, each button gets its caption, tooltip, optional icon, click routing,
            // tag and enabled state from InitButton. The button itself only decides which function
            // code it represents.
            InitButton(btnMaProjectBar, IntPanelFunctions.FuProjectBar);
            InitButton(btnMaObservation, IntPanelFunctions.FuObservation);
            InitButton(btnMaSectionData, IntPanelFunctions.FuSectionData);
            InitButton(btnMaProjectManager, IntPanelFunctions.FuProjectManager);
            InitButton(btnMaContractor, IntPanelFunctions.FuContractor);
            InitButton(btnMaClient, IntPanelFunctions.FuClient);
            InitButton(btnMaCharacterSet1, IntPanelFunctions.FuCharacterSet1);
            InitButton(btnMaCharacterSet2, IntPanelFunctions.FuCharacterSet2);
            InitButton(btnMaClearScreen, IntPanelFunctions.FuClearScreen);

            InitButton(btnToggleOSDTextAllBW, IntPanelFunctions.FuToggleTextAllBW);
            InitButton(btnToggleOSDTextBW, IntPanelFunctions.FuToggleTextBW);
            InitButton(btnToggleOSDTextAllBgOnOff, IntPanelFunctions.FuToggleTextAllBgOnOff);
            InitButton(btnToggleOSDTextBgOnOff, IntPanelFunctions.FuToggleTextBgOnOff);
            InitButton(btnSelectOSDTextFgColor, IntPanelFunctions.FuSetTextForeColor);
            InitButton(btnSelectOSDTextBgColor, IntPanelFunctions.FuSetTextBackColor);
            InitButton(btnSelectOSDObjFgColor, IntPanelFunctions.FuSetObjectForeColor);
            InitButton(btnSelectOSDObjBgColor, IntPanelFunctions.FuSetObjectBackColor);
            InitButton(btnSelectOSDStatusFgColor, IntPanelFunctions.FuSetStatusForeColor);
            InitButton(btnSelectOSDStatusBgColor, IntPanelFunctions.FuSetStatusBackColor);
            InitButton(btnToggleOSDTextFgColor, IntPanelFunctions.FuToggleTextForeColor);
            InitButton(btnToggleOSDTextBgColor, IntPanelFunctions.FuToggleTextBackColor);
            InitButton(btnToggleOSDObjectFgColor, IntPanelFunctions.FuToggleObjectForeColor);
            InitButton(btnToggleOSDObjectBgColor, IntPanelFunctions.FuToggleObjectBackColor);
            InitButton(btnToggleOSDStatusFgColor, IntPanelFunctions.FuToggleStatusForeColor);
            InitButton(btnToggleOSDStatusBgColor, IntPanelFunctions.FuToggleStatusBackColor);
            InitButton(btnSetAllDefaultColors, IntPanelFunctions.FuSetAllDefaultColors);
            InitButton(btnFuIbakPanoramo, IntPanelFunctions.FuIbakPanoramo);

            InitButton(btnFuGrabberSelectInput, IntPanelFunctions.FuGrabberSelectInput);
            InitButton(btnFuGrabberSelect1, IntPanelFunctions.FuGrabberSelect1);
            InitButton(btnFuGrabberSelect2, IntPanelFunctions.FuGrabberSelect2);

            InitButton(btnFuTgUseAlternateDevice, IntPanelFunctions.FuTgUseAlternateDevice);
            InitButton(btnFuSetDistance, IntPanelFunctions.FuSetDistance);
            InitButton(btnFuResetDistance, IntPanelFunctions.FuResetDistance);
            InitButton(btnFuOSDObjects, IntPanelFunctions.FuShowOSDObjects);
            InitButton(btnFuOSDReinit, IntPanelFunctions.FuOSDReinit);
            InitButton(btnFuInclinationFWD, IntPanelFunctions.FuInclinationFWD);
            InitButton(btnFuInclinationREV, IntPanelFunctions.FuInclinationREV);
            InitButton(btnFuTemperatureFWD, IntPanelFunctions.FuTemperatureFWD);
            InitButton(btnFuJointCounterInc, IntPanelFunctions.FuJointCounterInc);
            InitButton(btnFuJointCounterDec, IntPanelFunctions.FuJointCounterDec);
            InitButton(btnFuJointCounterReset, IntPanelFunctions.FuJointCounterReset);
            InitButton(btnFuParallelLaser, IntPanelFunctions.FuParallelLaser);
            InitButton(btnFuShowAllValues, IntPanelFunctions.FuShowAllValues);
            InitButton(btnFuSetDateAndTime, IntPanelFunctions.FuSetDateAndTime);
            InitButton(btnFuConfirmMessage, IntPanelFunctions.FuConfirmMessage);
            InitButton(btnFuAlarmOff, IntPanelFunctions.FuAlarmOff);
            InitButton(btnFuShowOSDIDText, IntPanelFunctions.FuShowOSDIDText);
            InitButton(btnFuPhotoCounterInc, IntPanelFunctions.FuPhotoCounterInc);
            InitButton(btnFuPhotoCounterDec, IntPanelFunctions.FuPhotoCounterDec);
            InitButton(btnFuPhotoCounterReset, IntPanelFunctions.FuPhotoCounterReset);
            InitButton(btnFuMPEGMarker, IntPanelFunctions.FuMPEGMarker);
            InitButton(btnFuDistAutoManu, IntPanelFunctions.FuDistAutoManu);
            InitButton(btnFuObsAutoManu, IntPanelFunctions.FuObsAutoManu);
            InitButton(btnFuXchgMainLatDist, IntPanelFunctions.FuXchgMainLatDist);
            InitButton(btnFuDontChangeDistCounter, IntPanelFunctions.FuDontChangeDistCounter);
            InitButton(btnFuAltDevForOSDFunctions, IntPanelFunctions.FuAltDevForFunctions);
            InitButton(btnFuAltDevForOSDValues, IntPanelFunctions.FuAltDevForValues);
            InitButton(btnFuDeviceControlPanel, IntPanelFunctions.FuShowDeviceControlPanel);
            InitButton(btnFuOSDKeyboardControl, IntPanelFunctions.FuOSDKeyboardControl);
            InitButton(btnFuInclinationCalibration, IntPanelFunctions.FuInclinationCalibration);
            InitButton(btnFuInclinationLZeroAdjust, IntPanelFunctions.FuIncLZeroAdjust);
            InitButton(btnFuInclinationLSetZeroOffset, IntPanelFunctions.FuInclinationLSetZeroOffset);
            InitButton(btnFuInclinationLRemoveZeroOffset, IntPanelFunctions.FuInclinationLRemoveZeroOffset);
            InitButton(btnFuDiameterMeasurement, IntPanelFunctions.FuDiameterMeasurement);
            InitButton(btnFuObjectMeasurement, IntPanelFunctions.FuObjectMeasurement);
            InitButton(btnFuInitialiseDevice, IntPanelFunctions.FuInitialiseDevice);
            InitButton(btnFuSendLicense, IntPanelFunctions.FuSendLicense);
            InitButton(btnFuObjectControlPanel, IntPanelFunctions.FuShowObjectControlPanel);
            InitButton(btnFuFreeTextPanel, IntPanelFunctions.FuShowFreeTextPanel);
            InitButton(btnFuVideoInput1, IntPanelFunctions.FuVideoInput1);
            InitButton(btnFuVideoInput2, IntPanelFunctions.FuVideoInput2);
            InitButton(btnFuVideoInputToggle, IntPanelFunctions.FuVideoInputToggle);
            InitButton(btnFuInvertMainDistanceDirection, IntPanelFunctions.FuInvertMainDistanceDirection);
            InitButton(btnFuStartDebugMonitor, IntPanelFunctions.FuStartDebugMonitor);
            InitButton(btnFuCloseDebugMonitor, IntPanelFunctions.FuCloseDebugMonitor);

            // Value buttons are bound the same way as function buttons. InitButton alone decides
            // which tag slot a code lands in, from its numeric value.
            InitButton(btnValMainDistance, IntPanelFunctions.ValMainDistance);
            InitButton(btnValLateralDistance, IntPanelFunctions.ValLateralDistance);
            InitButton(btnValCurrentDistance, IntPanelFunctions.ValCurrentDistance);
            InitButton(btnValTotalDistance, IntPanelFunctions.ValTotalMainDistance);
            InitButton(btnValLInclination, IntPanelFunctions.ValInclinationL);
            InitButton(btnValTInclination, IntPanelFunctions.ValInclinationT);
            InitButton(btnValLInclinationDev, IntPanelFunctions.ValInclinationL_DEV);
            InitButton(btnValTInclinationDev, IntPanelFunctions.ValInclinationT_DEV);
            InitButton(btnValLInclinationDeg, IntPanelFunctions.ValInclinationL_DEG);
            InitButton(btnValTInclinationDeg, IntPanelFunctions.ValInclinationT_DEG);
            InitButton(btnValLInclinationLOffset, IntPanelFunctions.ValInclinationLOffset);
            InitButton(btnValLInclinationLWithOffset, IntPanelFunctions.ValInclinationLWithOffset);
            InitButton(btnValLInclinationLWithOffset_DEG, IntPanelFunctions.ValInclinationLWithOffset_DEG);
            InitButton(btnValPanPos, IntPanelFunctions.ValPanPosition);
            InitButton(btnValPanPosAsClock, IntPanelFunctions.ValPanPositionAsClock);
            InitButton(btnValTiltPos, IntPanelFunctions.ValTiltPosition);
            InitButton(btnValViewDirection, IntPanelFunctions.ValViewDirection);
            InitButton(btnValRotatePos, IntPanelFunctions.ValRotatePosition);
            InitButton(btnValCurrent, IntPanelFunctions.ValCurrent);
            InitButton(btnValVoltage, IntPanelFunctions.ValVoltage);
            InitButton(btnValTemperature, IntPanelFunctions.ValTemperature);
            InitButton(btnValPressure, IntPanelFunctions.ValPressure);
            InitButton(btnValLiftPos, IntPanelFunctions.ValLiftPosition);
            InitButton(btnValSpeed, IntPanelFunctions.ValMainDistSpeed);
            InitButton(btnValAnalog1, IntPanelFunctions.ValAnalog1);
            InitButton(btnValAnalog2, IntPanelFunctions.ValAnalog2);
            InitButton(btnValAnalog3, IntPanelFunctions.ValAnalog3);
            InitButton(btnValAnalog4, IntPanelFunctions.ValAnalog4);
            InitButton(btnValPhotoNo, IntPanelFunctions.ValPhotoCounter);
            InitButton(btnValVCRCounter, IntPanelFunctions.ValVideoCounter);
            InitButton(btnValIntMainSpeed, IntPanelFunctions.ValIntMainSpeed);
            InitButton(btnValIntLateralSpeed, IntPanelFunctions.ValIntLateralSpeed);
            InitButton(btnValIntCurrentSpeed, IntPanelFunctions.ValIntCurrentSpeed);

            // These buttons switch individual OSD objects, graphic elements, fields and field
            // contents on or off. Each one is mapped to exactly one code.
            InitButton(btnTgOOScreen, IntPanelFunctions.TgOO_Display);
            InitButton(btnTgOODate, IntPanelFunctions.TgOO_Date);
            InitButton(btnTgOOTime, IntPanelFunctions.TgOO_Time);
            InitButton(btnTgOOJointCounter, IntPanelFunctions.TgOO_JointCounter);
            InitButton(btnTgOOLogo, IntPanelFunctions.TgOO_Logo);
            InitButton(btnTgOOPan, IntPanelFunctions.TgOO_Pan);
            InitButton(btnTgOOTilt, IntPanelFunctions.TgOO_Tilt);
            InitButton(btnTgOORotation, IntPanelFunctions.TgOO_Rotation);
            InitButton(btnTgOOViewDirection, IntPanelFunctions.TgOO_ViewDirection);
            InitButton(btnTgOOPressure, IntPanelFunctions.TgOO_Pressure);
            InitButton(btnTgOOMainDistance, IntPanelFunctions.TgOO_MainDistance);
            InitButton(btnTgOOLateralDistance, IntPanelFunctions.TgOO_LateralDistance);
            InitButton(btnTgOOCurrentDistance, IntPanelFunctions.TgOO_CurrentDistance);
            InitButton(btnTgOOLInclination, IntPanelFunctions.TgOO_InclinationL);
            InitButton(btnTgOOTInclination, IntPanelFunctions.TgOO_InclinationT);
            InitButton(btnTgOOSpeedMainDistance, IntPanelFunctions.TgOO_Speed);
            InitButton(btnTgOOSpeedBarMainDistance, IntPanelFunctions.TgOO_SpeedBar);
            InitButton(btnTgOOPhotoCounter, IntPanelFunctions.TgOO_PhotoCounter);
            InitButton(btnTgOOVCRCounter, IntPanelFunctions.TgOO_VCRCounter);
            InitButton(btnTgOOStatusline1, IntPanelFunctions.TgOO_Statusline1);
            InitButton(btnTgOOStatusline2, IntPanelFunctions.TgOO_Statusline2);
            InitButton(btnTgOOStatusline3, IntPanelFunctions.TgOO_Statusline3);
            InitButton(btnTgOOStatusline4, IntPanelFunctions.TgOO_Statusline4);
            InitButton(btnTgOOHeaderLine, IntPanelFunctions.TgOO_HeaderLine);
            InitButton(btnTgOOTemperature, IntPanelFunctions.TgOO_Temperature);
            InitButton(btnTgOOHideAll, IntPanelFunctions.TgOO_HideAll);

            InitButton(btnTgOOGraViewDirection, IntPanelFunctions.TgOO_GraViewDirection);
            InitButton(btnTgOOGraArrow1, IntPanelFunctions.TgOO_GraArrow1);
            InitButton(btnTgOOGraArrow2, IntPanelFunctions.TgOO_GraArrow2);
            InitButton(btnTgOOGraArrow3, IntPanelFunctions.TgOO_GraArrow3);
            InitButton(btnTgOOGraArrow4, IntPanelFunctions.TgOO_GraArrow4);
            InitButton(btnTgOOGraArrow5, IntPanelFunctions.TgOO_GraArrow5);
            InitButton(btnTgOOGraArrow6, IntPanelFunctions.TgOO_GraArrow6);
            InitButton(btnTgOOGraSpeedGauge, IntPanelFunctions.TgOO_GraSpeedGauge);

            InitButton(btnTgOOField1, IntPanelFunctions.TgOO_Field1);
            InitButton(btnTgOOField2, IntPanelFunctions.TgOO_Field2);
            InitButton(btnTgOOField3, IntPanelFunctions.TgOO_Field3);
            InitButton(btnTgOOField4, IntPanelFunctions.TgOO_Field4);
            InitButton(btnTgOOField5, IntPanelFunctions.TgOO_Field5);
            InitButton(btnTgOOField6, IntPanelFunctions.TgOO_Field6);
            InitButton(btnTgOOField7, IntPanelFunctions.TgOO_Field7);
            InitButton(btnTgOOField8, IntPanelFunctions.TgOO_Field8);
            InitButton(btnTgOOField9, IntPanelFunctions.TgOO_Field9);
            InitButton(btnTgOOField10, IntPanelFunctions.TgOO_Field10);
            InitButton(btnTgOOField11, IntPanelFunctions.TgOO_Field11);
            InitButton(btnTgOOField12, IntPanelFunctions.TgOO_Field12);
            InitButton(btnTgOOField13, IntPanelFunctions.TgOO_Field13);
            InitButton(btnTgOOField14, IntPanelFunctions.TgOO_Field14);
            InitButton(btnTgOOField15, IntPanelFunctions.TgOO_Field15);

            InitButton(btnTgOOContentField1, IntPanelFunctions.TgOO_FieldContent1);
            InitButton(btnTgOOContentField2, IntPanelFunctions.TgOO_FieldContent2);
            InitButton(btnTgOOContentField3, IntPanelFunctions.TgOO_FieldContent3);
            InitButton(btnTgOOContentField4, IntPanelFunctions.TgOO_FieldContent4);
            InitButton(btnTgOOContentField5, IntPanelFunctions.TgOO_FieldContent5);
            InitButton(btnTgOOContentField6, IntPanelFunctions.TgOO_FieldContent6);
            InitButton(btnTgOOContentField7, IntPanelFunctions.TgOO_FieldContent7);
            InitButton(btnTgOOContentField8, IntPanelFunctions.TgOO_FieldContent8);
            InitButton(btnTgOOContentField9, IntPanelFunctions.TgOO_FieldContent9);
            InitButton(btnTgOOContentField10, IntPanelFunctions.TgOO_FieldContent10);
            InitButton(btnTgOOContentField11, IntPanelFunctions.TgOO_FieldContent11);
            InitButton(btnTgOOContentField12, IntPanelFunctions.TgOO_FieldContent12);
            InitButton(btnTgOOContentField13, IntPanelFunctions.TgOO_FieldContent13);
            InitButton(btnTgOOContentField14, IntPanelFunctions.TgOO_FieldContent14);
            InitButton(btnTgOOContentField15, IntPanelFunctions.TgOO_FieldContent15);

            InitButton(btnRauschDeltaMode, IntPanelFunctions.FuSetRauschDeltaMode);
            InitButton(btnFuTest1, IntPanelFunctions.FuTest1);
            InitButton(btnFuTest2, IntPanelFunctions.FuTest2);
            // Both "none" buttons are first set up as FuInvalid, so they still get a caption,
            // tooltip, click handler and support check like every other button.
            InitButton(btnFuNone, IntPanelFunctions.FuInvalid);
            // The PanelButtonTag stored by InitButton is replaced by a plain string here. Any
            // reader of this button's Tag therefore receives "-2" rather than a PanelButtonTag.
            btnFuNone.Tag = @"-2";
            InitButton(btnValNone, IntPanelFunctions.FuInvalid);
            // Likewise, the value "none" button ends with the string "-3" as its Tag instead of a
            // PanelButtonTag.
            btnValNone.Tag = @"-3";

            // The free-text buttons are built last because they depend on InitButton and on the
            // same icon and tooltip objects used above.
            LoadFreeTextButtons();
        }

        /// <summary>
        /// Prepares one button for a panel code. It sets the icon when icons are enabled, the
        /// translated name and tooltip, and the Click subscription. It then stores the code in the
        /// Tag and disables the button if the panel rejects the code. Calling it twice on the same
        /// button adds a second Click subscription, so the handler would then run twice per click.
        /// </summary>
        private void InitButton(Button btn, IntPanelFunctions fu)
        {
            // With icons on, a 16-pixel icon is placed before the text at the top left.
            // AutoEllipsis shortens captions that no longer fit beside the icon. With icons off,
            // the button's image settings are left as they are.
            if (m_ShowIcons)
            {
                btn.TextImageRelation = TextImageRelation.ImageBeforeText;
                btn.ImageAlign = ContentAlignment.TopLeft;
                btn.Image = m_Panel.GetPanelIcon(fu, 16);
                btn.AutoEllipsis = true;
            }
            // Caption and tooltip both come from PanelTranslations for the same code, so they
            // follow the code and not the designer text.
            btn.Text = PanelTranslations.PanelFunctionName(fu);
            m_PanelTips.SetToolTip(btn, PanelTranslations.PanelFunctionTip(fu));

            // All bound buttons share one handler. It tells them apart only by the Tag set below.
            btn.Click += AllButtons_Click;
            // The code is compared as an integer so that the two special negative values and the
            // threshold below can be tested directly.
            var iFU = (int)fu;
            PanelButtonTag tg;
            // The code -2 becomes a tag with FuSpecial in the function slot and FuInvalid in the
            // value slot. The code -3 does the reverse, putting FuSpecial in the value slot.
            if (iFU == -2)  // special case for FreeText remove all
            {
                tg = new PanelButtonTag(IntPanelFunctions.FuSpecial, IntPanelFunctions.FuInvalid);
            }
            else if (iFU == -3) // special case for value none
            {
                tg = new PanelButtonTag(IntPanelFunctions.FuInvalid, IntPanelFunctions.FuSpecial);
            }
            else
            {
                // Codes above 10000 go into the value slot with FuInvalid as the function. All
                // other codes go into the function slot. For example, 10001 is stored as a value,
                // while 10000 is stored as a function.
                if (iFU > 10000)
                    tg = new PanelButtonTag(IntPanelFunctions.FuInvalid, (IntPanelFunctions)iFU);
                else
                    tg = new PanelButtonTag((IntPanelFunctions)iFU, IntPanelFunctions.FuInvalid);
            }
            // After tagging, the panel is asked whether it supports the code, and any result other
            // than NoError disables the button. A disabled button does not raise Click, so the
            // handler attached above never runs for unsupported codes.
            btn.Tag = tg;  // store functions in the Tag of the button!

            // check if value/function is supported
            if (m_Panel.IntCheckPanelFunction(fu) != ReturnCodes.NoError) btn.Enabled = false;
        }

        #endregion

        #region load/save config

        /// <summary>
        /// Only one setting, EnableServiceFeatures, is loaded into the form here. The cast to bool
        /// fails if the stored setting is not a boolean.
        /// </summary>
        private void LoadConfig()
        {
            chkServiceFeatures.Checked = (bool)Settings.GetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.EnableServiceFeatures);

            // The changed flag is cleared after the checkbox is set, so it ends false once loading
            // finishes, whatever the checkbox's own change events did.
            m_ConfigChanged = false;
        }

        /// <summary>
        /// Writes back only the service-features flag. No other control on this form is saved by
        /// this method.
        /// </summary>
        private void SaveConfig()
        {
            Settings.SetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.EnableServiceFeatures, chkServiceFeatures.Checked);
        }

        #endregion

        #region user interface events

        /// <summary>
        /// Shows the free text of the selected grid row on the video overlay. Nothing happens when
        /// no cell is current or the grid's last row is selected.
        /// </summary>
        private void btnShowFt_Click(object sender, EventArgs e)
        {
            // CurrentCell is null when the grid has no selection, so the check must come before
            // RowIndex is read.
            if (grdFreeText.CurrentCell == null) return;
            int row = grdFreeText.CurrentCell.RowIndex;
            // The row index is logged through a forced message before the last-row check, so
            // clicks on the last row are logged too.
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Norm, clsCore.enmClassTypes.DLG,
                                      CLASS_NAME, "btnSetFt_Click", @"current row: " + row);
            // The grid's last row is never acted on by any of the free-text buttons. The same
            // check appears in each row handler.
            if (row == grdFreeText.RowCount - 1) return;

            int x, y, group;
            string text;
            string shortText;
            bool removeAfterCLS;
            Guid id;

            // GetFreeTextParameters reads the row into typed values. FreeTextAdd is only called
            // when it returns true, so a row it rejects shows nothing.
            if (GetFreeTextParameters(row, out x, out y, out group, out text, out shortText, out removeAfterCLS, out id))
            {
                // The row's Guid is passed along so the same entry can later be found again by
                // Remove and Check.
                m_wc.FreeTextAdd(id, x, y, group, removeAfterCLS, text);
            }
        }

        /// <summary>
        /// Removes the overlay text of the selected row, identified only by the Guid read from that
        /// row. The grid row itself stays in place.
        /// </summary>
        private void btnRemoveFt_Click(object sender, EventArgs e)
        {
            if (grdFreeText.CurrentCell == null) return;
            int row = grdFreeText.CurrentCell.RowIndex;
            if (row == grdFreeText.RowCount - 1) return;
            Guid id;
            // When the Guid cannot be read from the row, nothing is removed and no message is
            // shown.
            if (GetFreeTextGuid(row, out id))
            {
                m_wc.FreeTextRemove(id);
            }
        }

        /// <summary>
        /// Removes every free text from the overlay. Unlike the single-row buttons, it needs no
        /// selection.
        /// </summary>
        private void btnRemoveAllFt_Click(object sender, EventArgs e)
        {
            m_wc.FreeTextRemoveAll();
        }

        /// <summary>
        /// Asks the overlay whether the selected row's text is currently visible and reports the
        /// answer in a message box.
        /// </summary>
        private void btnCheckFt_Click(object sender, EventArgs e)
        {
            if (grdFreeText.CurrentCell == null) return;
            int row = grdFreeText.CurrentCell.RowIndex;
            if (row == grdFreeText.RowCount - 1) return;
            Guid id;
            if (GetFreeTextGuid(row, out id))
            {
                // Exactly one of the two messages appears, and only when a Guid was read from the
                // row.
                if (m_wc.FreetextCheck(id))
                {
                    // These messages are fixed English strings and do not go through the
                    // translation used for captions.
                    MessageBox.Show(@"The free text is visible");
                    return;
                }
                MessageBox.Show(@"The free text is NOT visible");
            }
        }

        /// <summary>
        /// Saving is handled entirely by SaveFreeTextConfig. Row order in the grid is whatever the
        /// move buttons left.
        /// </summary>
        private void btnSavtFt_Click(object sender, EventArgs e)
        {
            SaveFreeTextConfig();
        }

        /// <summary>
        /// Moves the selected entry one row up. The first row and the grid's last row cannot move
        /// up.
        /// </summary>
        private void btnMoveUpFt_Click(object sender, EventArgs e)
        {
            if (grdFreeText.CurrentCell == null) return;
            int irow = grdFreeText.CurrentCell.RowIndex;
            if (irow == grdFreeText.RowCount - 1) return;
            // Row 0 has nothing above it, so the swap with irow - 1 would use index -1.
            if (irow < 1) return;
            SwapRowsFt(irow, irow - 1);
            // The current cell and selection follow the moved row, so repeated clicks keep moving
            // the same entry.
            grdFreeText.CurrentCell = grdFreeText.Rows[irow - 1].Cells[0];
            grdFreeText.Rows[irow - 1].Selected = true;
        }

        /// <summary>
        /// Moves the selected entry one row down, keeping it above the grid's last row.
        /// </summary>
        private void btnMoveDnFt_Click(object sender, EventArgs e)
        {
            if (grdFreeText.CurrentCell == null) return;
            int irow = grdFreeText.CurrentCell.RowIndex;
            if (irow == grdFreeText.RowCount - 1) return;
            // The entry may move only if at least one data row lies below it. For example, with
            // RowCount 5, data rows are 0 to 3: row 3 is blocked because 3 > 2, while row 2 swaps
            // with row 3.
            if (irow > grdFreeText.RowCount - 3) return;
            SwapRowsFt(irow + 1, irow);
            grdFreeText.CurrentCell = grdFreeText.Rows[irow + 1].Cells[0];
            grdFreeText.Rows[irow + 1].Selected = true;
        }

        /// <summary>
        /// Swaps two rows by removing both and reinserting them. Both callers pass row1 greater
        /// than row2, and the insert order depends on that. With rows A, B, C and a call of (2, 1),
        /// removing B then C leaves A. Inserting C at 1 and then B at 2 gives A, C, B.
        /// </summary>
        private void SwapRowsFt(int row1, int row2)
        {
            var hCell = grdFreeText.Rows[row1];
            var dCell = grdFreeText.Rows[row2];
            // The lower-index row is removed first, so the higher index row1 is still valid when
            // hCell is removed. With row1 smaller than row2, the second insert would fall outside
            // the shortened list.
            grdFreeText.Rows.Remove(dCell);
            grdFreeText.Rows.Remove(hCell);
            // After both removals, inserting at the smaller index first keeps the larger index in
            // range for the second insert.
            grdFreeText.Rows.Insert(row2, hCell);
            grdFreeText.Rows.Insert(row1, dCell);
        }

        #endregion

        #region free text functions

        /// <summary>
        /// Rebuilds the free-text tab as one "remove all" button followed by one toggle button per
        /// stored free text. Any exception is logged and leaves the panel as far as it was built.
        /// </summary>
        private void LoadFreeTextButtons()
        {
            try
            {
                var lst = FreeTextObjects.GetObjects();
                // With no stored free texts the whole tab is taken out of the tab control. Nothing
                // in this method adds it back later.
                if (lst.Count == 0)
                {
                    tabControl1.TabPages.Remove(tabPageFreeTextButtons);
                    return;
                }

                // Existing buttons are cleared first so that a rebuild does not append a second
                // set.
                flowLayoutFreeTextButtons.Controls.Clear();

                // All generated buttons share this 120 by 24 size.
                var btn = new Button();
                var siz = new Size(120, 24);
                btn.Size = siz;
                // The "remove all" button goes through InitButton, so it gets the shared click
                // handler, a tag and the support check like the designer buttons.
                InitButton(btn, IntPanelFunctions.FuFreeTextRemoveAll);
                // Its image is then replaced by the display icon. This happens even when icons are
                // switched off, in which case the image keeps the button's default placement.
                btn.Image = m_Panel.GetPanelIcon(IntPanelFunctions.TgOO_Display, 16);
                flowLayoutFreeTextButtons.Controls.Add(btn);

                // One button is created per stored free text, in the order GetObjects returns
                // them.
                foreach (var ft in lst)
                {
                    btn = new Button();
                    btn.Text = ft.shortText;
                    m_PanelTips.SetToolTip(btn, ft.text);
                    // The tag carries the toggle function together with the entry's Guid, so a
                    // click can address that one text. No Click handler and no support check are
                    // set in this loop, unlike in InitButton.
                    btn.Tag = new PanelButtonTag(IntPanelFunctions.FuFreeTextToogle,
                                                 IntPanelFunctions.FuInvalid, ft.id);
                    btn.Size = siz;
                    if (m_ShowIcons)
                    {
                        btn.TextImageRelation = TextImageRelation.ImageBeforeText;
                        btn.ImageAlign = ContentAlignment.TopLeft;
                        btn.Image = m_Panel.GetPanelIcon(IntPanelFunctions.TgOO_Display, 16);
                        btn.AutoEllipsis = true;
                    }

                    flowLayoutFreeTextButtons.Controls.Add(btn);
                }
                // All buttons in the flow panel, including the "remove all" button, are handed
                // together to PrepareControls.
                PrepareControls(flowLayoutFreeTextButtons.Controls);
            }
            catch (Exception ex)
            {
                // The exception is logged under the name "LoadFreetext" with no extra detail text.
                clsLogging.WriteException(clsCore.enmClassTypes.DLG, CLASS_NAME, "LoadFreetext", "", ex);
            }
        }

        /// <summary>
        /// Fills the free-text config grid and group-position fields from the stored objects, then
        /// sets the two display checkboxes. Rows are appended to whatever the grid already holds.
        /// </summary>
        private void LoadFreeTextConfig()
        {
            try
            {
                // Column 2 is expected to be a combo column. If it is not, the cast gives null,
                // and the resulting exception is caught below, skipping the remaining rows and the
                // group positions.
                var comboColumn = grdFreeText.Columns[2] as DataGridViewComboBoxColumn;
                foreach (var free in FreeTextObjects.GetObjects())
                {
                    var xPos = free.XPos;
                    var yPos = free.YPos;
                    var group = free.group;
                    // A stored group outside the combo list falls back to the first item. For
                    // example, group 7 with five items, or group -1, both show item 0.
                    if (group < 0 || group >= comboColumn.Items.Count) group = 0;
                    var strGroup = (string) comboColumn.Items[group];
                    var text = free.text;
                    var shortText = free.shortText;
                    var clsremove = free.removeAfterCLS;
                    var guid = free.id;
                    // Cells are filled in column order: x, y, group name, full text, short text,
                    // clear-screen flag, and the Guid as text, which the row buttons later read
                    // back.
                    grdFreeText.Rows.Add(xPos.ToString(), yPos.ToString(), strGroup, text, shortText, clsremove, guid.ToString());
                }

                // The positions array is indexed by group and then by coordinate, with 0 for x and
                // 1 for y. Groups 0 to 4 fill the fields for labels Group 1 to Group 5.
                var grps = FreeTextObjects.GetGroupPositions();
                txtFGrp1X.Text = grps[0, 0].ToString();
                txtFGrp1Y.Text = grps[0, 1].ToString();
                txtFGrp2X.Text = grps[1, 0].ToString();
                txtFGrp2Y.Text = grps[1, 1].ToString();
                txtFGrp3X.Text = grps[2, 0].ToString();
                txtFGrp3Y.Text = grps[2, 1].ToString();
                txtFGrp4X.Text = grps[3, 0].ToString();
                txtFGrp4Y.Text = grps[3, 1].ToString();
                txtFGrp5X.Text = grps[4, 0].ToString();
                txtFGrp5Y.Text = grps[4, 1].ToString();
            }
            catch (Exception ex)
            {
                clsLogging.WriteException(clsCore.enmClassTypes.DLG, CLASS_NAME, "LoadFreetext", "reading group positions", ex);
            }

            // These two settings are read outside the try block, so an error here is not caught by
            // the logging above. Each stored value must be a boolean for the cast to succeed.
            chkShowGroupOnButtons.Checked = (bool)Settings.GetFreeTextSetting(Settings.FreeTextSettings.FreeTextShowGroupOnButtons);
            chkLargeFreeTextPanel.Checked = (bool)Settings.GetFreeTextSetting(Settings.FreeTextSettings.FreeTextLargePanel);
        }

        #endregion
    }
}

/*
 * XML-serializable settings of a drawing project together with its page list. Both classes rely on
 * public fields and a parameterless constructor for XmlSerializer.
 */
using TORLATIX.Core;
using System;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace TORLATIX.Core.Models.ValvaRiaDraw
{
    [Serializable]
    [XmlType(TypeName = "DrawPage")]
    public class DrawPageSerializableModel
    {
        public string Name;
        public bool HasBackground;
        public int Order;
        public PageLayout Layout = PageLayout.Landscape;

        /// <summary>
        /// Copies all four page fields from p, so the new page can be changed without touching the
        /// original.
        /// </summary>
        public DrawPageSerializableModel(DrawPageSerializableModel p)
        {
            Name = p.Name;
            HasBackground = p.HasBackground;
            Order = p.Order;
            Layout = p.Layout;
        }

        public DrawPageSerializableModel()
        {
        }
    }

    [Serializable]
    [XmlRoot(ElementName = "ProjectSettings")]
    public class DrawProjectSettings
    {
        public ProjectWorkingMode ProjectWorkingMode;
        public string ProjectBackgroundImagePath;
        public bool ShowBackground;
        public int Height;
        public int Width;
        /// <summary>
        /// Scale is not written to XML, so a loaded settings object has Scale 0 until code sets it.
        /// </summary>
        [XmlIgnore]
        public double Scale;
        public string ProjectPath;
        public double CalibrationWidth;
        public ProjectCalibrationUnit CalibrationUnitType;
        public string CalibrationUnit;
        public PageLayout LayoutType;
        public bool ShowGrid;
        public bool SnapToGrid;
        public bool IsMultiPage;
        public List<DrawPageSerializableModel> Pages = new List<DrawPageSerializableModel>();

        /// <summary>
        /// These defaults apply to new settings, and to XML-loaded settings until elements
        /// overwrite them: 1024 by 768, calibration width 100 in meters, landscape.
        /// </summary>
        public DrawProjectSettings()
        {
            Height = 768;
            Width = 1024;
            CalibrationWidth = 100;
            CalibrationUnitType = ProjectCalibrationUnit.Meter;
            LayoutType = PageLayout.Landscape;
        }
    }
}

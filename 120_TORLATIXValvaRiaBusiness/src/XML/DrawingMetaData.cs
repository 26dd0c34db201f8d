/*
 * Holds drawing settings as plain strings. These are Port, Land and symbol widths and heights,
 * each kept once in CM and once in Inch, plus MH size, unit, grid, paper, layout and scale. Each
 * property only reads or writes its own backing field, so nothing is parsed, checked or kept in
 * step here. A CM value and its Inch counterpart can disagree unless callers convert between them.
 */
using System;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.Business.XML
{
    /// <summary>
    /// Serializable lets runtime serializers store the private m_ fields by their names, while
    /// XmlSerializer uses the public property names. Renaming a field changes one stored format and
    /// renaming a property changes the other.
    /// </summary>
    [Serializable]
    public class DrawingMetaData
    {
        private string m_PortWidthCM;

        private string m_PortHeightCM;

        private string m_LandWidthCM;

        private string m_LandHeightCM;

        private string m_PortWidthInch;

        private string m_PortHeightInch;

        private string m_LandWidthInch;

        private string m_LandHeightInch;

        private string m_SymbolWidthCM;

        private string m_SymbolHeightCM;

        private string m_SymbolWidthInch;

        private string m_SymbolHeightInch;

        private string m_MHWidth;

        private string m_MHHeight;

        private string m_Unit;

        private string m_ShowGrid;

        private string m_AlignGrid;

        private string m_PaperA4;

        private string m_LayoutPort;

        private string m_Scale;

        /// <summary>
        /// The XML element name comes from the property name, PortWithCM, not from the field
        /// m_PortWidthCM. Data written earlier reads back only while the names match, so this name
        /// must stay as it is.
        /// </summary>
        public string PortWithCM
        {
            get => m_PortWidthCM;
            set => m_PortWidthCM = value;
        }

        public string PortHeightCM
        {
            get => m_PortHeightCM;
            set => m_PortHeightCM = value;
        }

        public string LandWithCM
        {
            get => m_LandWidthCM;
            set => m_LandWidthCM = value;
        }

        public string LandHeightCM
        {
            get => m_LandHeightCM;
            set => m_LandHeightCM = value;
        }

        public string PortWithInch
        {
            get => m_PortWidthInch;
            set => m_PortWidthInch = value;
        }

        public string PortHeightInch
        {
            get => m_PortHeightInch;
            set => m_PortHeightInch = value;
        }

        public string LandWithInch
        {
            get => m_LandWidthInch;
            set => m_LandWidthInch = value;
        }

        public string LandHeightInch
        {
            get => m_LandHeightInch;
            set => m_LandHeightInch = value;
        }

        public string SymbolWidthCM
        {
            get => m_SymbolWidthCM;
            set => m_SymbolWidthCM = value;
        }

        public string SymbolHeightCM
        {
            get => m_SymbolHeightCM;
            set => m_SymbolHeightCM = value;
        }

        public string SymbolWidthInch
        {
            get => m_SymbolWidthInch;
            set => m_SymbolWidthInch = value;
        }

        public string SymbolHeightInch
        {
            get => m_SymbolHeightInch;
            set => m_SymbolHeightInch = value;
        }

        public string MHWidth
        {
            get => m_MHWidth;
            set => m_MHWidth = value;
        }

        public string MHHeight
        {
            get => m_MHHeight;
            set => m_MHHeight = value;
        }

        public string Unit
        {
            get => m_Unit;
            set => m_Unit = value;
        }

        /// <summary>
        /// ShowGrid, AlignGrid and PaperA4 are strings rather than bools, so any text round-trips
        /// unchanged. XmlSerializer leaves a null value out of the XML, and it reads back as null.
        /// </summary>
        public string ShowGrid
        {
            get => m_ShowGrid;
            set => m_ShowGrid = value;
        }

        public string AlignGrid
        {
            get => m_AlignGrid;
            set => m_AlignGrid = value;
        }

        public string PaperA4
        {
            get => m_PaperA4;
            set => m_PaperA4 = value;
        }

        public string LayoutPort
        {
            get => m_LayoutPort;
            set => m_LayoutPort = value;
        }

        public string Scale
        {
            get => m_Scale;
            set => m_Scale = value;
        }
    }
}

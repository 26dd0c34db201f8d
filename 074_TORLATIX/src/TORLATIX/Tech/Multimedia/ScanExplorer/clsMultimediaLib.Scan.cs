using System;
using System.Runtime.InteropServices;

namespace TORLATIX.Tech.Multimedia.ScanExplorer
{
    /// <summary>
    /// Sequential layout mirrors a binary scanner chunk, so field order, count and types must not
    /// change or every later field shifts.
    /// </summary>
    public struct sIB01Chunk
    {
        public int iKennung;  // Verschiedene zusätzliche Angaben
        /// <summary>
        /// Fixed to 61 characters in place; longer strings are cut when marshalled.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 61)]
        public string sInfoText; // Zus. Text fuer Info
        public int iZentrum_x1;	 // Zentrum des Pipe Scans
        public int iZentrum_y1;
        public int iZentrum_x2;
        public int iZentrum_y2;
        /// <summary>
        /// Angles are stored times ten, so 900 means 90.0 degrees.
        /// </summary>
        public int iOWinkel_1;	 // *10 Um wie viel Grad ist der Kopf zum Start gedreht
        public int iOWinkel_2;  // *10 Um wie viel Grad ist das Bild zum FULLROT gedreht
        public int iProfil;		// Profil um die Bilder gezählt werden (-1 => Unbekannt)
        public int iDN;			// Nenndurchmesser des Rohres
        /// <summary>
        /// Value is scaled by 100 as an int, so 1250 stands for 12.50.
        /// </summary>
        public int iBAbstand;	// Achsabstand / * 100
        public int iSPixel;		// Anzahl Pixel / Millimeter
        public int iStartPos;	// Aufzeichnungsstartpunkt in MM
        public int iStartBild;	// Erstes nummeriertes Bild
        /// <summary>
        /// Zero means 1000 images, so readers must map 0 to 1000 before using the count.
        /// </summary>
        public int iAnzahlBilder;	// Anzahl der aufgezeichneten Bilder -> 0 = 1000
        public int iFlags;		// Div. BINARY Flags

        /*
        SIN_AUTO    = 0x0001   automatisches Einsortieren
        SIN_KDA     = 0x0002   ermittelter KD-Abstand (Licht)
        SIN_MBA     = 0x0004   ermittelter MB-Abstand (MessBalken)
        SIN_BILD    = 0x0008   ermittelter Bildabstand
        SIN_STEIG   = 0x0010   ermittelte Steigung
        SIN_SNEG    = 0x0020   Steigung im Gegentakt (Anti-Synchron)
        SIN_STEUERN = 0x0040   Steuerung aktiv
        SIN_BMANUKAM = 0x0080   BModule Manuelle Kamera einstellungen
        SIN_DTBLOCKPROZ = 0x0040 Data Acceptor Block Progressiv Scan

        SIN_BKORR   = 0x0100   Bildkorrektion an
        SIN_AMANUELL= 0x0200   Manuelle Aufzeichnung
        SIN_KORRBILD= 0x0400   Automatisch erzeugte ausgeschaltet wg Korr
        SIN_BILDSAW = 0x0800   > 6,25mm Bildkorrektur mit Bezug zu SAW
        SIN_BILDFUL = 0x1000   > 6,25mm Bildkorrektur mit Bezug zu FULLROWBR

        SIN_HD    =  0x00100000  HD Scanner jetzt in den Globalen Einstellungen

        SIN_PIP1  =  0x00200000  FS Raw Pipe 1
        SIN_PIP2  =  0x00400000  FS Raw Pipe 2
        SIN_PIP3  =  0x00800000  FS Raw Pipe 3

        SIN_IMAGE3 = 0x01000000  Flag zeigt, dass es Third Gen Images gibt
        SIN_GPS = 0x02000000  Flag zeigt, dass GPS Informationen im WD vorhanden sind 
        */
        public int iAngle12RAD1000; // Einstellung 12 Uhr in 1/1000 Radians     !! Durfte in veralteter Version als ArcCircle Tiefe abgebildet sein
        /// <summary>
        /// Stored as millimetres times 1000 as the field comment notes.
        /// </summary>
        public int iMHDepthMM;		// Messbalken Höhe in MM    !! Muss in neuer Version als KD-Abstand Cal Wert emulliert werden!  Zahl * 1000
        public int iAvgOffsetXMM;	// Mittlere X Offset  ( berechnet in XY Modul ) bei Cover gibt das Cover X-Offset an!
        public int iAvgOffsetYMM;	// Mittlere Y Offset  ( berechnet in XY Modul )
        public int iCoverOffsetMM;	// Offset vom Cover-> wird in Cam30 ermittelt bis 0,5mm
        public int iBildNr1Cloud;	// Bildnummer Index für 3D Bilder für die Generierung des CID Files.

        /// <summary>
        /// Reserve fields pad the chunk to its fixed size and must stay in place even though
        /// unused.
        /// </summary>
        public int iReserve06;
        public int iReserve07;
        public int iReserve08;
        public int iReserve09;

        public int iReserve10; // Reserviert bis Byte 200

        public int iReserve11;
        public int iReserve12;
        public int iReserve13;
        public int iReserve14;
        public int iReserve15;
        public int iReserve16;
        public int iReserve17;
        public int iReserve18;
        public int iReserve19;

        public int iReserve20;  // Reserviert fuer Zukunft
        public int iReserve21;
        public int iReserve22;
        public int iReserve23;
        public int iReserve24;
        public int iReserve25;
        public int iReserve26;
        public int iReserve27;
        public int iReserve28;
        public int iReserve29;

        public int iReserve30;  // Reserviert fuer Zukunft
        public int iReserve31;
        public int iReserve32;
        public int iReserve33;
        public int iReserve34;
        public int iReserve35;
        public int iReserve36;
        public int iReserve37;
        public int iReserve38;
        public int iReserve39;

        public int iReserve40;  // Reserviert fuer Zukunft
        public int iReserve41;
        public int iReserve42;
        public int iReserve43;
        public int iReserve44;
        public int iReserve45;
        public int iReserve46;
        public int iReserve47;
        public int iReserve48;
        public int iReserve49;
    }

}

namespace TORLATIX.Tech.WPF
{

    /// <summary>
    /// Both equals Start | End, so tests should check bits rather than compare to Both.
    /// </summary>
    [Flags]
    internal enum ArrowEnds
    {
        None = 0,
        Start = 1,
        End = 2,
        Both = 3
    }

    /// <summary>
    /// Property codes are numeric and may be passed across components, so existing numbers must
    /// stay fixed.
    /// </summary>
    public enum OSDProp
    {
        none = 0,

        Size = 1,
        Outlined = 2,        
        DrawColor = 3,
        BackColor = 4,
        BackOpacity = 5,
        Visible = 6,
        StrokeThickness = 7,
        OutlineThickness = 8,
        Rotate = 9,
        FontSize = 10,
        Opacity = 11,
        Value1 = 12,
        Value2 = 13,
        Value3 = 14,
        Value4 = 15,

        // cam
        CamPanTiltMode = 100,
        /// <summary>
        /// Component-specific codes start at 100 so they never clash with the general properties
        /// below 100.
        /// </summary>
        CamPanTiltAngle = 101,
        CamRotateAngle = 102,
        CamTextVisible = 103,
        CamBtmMarkerVisible = 104,

        // cross
        CrMarkerScale = 105,
        CrCameraName = 106,
        CrPipeDiameter = 107,
        CrShowHRuler = 108,

        // arrow
        ArrowEnds = 109, // start, end, both
        ArrowFilled = 110,
        ArrowEndSize = 111,

        ImageLoad = 112,

        Text = 113,

        SetBitmap = 114,
        UpdateBitmap = 115,

        // the names 061's software OSD uses for the same properties
        mi_Property_ObjectState = Visible,
        mi_Property_ForeColor = DrawColor,
        mi_Property_GDIBitmap = SetBitmap,
        mi_Property_GDIBitmapRedraw = UpdateBitmap,
        mi_Property_ObjectSize = Size,
        mi_Property_Rotation = Rotate,
        mi_Property_Scale = CrMarkerScale,
        mi_Property_ObjectSubIndex = Value1,
        mi_Property_SpecialType = CamPanTiltMode,
        mi_Property_ViewDirectionX = CamRotateAngle,
        mi_Property_ViewDirectionY = CamPanTiltAngle
    }



}

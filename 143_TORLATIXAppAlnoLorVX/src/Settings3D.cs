/*
 * Holds the 3D view's display options: visibility flags, colours, transparency percentages, fonts
 * and the render materials derived from them. Field initializers and the constructor load the
 * ValvaRia8 preset, and ValvaRiaVX_Defaults can lay a second preset over it. SetMaterials builds
 * the materials from the colours and transparencies, so it must run again after any of those
 * change. Storing and loading go through SettingsBase, which writes and reads public fields by
 * name, and materials are never part of that data.
 */
using System;
using System.Drawing;
using System.Runtime.Serialization;
using devDept.Graphics;

namespace TORLATIX.App.AlnoLor.VX
{
	/// <summary>
	/// With ISerializable from the base, a formatter saves through GetObjectData and loads through
	/// the protected (info, context) constructor.
	/// </summary>
	[Serializable]
	public class Settings3D : SettingsBase
	{
		// show elements
		public bool ViewGrid = true;
		public bool ViewLayerSection = true;
		public bool ViewLayerSectionMeasurement;
		public bool ViewLayerSectionInspection = true;
		public bool ViewLayerImportedNode;
		public bool ViewLayerNode = true;
		public bool ViewMapPixelLayers = true;
		public bool ViewLayerFlowArrows;
		public bool ViewLayerGroundLines;
		public bool ViewLayerCamera = true;
		public bool ViewLayerSectionInfo3D;
		public bool ViewLayerNodeInfo3D;
		public bool ViewLabelsSection = true;
		public bool ViewLabelsNode = true;
		public bool ViewLabelsObsText = true;
		public bool ViewLabelsSectionSortOrder;
        public bool ViewLabelsSectionShape;
        public bool ViewLabelsSectionSize;
        public bool ViewLabelsSectionMaterial;
        public bool ViewLabelsSectionMeasurement;
        public bool ViewLabelsSectionInspection = true;
		public bool ViewLabelsNodeHeight;
		public bool ViewLabelsObsCode;
		public bool ViewLabelsNodeObsCode;
		public bool ViewLabelsObsCoord;

		// color options
		public Color ColorSelected;
		public Color ColorSection;
		public Color ColorSectionInspection;
		public Color ColorSectionMeasurement;
		public Color ColorLateral;
		public Color ColorLateralObservation;
		public Color ColorNode;
		public Color ColorOriginalNode;
		public Color ColorCamera;
		public Color ColorSectionLine;
		public Color ColorGroundLine;
		public Color ColorBackgroundTop;
		public Color ColorBackgroundBottom;
		public Color ColorLabelObsCodeText;
		public Color ColorLabelObsCodeBackground;
		public Color ColorLabelObsTextText;
		public Color ColorLabelObsTextBackground;
		public Color ColorLabelSectionText;
		public Color ColorLabelSectionBackground;
		public Color ColorLabelNodeText;
		public Color ColorLabelNodeBackground;
		public Color ColorSectionInfo;
		public Color ColorNodeInfo;
		public Color ColorOriginalNodeInfo;

		// transparency options
		public int TransparencyNode;
		public int TransparencyCamera;
		public int WeightSectionLine;
		public int WeightGroundLine;
		/// <summary>
		/// Stored as an integer, and Text3DHeight scales it by 0.01 when the value is read.
		/// </summary>
		public int text3DHeight;
		public int CameraSizeFactor;
		public int TransparencyLabelObsCode;
		public int TransparencyLabelObsText;
		public int TransparencyLabelSection;
		public int TransparencyLabelNode;

		public int EyeshotRenderMode;

		/// <summary>
		/// Set only by this initializer, so the value is the default 5000 ms (5 s) unless stored
		/// settings replace it.
		/// </summary>
		public int ConnectionInitializationTimeoutMilliseconds = 5000;
		// normalizing options
		public bool FixReversedPipeShapes = true;
		/// <summary>
		/// Converts the stored integer to a double: the preset value 20 gives 0.01 * 20 = 0.2.
		/// </summary>
		public double Text3DHeight()
		{
			return 0.01 * this.text3DHeight;
		}

		public Font FontLabelObsCode;
		public Font FontLabelObsText;
		public Font FontLabelSection;
		public Font FontLabelNode;
		public Font FontText3D;

		// Lighting
		public bool ViewDarkBackGround;

		// displayed element materials
		[NonSerialized]
		public Material MaterialSelected;
        /// <summary>
        /// GetObjectData does not write Material fields, because its type filter leaves them out.
        /// SetMaterials builds them, and the copy constructor copies their references.
        /// </summary>
        [NonSerialized]
        public Material MaterialSection;
        [NonSerialized]
        public Material MaterialNode;
        [NonSerialized]
        public Material MaterialOriginalNode;
        [NonSerialized]
        public Material MaterialCamera;
        [NonSerialized]
        public Material MaterialFlowArrow;
        [NonSerialized] 
        public Material MaterialEditCursor;
		public bool AutoPlaceNodes;

		/// <summary>
		/// Field initializers run before this body, so the View* flags get their values there, and
		/// the ValvaRia8 preset then sets the rest and builds the materials.
		/// </summary>
		public Settings3D()
		{
			ValvaRia8_Defaults();
		}

		/// <summary>
		/// Copy constructor.
		/// </summary>
		/// <param name="other"></param>
		public Settings3D(Settings3D other)
			: base(other)
		{
		}

		/// <summary>
		/// Assigns every colour, label transparency, weight, size and font field plus
		/// EyeshotRenderMode and AutoPlaceNodes. It leaves the View* flags, ViewDarkBackGround,
		/// FixReversedPipeShapes and the connection timeout unchanged, then builds the materials.
		/// </summary>
		public void ValvaRia8_Defaults()
		{
			// selected element color
			this.ColorSelected = Color.FromArgb(70, 140, 0);

			// section group
			this.ColorSection = Color.FromArgb(136, 68, 13);
			this.ColorSectionInspection = Color.FromArgb(0, 128, 192);
			this.ColorSectionMeasurement = Color.FromArgb(0xff, 0x66, 0xfa);

			// lateral group
			this.ColorLateralObservation = Color.Gray;
			this.ColorLateral = Color.CadetBlue;

			// node group
			this.ColorNode = Color.Black;
			this.ColorOriginalNode = Color.OrangeRed;

			// camera group
			this.ColorCamera = Color.Red;

			// visual elements
			this.ColorSectionLine = Color.Black;
			this.ColorGroundLine = Color.Black;
			this.ColorBackgroundTop = Color.FromArgb(200, 200, 255);
			this.ColorBackgroundBottom = Color.White;
			this.ColorLabelObsCodeText = Color.Black;
			this.ColorLabelObsCodeBackground = Color.White;
			this.ColorLabelObsTextText = Color.Red;
			this.ColorLabelObsTextBackground = Color.White;
			this.ColorLabelSectionText = Color.Blue;
			this.ColorLabelSectionBackground = Color.White;
			this.ColorLabelNodeText = Color.Black;
			this.ColorLabelNodeBackground = Color.White;
			this.ColorSectionInfo = Color.Blue;
			this.ColorNodeInfo = Color.Black;
			this.ColorOriginalNodeInfo = Color.OrangeRed;
			// Percentages: 0 is opaque and 100 is fully transparent once AddTransparency turns
			// them into alpha.
			this.TransparencyNode = 40;
			this.TransparencyCamera = 50;
			this.WeightSectionLine = 3;
			this.WeightGroundLine = 2;
			this.text3DHeight = 20;
			this.CameraSizeFactor = 3;
			this.TransparencyLabelObsCode = 70;
			this.TransparencyLabelObsText = 70;
			this.TransparencyLabelSection = 70;
			this.TransparencyLabelNode = 70;

			this.EyeshotRenderMode = 2;

			// fonts
			this.FontLabelObsCode = new Font(new FontFamily("Arial"), 10f, FontStyle.Bold);
			this.FontLabelObsText = new Font(new FontFamily("Arial"), 10f, FontStyle.Bold);
            this.FontLabelSection = new Font(new FontFamily("Arial"), 10f, FontStyle.Bold);
			this.FontLabelNode = new Font(new FontFamily("Arial"), 10f, FontStyle.Bold);
			this.FontText3D = new Font(new FontFamily("Arial"), 10f, FontStyle.Bold);
			this.AutoPlaceNodes = false;

			// Must run last so that the materials pick up the colours and transparencies just
			// assigned.
			SetMaterials();
		}

		/// <summary>
		/// Changes the selection, section, node, camera and background colours and the obs-label
		/// colours and transparencies. Lateral colour, lines, info colours and fonts keep their
		/// ValvaRia8 values.
		/// </summary>
		public void ValvaRiaVX_Defaults()
		{
			// Applied first, so every value not overridden below keeps its ValvaRia8 setting.
			ValvaRia8_Defaults();

			// selected element color
			this.ColorSelected = Color.Yellow;

			// section group
			this.ColorSection = Color.LimeGreen;
			this.ColorSectionInspection = Color.Green;
			this.ColorSectionMeasurement = Color.FromArgb(0xff, 0x66, 0xfa);

			// lateral group
			this.ColorLateralObservation = Color.Gray;

			// node group
			this.ColorNode = Color.Tomato;
			this.ColorOriginalNode = Color.OrangeRed;

			// camera group
			this.ColorCamera = Color.Tomato;

			// visual elements
			this.ColorBackgroundTop = Color.FromArgb(102, 163, 210);
			this.ColorBackgroundBottom = Color.FromArgb(245, 245, 245);
			this.ColorLabelObsCodeText = Color.Gold;
			this.ColorLabelObsCodeBackground = Color.DarkBlue;
			this.ColorLabelObsTextText = Color.Red;
			this.ColorLabelObsTextBackground = Color.DarkBlue;
			// 30% gives alpha 255 - 7650/100 = 255 - 76 = 179 through AddTransparency.
			this.TransparencyLabelObsCode = 30;
			this.TransparencyLabelObsText = 30;

			this.EyeshotRenderMode = 2;
			this.AutoPlaceNodes = false;

			// Rebuilt because the call above made the materials from the ValvaRia8 colours.
			SetMaterials();
		}

		/// <summary>
		/// Replaces all seven materials using the current colours. Node, original node and camera
		/// take their alpha from transparency percentages, while flow arrow and edit cursor are
		/// fixed blue whatever the settings.
		/// </summary>
		public void SetMaterials()
		{
			// Black at alpha 10, used as the specular colour of the three transparent materials
			// and of the two fixed blue ones.
			var transparency = Color.FromArgb(10, Color.Black);

			this.MaterialSelected = new Material("selected", this.ColorSelected);
			this.MaterialSelected.Description = "Selected";

			// section group
			this.MaterialSection = new Material("section", this.ColorSection);
			this.MaterialSection.Description = "Section";

			// node group
			this.MaterialNode = new Material("node", AddTransparency(this.ColorNode, this.TransparencyNode));
			this.MaterialNode.Specular = transparency;
			this.MaterialNode.Description = "Node";

			// Uses TransparencyNode as well, because imported nodes have no transparency setting
			// of their own.
			this.MaterialOriginalNode = new Material("importedNode", AddTransparency(this.ColorOriginalNode, this.TransparencyNode));
			this.MaterialOriginalNode.Specular = transparency;
			this.MaterialOriginalNode.Description = "OriginalNode";

			// camera group
			this.MaterialCamera = new Material("camera", AddTransparency(this.ColorCamera, this.TransparencyCamera));
			this.MaterialCamera.Specular = transparency;
			this.MaterialCamera.Description = "Camera";

			// misc.
			this.MaterialFlowArrow = new Material("flowarrow", Color.Blue, Color.Blue, transparency, 0f);
			this.MaterialFlowArrow.Description = "FlowArrow";

			this.MaterialEditCursor = new Material("editcursor", Color.Blue, Color.Blue, transparency, 0f);
			this.MaterialEditCursor.Description = "EditCursor";
		}

		/// <summary>
		/// Turns a percentage into alpha with integer arithmetic: 40 gives 255 - 10200/100 = 153,
		/// 50 gives 255 - 127 = 128, 0 gives 255 and 100 gives 0. A percentage outside 0–100 yields
		/// alpha outside 0–255, which Color.FromArgb rejects with an ArgumentException.
		/// </summary>
		public static Color AddTransparency(Color color, int transparencyPercent)
		{
			return Color.FromArgb(255 - (transparencyPercent * 255 / 100), color);
		}

		#region Serialization
		/// <summary>
		/// normal deserialization constructor
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected Settings3D(SerializationInfo info, StreamingContext context)
			: this()
		{
			// this() has already built the materials from the ValvaRia8 colours. Loaded values
			// replace only the stored fields, and the materials keep the default colours until
			// SetMaterials runs again.
			Deserialize(info, context);
		}
		#endregion
	}
}

using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

using TORLATIX.Core;

namespace TORLATIX.Tech.WPF
{
	/// <summary>
	/// A crosshair as OSD element
	/// </summary>
	public class OSDCrosshair : WPFOSDObject
	{
		private const string CLASS_NAME = "OSDCrosshair";


		private const double VERT_FACTOR = 0.6;
		private const double HOR_FACTOR = 1.0;
		private const double MarkerLength = 10;

		private Path m_Path;
		private Path m_PathOutlined;

		TextBlock m_TRuler;

		LineGeometry m_LineV;
		LineGeometry m_LineH;

		LineGeometry[] hMarkers;
		LineGeometry[] vMarkers;

		EllipseGeometry m_EllipseGeometry;

		bool m_ShowHRuler;

		int m_MarkerScale;                          // Distance between markers in mm
		string m_CameraName;
		int m_PipeDiameter;                         // Pipe diamater in mm. A negative value means undefined

		// values for current camera and pipe diameter
		double m_ImgWidth_mm;
		double m_ImgHeight_mm;
		double m_PicWidth;
		double m_PicHeight;
		double m_Distance;
		double m_Offset;

		clsConfiguration m_cfg;

		public OSDCrosshair( string name ) : base( name )
		{
			// setting up the WPF control elements
			CreateObject();
		}


		#region overloaded methods

		/// <summary>
		/// Gibt true zurück wenn die Eigenschaft für das OSD-Element gültig ist
		/// </summary>
		public override bool CheckProperty( OSDProp propID )
		{
			switch ( propID )
			{
				case OSDProp.Size:
				case OSDProp.Outlined:
				case OSDProp.StrokeThickness:
				case OSDProp.OutlineThickness:

				case OSDProp.CrMarkerScale:
				case OSDProp.CrPipeDiameter:
				case OSDProp.CrShowHRuler:
				case OSDProp.CrCameraName:
					return true;

				// These properties must not be handled
				case OSDProp.BackColor:
				case OSDProp.BackOpacity:
					return false;
			}

			return base.CheckProperty( propID );
		}



		/// <summary>
		/// Setzt eine Eigenschaft (Integer-Param) des OSD-Elements
		/// </summary>
		/// <param name="propID">ID der Eigenschaft</param>
		/// <param name="ivalue">Integer-Wert der Eigenschaft</param>
		/// <param name="ovalue">Objekt</param>
		/// <returns>true wenn erfolgreich</returns>
		public override bool SetProperty( OSDProp propID, int ivalue, object ovalue )
		{
			switch ( propID )
			{
				case OSDProp.Size:
					SetSize( ivalue );
					return true;

				case OSDProp.Outlined:
					m_IsOutlined = ( ivalue != 0 );

					m_PathOutlined.Visibility = m_IsOutlined ? Visibility.Visible : Visibility.Hidden;
					m_TRuler.Background = ( m_IsOutlined ? m_DrawBrushOutline : null );

					return true;

				case OSDProp.StrokeThickness:
					m_StrokeThickness = ivalue;

					m_Path.StrokeThickness = m_StrokeThickness;
					// The outline is drawn wider than the main stroke by the outline thickness, so
					// it shows as a border around it.
					m_PathOutlined.StrokeThickness = m_StrokeThickness + m_OutlineThickness;

					return true;

				case OSDProp.OutlineThickness:
					m_OutlineThickness = ivalue;

					m_PathOutlined.StrokeThickness = m_StrokeThickness + m_OutlineThickness;

					return true;

				case OSDProp.CrMarkerScale:
					SetMarkerScale( ivalue );
					return true;

				case OSDProp.CrCameraName:
					m_CameraName = (string)ovalue;
					CalculateCameraParameters();
					return true;

				case OSDProp.CrPipeDiameter:
					m_PipeDiameter = ivalue;
					CalculateCameraParameters();
					return true;

				case OSDProp.CrShowHRuler:
					m_ShowHRuler = ivalue != 0;
					Creategeometry();
					return true;
			}
			return base.SetProperty( propID, ivalue, ovalue );
		}



		/// <summary>
		/// Gibt den Integer-Wert einer Eigenschaft des OSD-Elements aus
		/// </summary>
		/// <param name="propID">ID der Eigenschaft</param>
		/// <param name="ivalue">Wert der Eigenschaft</param>
		/// <returns>true wenn erfolgreich</returns>
		public override bool GetProperty( OSDProp propID, out int ivalue )
		{
			switch ( propID )
			{
				case OSDProp.CrMarkerScale:
					ivalue = m_MarkerScale;
					return true;

				case OSDProp.CrPipeDiameter:
					ivalue = m_PipeDiameter;
					return true;

				case OSDProp.CrShowHRuler:
					ivalue = m_ShowHRuler ? 1 : 0;
					return true;
			}

			return base.GetProperty( propID, out ivalue );
		}



		/// <summary>
		/// Gibt ein Objekt einer Eigenschaft des OSD-Elements aus
		/// </summary>
		/// <param name="propID">ID der Eigenschaft</param>
		/// <param name="ovalue">Wert der Eigenschaft</param>
		/// <returns>true wenn erfolgreich</returns>
		public override bool GetPropertyObject( OSDProp propID, out object ovalue )
		{
			if ( propID == OSDProp.CrCameraName )
			{
				ovalue = m_CameraName;
				return true;
			}

			return base.GetPropertyObject( propID, out ovalue );
		}



		internal override Color DrawColor
		{
			get
			{
				return base.DrawColor;
			}
			set
			{
				base.DrawColor = value;

				m_Path.Stroke = m_DrawBrush;
				m_PathOutlined.Stroke = m_DrawBrushOutline;
			}
		}
		internal override Color BackColor
		{
			get
			{
				return base.BackColor;
			}
			set
			{
				base.BackColor = value;

				m_Path.Fill = m_BackBrush;
			}
		}

		
		/// <summary>
		/// Speichert alle Einstellungen im Objekt in die Konfiguration
		/// </summary>
		/// <param name="cfg">Konfiguration mit welcher der Inhalt gefüllt wird</param>
		/// <param name="layout">Name des Layouts</param>
		public override void SaveConfig( clsConfiguration cfg, string layout )
		{
			string sect = CLASS_NAME + layout;

			// save common config
			SaveConfigCommon( cfg, sect );

			// save config specific config
			cfg.Set( sect, "CameraName", m_CameraName);
			cfg.Set( sect, "PipeDiameter", m_PipeDiameter );
			cfg.Set( sect, "MarkerScale", m_MarkerScale );
			cfg.Set( sect, "ShowHRuler", m_ShowHRuler?1:0);
		}




		/// <summary>
		/// Lädt Einstelllungen aus der dem Objekt zugeordneten Konfiguration
		/// </summary>
		/// <param name="cfg">Konfiguration aus der geladen wird</param>
		/// <param name="layout">Name des Layouts</param>
		public override void LoadConfig( clsConfiguration cfg, string layout )
		{
			int ivalue;
			string svalue;

			string sect = CLASS_NAME + layout;

			// Gemeinsame Konfigurationen
			LoadConfigCommon( cfg, sect );

			// The configuration is stored before the camera name is applied, because
			// CalculateCameraParameters reads from m_cfg.
			m_cfg = cfg;

			svalue = cfg.GetString( sect, "CameraName", "" );
			SetProperty( OSDProp.CrCameraName, 0, svalue );

			// -1 marks an undefined diameter, which makes the ruler show "n.a.".
			ivalue = cfg.GetInt( sect, "PipeDiameter", -1 );
			SetProperty( OSDProp.CrPipeDiameter, ivalue, null );

			ivalue = cfg.GetInt( sect, "MarkerScale", m_MarkerScale );
			SetProperty( OSDProp.CrMarkerScale, ivalue, null );

			ivalue = cfg.GetInt( sect, "ShowHRuler", 1 );
			SetProperty( OSDProp.CrShowHRuler, ivalue, null );
		}
		#endregion overloaded methods



		private void CalculateCameraParameters()
		{
			// Reads camera values from a section named after the camera, through the configuration
			// stored by LoadConfig. m_cfg must be set before a camera name or pipe diameter is
			// assigned.
			m_PicWidth = m_cfg.GetFloat( m_CameraName, "PicWidth", -1 );
			m_PicHeight = m_cfg.GetFloat( m_CameraName, "PicHeight", -1 );
			m_Distance = m_cfg.GetFloat( m_CameraName, "Distance", -1 );
			m_Offset = m_cfg.GetFloat( m_CameraName, "Offset", -1 );

			double pipeWidth = ( m_PipeDiameter / 20.0 ) - m_Offset;
			// Width in mm visible across the picture, from the pipe width scaled by
			// PicWidth/Distance and then by MarkerLength. A Distance of zero or an unset camera
			// (-1 defaults) gives a meaningless or infinite value.
			m_ImgWidth_mm = ( pipeWidth * m_PicWidth / m_Distance ) * MarkerLength;
			m_ImgHeight_mm = ( pipeWidth * m_PicHeight / m_Distance ) * MarkerLength;

			// Marker positions depend on the mm sizes just computed, so they are laid out again
			// with the current scale.
			SetMarkerScale( m_MarkerScale );
		}




		private void SetSize( int size )
		{
			if ( size < 20 )
				size = 20;

			double x = m_HotSpot.X;
			double y = m_HotSpot.Y;

			m_Size = size;

			m_LineV.StartPoint = new Point( x, y - size * VERT_FACTOR );
			m_LineV.EndPoint = new Point( x, y + size * VERT_FACTOR );

			m_LineH.StartPoint = new Point( x - size * HOR_FACTOR, y );
			m_LineH.EndPoint = new Point( x + size * HOR_FACTOR, y );

			Creategeometry();
		}



		private void SetMarkerScale( int markerScale )
		{
			if ( markerScale < 3 )
				markerScale = 3;
			if ( markerScale > 30 )
				markerScale = 30;

			m_MarkerScale = markerScale;

			// Image size in pixels
			double imgW_px = m_Parent.Width;
			double imgH_px = m_Parent.Height;

			// Relationship between pixel and mm on the screen
			double fmmpx_x = m_ImgWidth_mm / imgW_px;
			double fmmpx_y = m_ImgHeight_mm / imgH_px;

			// Horizontal markers
			int center = hMarkers.Length / 2;
			for ( int k = 0; k < hMarkers.Length; k++ )
			{
				double posx = m_HotSpot.X + ( k - center ) * ( m_MarkerScale / fmmpx_x );
				hMarkers[k].StartPoint = new Point( posx, m_HotSpot.Y - MarkerLength );
				hMarkers[k].EndPoint = new Point( posx, m_HotSpot.Y + MarkerLength );
			}

			// Vertical Markers
			center = vMarkers.Length / 2;
			for ( int k = 0; k < vMarkers.Length; k++ )
			{
				double posy = m_HotSpot.Y + ( k - center ) * ( m_MarkerScale / fmmpx_y );
				vMarkers[k].StartPoint = new Point( m_HotSpot.X - MarkerLength, posy );
				vMarkers[k].EndPoint = new Point( m_HotSpot.X + MarkerLength, posy );
			}

			Creategeometry();

			// Show dimansion
			if ( ( m_PipeDiameter <= 0 ) || ( m_PicWidth <= 0 ) )
			{
				m_TRuler.Text = "n.a.";
				return;
			}
			else
			{
				m_TRuler.Text = markerScale.ToString();
			}
		}




		// Create the actual geometry of the crosshair
		private void Creategeometry()
		{
			// A new group is built on each call, and both paths share it, so the outline is always
			// the same shape as the crosshair.
			GeometryGroup geometryGroup = new GeometryGroup();
			geometryGroup.FillRule = FillRule.Nonzero;

			// The vertical line is always drawn. Only the horizontal line depends on m_ShowHRuler.
			geometryGroup.Children.Add( m_LineV );

			// Horizontal Ruler with Markers
			if ( m_ShowHRuler )
			{
				geometryGroup.Children.Add( m_LineH );

				// Only markers lying within the horizontal line's span are drawn. Markers outside
				// the line are kept but left out of the geometry.
				for ( int k = 0; k < hMarkers.Length; k++ )
					if ( hMarkers[k].StartPoint.X >= m_LineH.StartPoint.X )
						if ( hMarkers[k].StartPoint.X <= m_LineH.EndPoint.X )
							geometryGroup.Children.Add( hMarkers[k] );

				Canvas.SetLeft( m_TRuler, m_HotSpot.X + 20 );
				Canvas.SetTop( m_TRuler, m_HotSpot.Y - 40 );
			}
			else
			{
				// Without the horizontal ruler, the label moves below the vertical line so it does
				// not sit on the missing ruler.
				Canvas.SetLeft( m_TRuler, m_HotSpot.X - 8 );
				Canvas.SetTop( m_TRuler, m_LineV.EndPoint.Y + 8 );
			}
			// Vertical Ruler with Markers
			for ( int k = 0; k < vMarkers.Length; k++ )
				if ( vMarkers[k].StartPoint.Y >= m_LineV.StartPoint.Y )
					if ( vMarkers[k].StartPoint.Y <= m_LineV.EndPoint.Y )
						geometryGroup.Children.Add( vMarkers[k] );

			m_Path.Data = geometryGroup;
			m_PathOutlined.Data = geometryGroup;
		}



		// This method perform all initial set-ups for the WPF elements
		private void CreateObject()
		{
			// Log some trace information
			clsLogging.WriteForcedMsg( clsLogging.enmMsgTypes.Trace, clsCore.enmClassTypes.OSD,
				CLASS_NAME, "CreateObject", "Creating instance" );

			m_ShowHRuler = true;

			// crosshair
			m_Path = new Path();
			m_Path.Stroke = m_DrawBrush;
			m_Path.StrokeThickness = m_StrokeThickness;

			// crosshair (outlined)
			m_PathOutlined = new Path();
			m_PathOutlined.Stroke = m_DrawBrushOutline;
			// Starts at 3 plus the outline thickness. Later thickness changes use
			// m_StrokeThickness plus the outline thickness instead.
			m_PathOutlined.StrokeThickness = ( 3 + m_OutlineThickness );
			m_PathOutlined.Visibility = m_IsOutlined ? Visibility.Visible : Visibility.Hidden;

			// Dimension text
			m_TRuler = new TextBlock();
			m_TRuler.Text = m_MarkerScale.ToString();
			m_TRuler.FontFamily= new FontFamily( "Courier New" );
			m_TRuler.Foreground = m_DrawBrush;

			// This overrides the draw-brush foreground set just above, so the ruler label is
			// always black.
			Brush backBrush = new SolidColorBrush( Colors.Black );
			m_TRuler.Foreground = backBrush;
			m_TRuler.Background = null;
			m_TRuler.FontSize = 20;
			m_TRuler.FontWeight = FontWeights.Bold;
			m_TRuler.Padding = new Thickness( 1 );
			Canvas.SetLeft( m_TRuler, m_HotSpot.X + 20 );
			Canvas.SetTop( m_TRuler, m_HotSpot.Y - 40 );


			// Circle in the center
			m_EllipseGeometry = new EllipseGeometry();
			m_EllipseGeometry.Center = new Point( m_HotSpot.X, m_HotSpot.Y );
			m_EllipseGeometry.RadiusX = 40;
			m_EllipseGeometry.RadiusY = 40;

			// Horizontal line
			m_LineH = new LineGeometry();
			m_LineH.StartPoint = new Point( m_HotSpot.X - 50, m_HotSpot.Y );
			m_LineH.EndPoint = new Point( m_HotSpot.X + 50, m_HotSpot.Y );

			// Vertical line
			m_LineV = new LineGeometry();
			m_LineV.StartPoint = new Point( m_HotSpot.X, m_HotSpot.Y - 50 );
			m_LineV.EndPoint = new Point( m_HotSpot.X, m_HotSpot.Y + 50 );

			// Marker scale
			m_MarkerScale = 5;

			// Horizontal markers
			hMarkers = new LineGeometry[21];
			for ( int k = 0; k < hMarkers.Length; k++ )
				hMarkers[k] = new LineGeometry();

			// Vertical markers
			vMarkers = new LineGeometry[21];
			for ( int k = 0; k < vMarkers.Length; k++ )
				vMarkers[k] = new LineGeometry();

			// The marker arrays must exist before this call, because SetSize goes on to
			// Creategeometry, which walks them.
			SetSize( 50 );

			// Add a new object frame
			m_DrawArea.Children.Add( m_PathOutlined );
			m_DrawArea.Children.Add( m_Path );

			m_DrawArea.Children.Add( m_TRuler );

			AddHotspotMarker();
		}
	}
}

using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

using TORLATIX.Core;

namespace TORLATIX.Tech.WPF
{
	/// <summary>
	/// A graphic image as OSD element
	/// </summary>
	public class OSDImage : WPFOSDObject
	{
		private const string CLASS_NAME = "OSDImage";

		private Image m_Image;

		private string m_ImagePath;

		private RotateTransform m_Rotate;

		public OSDImage( string name ) : base( name )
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
				case OSDProp.Rotate:
				case OSDProp.Opacity:
					return true;

				// These properites must not be handled
				case OSDProp.DrawColor:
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
				case OSDProp.ImageLoad:

					try
					{
						m_ImagePath = ovalue as string;
						if ( m_ImagePath != null )
						{
							// The path must form an absolute Uri. An empty path from LoadConfig
							// throws here, and the catch then shows the hotspot and frame instead.
							BitmapImage img = new BitmapImage( new Uri( m_ImagePath ) );
							m_Image.Source = img;
						}

						// Once an image is shown, the hotspot and frame markers are hidden. They
						// stay visible only when loading fails.
						HotSpotVisible = false;
						BoundingRectVisible = false;
					}
					catch ( Exception e )
					{
						HotSpotVisible = true;
						BoundingRectVisible = true;

						clsLogging.WriteException( clsCore.enmClassTypes.OSD, CLASS_NAME, "SetProperty.ImageLoad", "", e );
					}

					// Returns true even when loading failed. The failure is only logged.
					return true;

				case OSDProp.Size:
					SetSize( ivalue );
					return true;

				case OSDProp.Rotate:
					// Rotation is limited to ±90 degrees, which matches the range the position
					// compensation in SetPos expects.
					ivalue = clsMath.Clamp( ivalue, -90, 90 );
					m_Rotate.Angle = ivalue;
					SetPos();
					return true;

				case OSDProp.Opacity:
					// Opacity is passed as a percentage from 0 to 100 and stored as 0.0 to 1.0.
					m_Image.Opacity = ivalue / (double)100;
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
				case OSDProp.Rotate:
					ivalue = (int) m_Rotate.Angle;
					return true;

				case OSDProp.Opacity:
					ivalue = (int)Math.Round(m_Image.Opacity * 100);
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
			if ( propID == OSDProp.ImageLoad )
			{
				ovalue = m_ImagePath;
				return true;
			}

			return base.GetPropertyObject( propID, out ovalue );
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

			cfg.Set( sect, "FileName", m_ImagePath );
			cfg.Set( sect, "Opacity", m_Image.Opacity );
			cfg.Set( sect, "Rotate", (int)m_Rotate.Angle );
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

			svalue = cfg.GetString( sect, "FileName", "" );
			SetProperty( OSDProp.ImageLoad, 0, svalue );

			// Opacity is saved as a fraction and converted back to a percentage here. A default of
			// 1 gives fully opaque, 100.
			ivalue = (int)Math.Round(cfg.GetFloat( sect, "Opacity", 1 ) * 100);
			SetProperty( OSDProp.Opacity, ivalue, null );

			ivalue = cfg.GetInt( sect, "Rotate", 0 );
			SetProperty( OSDProp.Rotate, ivalue, null );

		}
		#endregion overloaded methods


		private void SetSize( double size )
		{
			if ( size < 10 )
				size = 10;

			m_Size = size;

			// Size 15 fills the draw area. Example: size 30 on a 300 px area gives 600 px. Sizes
			// below 10 are raised to 10.
			m_Image.Width = m_DrawArea.Width * m_Size / 15;
			m_Image.Height = m_DrawArea.Height * m_Size / 15;

			SetPos();
		}


		private void SetPos()
		{
			// The LayoutTransform enlarges the rotated bounds, so the image is shifted by
			// sin(2·angle)·size/(1.5π) to keep it roughly centred on the hotspot. The shift is
			// largest at 45°.
			double angleRadian = m_Rotate.Angle * Math.PI / 180.0;
			double pi2 = Math.PI * 1.5;

			if ( angleRadian > 0 )
			{
				Canvas.SetTop( m_Image, ( -m_Image.Height / 2 ) - ( Math.Sin( angleRadian * 2 ) * m_Image.Height / pi2 ) + m_HotSpot.Y );
				Canvas.SetLeft( m_Image, ( -m_Image.Width / 2 ) - ( Math.Sin( angleRadian * 2 ) * m_Image.Width / pi2 ) + m_HotSpot.X );
			}
			else
			{
				Canvas.SetTop( m_Image, ( -m_Image.Height / 2 ) + ( Math.Sin( angleRadian * 2 ) * m_Image.Height / pi2 ) + m_HotSpot.Y );
				Canvas.SetLeft( m_Image, ( -m_Image.Width / 2 ) + ( Math.Sin( angleRadian * 2 ) * m_Image.Width / pi2 ) + m_HotSpot.X );
			}
		}



		// This method perform all initial set-ups for the WPF elements
		private void CreateObject()
		{
			// Log some trace information
			clsLogging.WriteForcedMsg( clsLogging.enmMsgTypes.Trace, clsCore.enmClassTypes.OSD,
				CLASS_NAME, "CreateObject", "Creating instance" );

			m_ImagePath = "";

			// Create an image control
			m_Image = new Image();

			// Create a rotation transform
			m_Rotate = new RotateTransform( 0 );

			HotSpotVisible = true;
			BoundingRectVisible = true;

			m_Image.Width = m_DrawArea.Width;
			m_Image.Height = m_DrawArea.Height;

			m_Image.LayoutTransform = m_Rotate;

			// Add a new object frame
			m_DrawArea.Children.Add( m_Image );

			AddHotspotMarker();
		}
	}
}

using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;

using TORLATIX.Core;

namespace TORLATIX.Tech.WPF
{
	/// <summary>
	/// A graphic bitmap as OSD element, as a direct interface to a GDI bitmap
	/// </summary>
	public class OSDGDIBitmap : WPFOSDObject
	{
		private const string CLASS_NAME = "OSDGDIBitmap";

		private System.Windows.Controls.Image m_Image;

		[DllImport("gdi32.dll")]
		static extern bool DeleteObject( IntPtr hObject );

		public OSDGDIBitmap( string name ) : base( name )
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
				case OSDProp.SetBitmap:

					try
					{
						// "Copy" the bitmap
						Bitmap bitmap = (System.Drawing.Bitmap)ovalue;
						// GetHbitmap creates a GDI handle that the managed wrapper does not free.
						// It must be released with DeleteObject once the BitmapSource has been
						// created, or each frame leaks a handle.
						IntPtr hBitmap = bitmap.GetHbitmap();
						System.Windows.Media.Imaging.BitmapSizeOptions bso = System.Windows.Media.Imaging.BitmapSizeOptions.FromEmptyOptions();
						BitmapSource imgsrc  = System.Windows.Interop.Imaging.CreateBitmapSourceFromHBitmap( hBitmap, IntPtr.Zero, System.Windows.Int32Rect.Empty, bso );
						DeleteObject( hBitmap );

						// Set position and size
						m_Image.Width = (int)bitmap.Width;
						m_Image.Height = (int)bitmap.Height;
						Canvas.SetLeft( m_Image, m_HotSpot.X - m_Image.Width / 2 );
						Canvas.SetTop( m_Image, m_HotSpot.Y - m_Image.Height / 2);

						m_Image.Source = imgsrc;
					}
					catch ( Exception e )
					{
						HotSpotVisible = true;
						BoundingRectVisible = true;

						clsLogging.WriteException( clsCore.enmClassTypes.OSD, CLASS_NAME, "SetProperty.SetBitmap", "", e );
					}

					return true;

				case OSDProp.UpdateBitmap:

					try
					{
						// "Copy" the bitmap
						Bitmap bitmap = (System.Drawing.Bitmap)ovalue;
						IntPtr hBitmap = bitmap.GetHbitmap();
						System.Windows.Media.Imaging.BitmapSizeOptions bso = System.Windows.Media.Imaging.BitmapSizeOptions.FromEmptyOptions();
						BitmapSource imgsrc  = System.Windows.Interop.Imaging.CreateBitmapSourceFromHBitmap( hBitmap, IntPtr.Zero, System.Windows.Int32Rect.Empty, bso );
						DeleteObject( hBitmap );

						// Update the bitmap
						m_Image.Source = imgsrc;
					}
					catch ( Exception e )
					{
						HotSpotVisible = true;
						BoundingRectVisible = true;

						clsLogging.WriteException( clsCore.enmClassTypes.OSD, CLASS_NAME, "SetProperty.UpdateBitmap", "", e );
					}

					return true;
			}

			return base.SetProperty( propID, ivalue, ovalue );
		}


		/// <summary>
		/// Gibt ein Objekt einer Eigenschaft des OSD-Elements aus
		/// </summary>
		/// <param name="propID">ID der Eigenschaft</param>
		/// <param name="ovalue">Wert der Eigenschaft</param>
		/// <returns>true wenn erfolgreich</returns>
		public override bool GetPropertyObject( OSDProp propID, out object ovalue )
		{
			return base.GetPropertyObject( propID, out ovalue );
		}


		/// <summary>
		/// Speichert alle Einstellungen im Objekt in die Konfiguration
		/// </summary>
		/// <param name="cfg">Konfiguration mit welcher der Inhalt gefüllt wird</param>
		/// <param name="layout">Name des Layouts</param>
		public override void SaveConfig( clsConfiguration cfg, string layout )
		{
			// Only common settings are saved. Bitmap content is fed at runtime and is not kept per
			// layout.
			string sect = CLASS_NAME + layout;

			// save common config
			SaveConfigCommon( cfg, sect );
		}


		/// <summary>
		/// Lädt Einstelllungen aus der dem Objekt zugeordneten Konfiguration
		/// </summary>
		/// <param name="cfg">Konfiguration aus der geladen wird</param>
		/// <param name="layout">Name des Layouts</param>
		public override void LoadConfig( clsConfiguration cfg, string layout )
		{
			string sect = CLASS_NAME + layout;

			// Gemeinsame Konfigurationen
			LoadConfigCommon( cfg, sect );
		}
		#endregion overloaded methods



		// This method perform all initial set-ups for the WPF elements
		private void CreateObject()
		{
			// Log some trace information
			clsLogging.WriteForcedMsg( clsLogging.enmMsgTypes.Trace, clsCore.enmClassTypes.OSD,
				CLASS_NAME, "CreateObject", "Creating instance" );


			// Create an image control
			m_Image = new System.Windows.Controls.Image();

			m_Image.Width = m_DrawArea.Width;
			m_Image.Height = m_DrawArea.Height;

			// Add a new object frame
			m_DrawArea.Children.Add( m_Image );

			AddHotspotMarker();
		}
	}
}

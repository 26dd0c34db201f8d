using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

using TORLATIX.Core;

namespace TORLATIX.Tech.WPF
{
	/// <summary>
	/// A simple text as OSD element
	/// </summary>
	public class OSDText : WPFOSDObject
	{
		private const string CLASS_NAME = "OSDText";

		private TextBlock m_Text;

		private RotateTransform m_Rotate;

		// Internal variables
		private double m_FontSize;

		public OSDText( string name ) : base( name )
		{
			// setting up the WPF control elements
			CreateObject();
		}


		#region overloaded methods

		/// <summary>
		/// Returns true if the property is valid for this OSD element
		/// </summary>
		/// <param name="propID">The property to check</param>
		/// <returns>true if OK</returns>
		public override bool CheckProperty( OSDProp propID )
		{
			switch ( propID )
			{
				case OSDProp.FontSize:
				case OSDProp.Text:
					return true;
			}

			return base.CheckProperty( propID );
		}


		/// <summary>
		/// Set a property value (int) of the object
		/// </summary>
		/// <param name="propID">ID of property</param>
		/// <param name="ivalue">Integer value of the property</param>
		/// <param name="ovalue">Object with additional values</param>
		/// <returns>true if successful</returns>
		public override bool SetProperty( OSDProp propID, int ivalue, object ovalue )
		{
			switch ( propID )
			{
				// Accepted and reported as handled, but it has no effect on the text.
				case OSDProp.Outlined:
					return true;

				case OSDProp.Rotate:
					m_Rotate.Angle = ivalue;
					return true;

				case OSDProp.Text:
					m_Text.Text = (string)ovalue;
					return true;

				case OSDProp.FontSize:
					// Font size comes in tenths of a point. Example: 125 gives 12.5. GetProperty
					// multiplies back by 10 and truncates.
					m_FontSize = ivalue / (double)10;
					m_Text.FontSize = m_FontSize;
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
					ivalue = (int)m_Rotate.Angle;
					return true;

				case OSDProp.FontSize:
					ivalue = (int)( m_FontSize * 10 );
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
			if ( propID == OSDProp.Text )
			{
				ovalue = m_Text.Text;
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
				m_Text.Foreground = m_DrawBrush;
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

				m_Text.Background = m_BackBrush;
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



			cfg.Set( sect, "RotateAngle", m_Rotate.Angle );
			cfg.Set( sect, "FontSize", m_FontSize );
			cfg.Set( sect, "Text", m_Text.Text );
		}



		/// <summary>
		/// Lädt Einstelllungen aus der dem Objekt zugeordneten Konfiguration
		/// </summary>
		/// <param name="cfg">Konfiguration aus der geladen wird</param>
		/// <param name="layout">Name des Layouts</param>
		public override void LoadConfig( clsConfiguration cfg, string layout )
		{
			double dvalue;
			string svalue;

			string sect = CLASS_NAME + layout;

			// Gemeinsame Konfigurationen
			LoadConfigCommon( cfg, sect );


			// NaN means not stored. Any stored angle is applied, including zero and negative
			// angles.
			dvalue = cfg.GetDouble( sect, "RotateAngle", double.NaN );
			if ( !double.IsNaN( dvalue ) )
				SetProperty( OSDProp.Rotate, (int)dvalue, null );

			dvalue = cfg.GetDouble( sect, "FontSize", -1 );
			// The stored size is in points, converted to tenths for SetProperty. Example: 12.5
			// gives 125.
			if ( dvalue > 0 )
				SetProperty( OSDProp.FontSize, (int)( dvalue * 10 ), null );


			svalue = cfg.GetString( sect, "Text", "text" );
			SetProperty( OSDProp.Text, 0, svalue );
		}
		#endregion overloaded methods




		// This method perform all initial set-ups for the WPF elements
		private void CreateObject()
		{
			// Log some trace information
			clsLogging.WriteForcedMsg( clsLogging.enmMsgTypes.Trace, clsCore.enmClassTypes.OSD,
				CLASS_NAME, "CreateObject", "Creating instance" );

			// The default size is kept in m_FontSize so GetProperty and SaveConfig report it
			// before any FontSize is set.
			m_FontSize = 20;

			// Text
			m_Text = new TextBlock();
			m_Text.Text = "This is a text";
			m_Text.FontFamily = new FontFamily( "Arial" );
			m_Text.Foreground = m_DrawBrush;
			m_Text.Background = m_BackBrush;
			m_Text.FontSize = m_FontSize;
			m_Text.FontWeight = FontWeights.Bold;

			// rotation
			m_Rotate = new RotateTransform( 0, 0, 0 );
			m_Text.RenderTransform = m_Rotate;

			Canvas.SetLeft( m_Text, m_HotSpot.X );
			Canvas.SetTop( m_Text, m_HotSpot.Y );

			// Add a new object frame
			m_DrawArea.Children.Add( m_Text );

			AddHotspotMarker();
		}
	}
}

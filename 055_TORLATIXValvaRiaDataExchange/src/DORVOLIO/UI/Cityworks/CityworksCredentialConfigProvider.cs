/*
 * Loads and stores Cityworks and GIS connection settings as XML in Cityworks.conf under the
 * documents root. Reading deserializes the file and passes Password and GISToken through
 * BaseConfig.Decode. Saving writes a fresh copy with both values passed through BaseConfig.Encode.
 * Read and write errors are logged rather than thrown; a failed read yields null, which the
 * parameterless overload replaces with a default config.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using TORLATIX.Core;
using TORLATIX.Core.Logs;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cityworks.Model;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.UI.Cityworks
{
	public class CityworksCredentialConfigProvider
	{
		private readonly ILogger _logger = Logger.Get( nameof( CityworksCredentialConfigProvider ), VXComponent.ExchangeAdditionalModule );

		/// <summary>
		/// Every save goes to this fixed path; only the read overload that takes a path can use
		/// another file.
		/// </summary>
		private readonly string CONFIG_PATH = Path.Combine( VXRootPathsProvider.DocumentsRootPath, "Common", "Config", "Cityworks.conf" );
			
		public CityworksCredentialConfig ReadCredentialConfig()
		{
			// If the file is missing or unreadable, a default config is returned; it is written
			// to disk only when no file exists yet.
			var config = ReadCredentialConfig( CONFIG_PATH );

			if ( config == null )
			{
				config = new CityworksCredentialConfig();
				if ( !File.Exists( CONFIG_PATH ) )
					SaveCredentialConfig( config );
			}

			return config;
		}

		public CityworksCredentialConfig ReadCredentialConfig( string path )
		{
			// A missing file is not treated as an error: null is returned and nothing is logged.
			if ( !File.Exists( path ) ) return null;

			try
			{
				var xmlRead = new XmlSerializer( typeof( CityworksCredentialConfig ) );
				using ( StreamReader sr = new StreamReader( path ) )
				{
					var config = ( CityworksCredentialConfig ) xmlRead.Deserialize( sr );
					config.Password = BaseConfig.Decode( config.Password, true );
					config.GISToken = BaseConfig.Decode( config.GISToken, true );
					return config;
				}
			}
			catch ( Exception e )
			{
				_logger.Exception( e, "Cannot read Cityworks credentials from file" );
				return null;
			}
		}

		public void SaveCredentialConfig( CityworksCredentialConfig config )
		{
			try
			{
				var xmls = new XmlSerializer( typeof( CityworksCredentialConfig ) );
				// Passing false overwrites any existing file instead of appending to it.
				using ( StreamWriter streamWriter = new StreamWriter( CONFIG_PATH, false ) )
				{
					// Serializing a new object keeps the caller's config holding its plain values;
					// Login and Password are written only when RememberMe is set, while GISToken
					// and the other fields are always written.
					xmls.Serialize( streamWriter, new CityworksCredentialConfig()
					{
						RememberMe = config.RememberMe,
						Login = config.RememberMe ? config.Login : null,
						Password = config.RememberMe ? BaseConfig.Encode( config.Password, true ) : null,
						GISToken = BaseConfig.Encode( config.GISToken, true ),
						ServerUrl = config.ServerUrl,
						PathToMedia = config.PathToMedia,
						GISPortalUrl = config.GISPortalUrl,
						GISServerUrl = config.GISServerUrl,
						GISAssetType = config.GISAssetType,
						WOTemplateId = config.WOTemplateId,
						Filter = config.Filter
					} );
					streamWriter.Close();
				}
			}
			catch ( Exception e )
			{
				_logger.Exception( e, "" );
			}
		}
	}
}

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Common.GIS.Models
{
	/// <summary>
	/// Enumerations shared by the GIS models.
	/// </summary>
	public class GISEnums
	{
		/// <summary>
		/// Newtonsoft.Json maps geometry type strings to these members by name, so each member must
		/// spell the Esri name exactly.
		/// </summary>
		public enum EsriGeometry
		{
			esriGeometryPoint,
			esriGeometryPolyline,
			esriGeometryPolygon,
			esriGeometryMultiPoint,
		}


		/// <summary>
		/// Numeric values must match the codes the GIS server returns, because error codes are
		/// deserialized by number.
		/// </summary>
		public enum GisStatusCodes
		{
			/// <summary>
			/// Bad request and error response
			/// </summary>
			BadRequest = 400,

			/// <summary>
			/// The token supplied in the request has expired. A 498 status code is also returned.
			/// </summary>
			TokenExpired = 497,

			/// <summary>
			/// Invalid token
			/// </summary>
			InvalidToken = 498,

			/// <summary>
			/// No token was supplied in the request to a secured service.
			/// </summary>
			TokenRequired = 499

		}
	}
}

using ValvaRia.API.Shared.Enums;

namespace ValvaRia.API.Catalogs
{
    /// <summary>
    /// API on a catalog file (WCCat or Sek catalog), opened through <see cref="ValvaRiaAPI.GetCatalogAPI"/>.
    /// </summary>
    public class ValvaRiaCatalogAPI
    {
        internal ValvaRiaCatalogAPI(string catalogUri, ValvaRiaFileTypes fileType)
        {
            CatalogUri = catalogUri;
            FileType = fileType;
        }

        public string CatalogUri { get; }

        public ValvaRiaFileTypes FileType { get; }
    }
}

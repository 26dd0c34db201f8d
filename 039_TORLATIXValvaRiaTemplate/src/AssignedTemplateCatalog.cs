using System;
using System.IO;

namespace TORLATIX.ValvaRia.Template
{

    /// <summary>
    /// Class used for parsing the id from the catalog
    /// </summary>
    public class AssignedTemplateCatalog
    {

        #region Attributes

        /// <summary>
        /// Xml file of the Template assigned to the Catalog
        /// </summary>
        public string XmlFile { get; set; }

        /// <summary>
        /// Id of the Template file assigned to the Catalog
        /// </summary>
        public Guid TemplateId { get; set; }

        /// <summary>
        /// Description of the Template assigned to the Catalog
        /// </summary>
        public string TemplateDescription { get; set; }

        /// <summary>
        /// Title of the Template assigned to the Catalog
        /// </summary>
        public string TemplateTitle { get; set; }

        /// <summary>
        /// Key of the Template assigned to the Catalog
        /// </summary>
        public string TemplateKey { get; set; }

        /// <summary>
        /// System Of Units of a Template
        /// </summary>
        public string TemplateSystemOfUnits { get; set; }

        /// <summary>
        /// ID of the Catalog
        /// </summary>
        public Guid CatalogId { get; set; }

        /// <summary>
        /// Ordinal index of catalog in the International Catalog
        /// </summary>
        public int CatalogOrdinalIndex { get; set; }

        /// <summary>
        /// Name of the country the subset belongs to. 
        /// Eg. A catalog with subsets "Germany", "USA", and "Canada" 
        /// forms the content of an international catalog.
        /// </summary>
        public string Country { get; set; }

        /// <summary>
        /// Name of the language of the catalog 
        /// </summary>
        public string Language { get; set; }
        
        /// <summary>
        /// Type of object (range) e.g. Pipe, Manhole, ... 
        /// (Defined by standard catalog codes)
        /// </summary>
        public string BaseType { get; set; }
        
        /// <summary>
        /// Local type, user defined in international subset   
        /// </summary>
        public string CustomType { get; set; }

        /// <summary>
        /// Gibt an, ob das Template im globalen Raum verfügbar ist, oder nur lokal
        /// </summary>
        public bool RestrictedUse { get; set; }

        #endregion Attributes
        
        #region Internal

        /// <summary>
        /// Cached Instance
        /// </summary>
        internal WCTemplate CachedInstance { get; set; }

        /// <summary>
        /// Set but not read in the code shown here; AssignedTemplateCatalog itself never assigns
        /// it.
        /// </summary>
        internal TemplateType TemplateType { get; set; }

        #endregion Internal

        #region Output Methods

        public bool HasUserCustomTemplateFile()
        {
            return File.Exists(this.GetCustomTemplateFileName());
        }

        /// <summary>
        /// The user copy sits in a "Custom" subfolder beside the catalog template and keeps its
        /// file name, e.g. C:\Cat\Pipe.xml gives C:\Cat\Custom\Pipe.xml. Throws if XmlFile is null
        /// or has no directory part.
        /// </summary>
        public string GetCustomTemplateFileName()
        {
            return Path.Combine(Path.GetDirectoryName(XmlFile), @"Custom", Path.GetFileName(XmlFile));
        }

        #endregion Output Methods

        /// <summary>
        /// Tests if the Filename exists at specific path. 
        /// </summary>
        /// <param name="path">Path to search for the filename</param>
        /// <returns>True if the file exists</returns>
        internal bool HasUserCustomTemplateFile(string path)
        {
            // A null or empty path yields null, and File.Exists(null) returns false, so no custom
            // file is reported.
            return File.Exists(GetCustomTemplateFilename(path));
        }

        /// <summary>
        /// Creates a filename including its path from the default filename and the provided path value.
        /// </summary>
        /// <param name="path">Custompath containing custom template files</param>
        /// <returns>Full filename including path</returns>
        internal string GetCustomTemplateFilename(string path)
        {
            // Returns null rather than throwing, so callers that pass an unset custom path get "no
            // custom file".
            if(string.IsNullOrEmpty(path))
            {
                return null;
            }
            // Only the file name of XmlFile is kept; its folder is replaced by the given path.
            return Path.Combine(path, Path.GetFileName(XmlFile));
        }
    }

}

/*
 * Exposes pipeline geometries from one XML file through IValidationDataProvider, using a
 * format-specific helper chosen once in the constructor from the file path. GetData filters the
 * helper's pipeline sequence by the ids passed in, and the sequence is evaluated lazily.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using CalveFen.Validation.DataProviders.XmlFiles;
using CalveFen.Validation.Interfaces;
using CalveFen.Validation.Models.Geometry;

namespace CalveFen.Validation.DataProviders
{
    /// <summary>
    /// Provides validation data from an XML file.
    /// </summary>
    public class XmlValidationDataProvider : IValidationDataProvider
    {
        private readonly XmlBaseHelper _xmlHelper;

        public XmlValidationDataProvider(string xmlFilePath)
        {
            // Checks run in order: empty path, then missing file, then no helper able to read the
            // file, each with its own exception type.
            if (string.IsNullOrEmpty(xmlFilePath))
            {
                throw new ArgumentException("XML file path cannot be null or empty.", nameof(xmlFilePath));
            }

            if (!File.Exists(xmlFilePath))
            {
                throw new FileNotFoundException("XML file not found.", xmlFilePath);
            }

            _xmlHelper = XmlBaseHelper.GetXmlHelper(xmlFilePath);
            if (_xmlHelper == null)
            {
                throw new InvalidOperationException($"No suitable XML helper found for the file: {xmlFilePath}");
            }
        }

        public bool SupportsGeometryModelValidation { get => true; }

        /// <summary>
        /// Only PipelineGeometry is served; any other T throws at the call itself, before any
        /// enumeration. The returned sequence is deferred, so the helper's GetPipelineGeometries
        /// runs again on each enumeration.
        /// </summary>
        public IEnumerable<T> GetData<T>(IEnumerable<object> ids = null)
        {
            var type = typeof(T);
            if (type == typeof(PipelineGeometry))
            {
                // Return pipeline geometries filtered by the provided IDs if any are specified
                if (ids != null && ids.Any())
                {
                    // The set uses default object equality, so an id matches only when it equals
                    // p.Id in both type and value: a string "K1" matches Id "K1".
                    var idHashset = new HashSet<object>(ids);
                    return _xmlHelper.GetPipelineGeometries().Where(p => idHashset.Contains(p.Id)).Cast<T>();
                }

                // Return all pipeline geometries if no specific IDs are provided
                return _xmlHelper.GetPipelineGeometries().Cast<T>();
            }

            // Throw an exception if the requested type is not supported
            throw new NotSupportedException($"Type {type.Name} is not supported by {nameof(XmlValidationDataProvider)}.");
        }

        public IDataReader GetDataReader(IDbConnection con, System.Guid? inspPk = null, IEnumerable<System.Guid> mainObjIds = null)
        {
            throw new NotImplementedException();
        }

        public int GetOrCreateFieldIndex(string field, string dataRecordName = "")
        {
            throw new NotImplementedException();
        }
    }
}

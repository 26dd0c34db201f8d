using System.Collections.Generic;
using System.Data;
using System.Linq;
using CalveFen.Validation.DataProviders.VXProjectDb;
using CalveFen.Validation.Interfaces;
using CalveFen.Validation.Models.Geometry;

namespace CalveFen.Validation.DataProviders
{
    /// <summary>
    /// Provides validation data from a VXProject database.
    /// </summary>
    public class VXProjectDbValidationDataProvider : IValidationDataProvider
    {
        /// <summary>
        /// Shares the connection passed to the constructor; this class does not open or dispose it.
        /// </summary>
        private readonly VXProjectDbHelper _vxProjectDbHelper;

        public VXProjectDbValidationDataProvider(IDbConnection dbConnection)
        {
            // Fails fast so a null connection is not discovered later inside the helper.
            DbConnection = dbConnection ?? throw new System.ArgumentNullException(nameof(dbConnection), "Database connection cannot be null.");
            _vxProjectDbHelper = new VXProjectDbHelper(dbConnection);
        }

        internal IDbConnection DbConnection { get; private set; }

        public bool SupportsGeometryModelValidation { get => true; }

        public IEnumerable<T> GetData<T>(IEnumerable<object> ids = null)
        {
            var type = typeof(T);

            if (type == typeof(PipelineGeometry))
            {
                // Return pipeline geometries filtered by the provided IDs if any are specified
                if (ids != null && ids.Any())
                {
                    // Matching uses object equality, so the IDs must be of the same runtime type
                    // as the geometry Id to match.
                    var idHashset = ids.ToHashSet();
                    // Filtering happens after loading all geometries; the helper is queried on
                    // every call.
                    return _vxProjectDbHelper.GetPipelineGeometries().Where(p => idHashset.Contains(p.Id)).Cast<T>();
                }

                // Return all pipeline geometries if no specific IDs are provided
                return _vxProjectDbHelper.GetPipelineGeometries().Cast<T>();
            }
            else if (type == typeof(MeasurementGeometry))
            {
                // Return measurement geometries filtered by the provided IDs if any are specified
                if (ids != null && ids.Any())
                {
                    // Same boxed-equality rule as for pipelines applies to measurement IDs.
                    var idHashset = ids.ToHashSet();
                    return _vxProjectDbHelper.GetMeasurementGeometries().Where(m => idHashset.Contains(m.Id)).Cast<T>();
                }

                // Return all measurement geometries if no specific IDs are provided
                return _vxProjectDbHelper.GetMeasurementGeometries().Cast<T>();
            }

            // Throw an exception if the requested type is not supported
            throw new System.NotSupportedException($"Model type {type.Name} is not supported by {nameof(VXProjectDbValidationDataProvider)}.");
        }

        public IDataReader GetDataReader(IDbConnection con, System.Guid? inspPk = null, IEnumerable<System.Guid> mainObjIds = null)
        {
            // Callers must use GetData; these interface members throw for this provider.
            throw new System.NotImplementedException();
        }

        public int GetOrCreateFieldIndex(string field, string dataRecordName = "")
        {
            throw new System.NotImplementedException();
        }
    }
}

/*
 * Declares how validation fetches typed records, resolves field indexes and opens a data reader,
 * optionally filtered by inspection or main-object ids.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace CalveFen.Validation.Interfaces;

public interface IValidationDataProvider
{
    bool SupportsGeometryModelValidation { get; }

    IEnumerable<T> GetData<T>(IEnumerable<object>? ids = null);

    int GetOrCreateFieldIndex(string field, string dataRecordName = "");

    IDataReader GetDataReader(IDbConnection con, Guid? inspPk = null, IEnumerable<Guid>? mainObjIds = null);
}

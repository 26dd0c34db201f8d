/*
 * Static entry points that each first ask the shared environment whether it is ready and, when it
 * is not, return a failed APICallResult carrying the reported error. After that check, the two
 * column methods pass their arguments unchanged to the test-unit Validate methods. The DataSet
 * methods reject a null or table-less DataSet and wrap it in a catalog or template editor
 * validator. The schema methods ask SchemaHelper, or a freshly created SchemaValidator, to accept
 * the stream. The call's success flag and the validation outcome it carries are reported
 * separately.
 */
using System;

using ValvaRia.API.Shared;
using ValvaRia.API.Shared.Logging;
using ValvaRia.API.Validations.Schema;
using ValvaRia.API.Validations.TestUnits.Catalog;
using ValvaRia.API.Validations.TestUnits.Template;

namespace ValvaRia.API.Validations
{
    public class MeltaVo
    {
        #region Class settings
        /// <summary>
        /// Scope key passed to the translation lookup, so messages raised here are looked up under
        /// this class name.
        /// </summary>
        private const string CLASS_NAME = "ValvaRia.API.Validations.MeltaVo";
        #endregion

        #region API methods



        /// <summary>
        /// Once the environment is ready the call always succeeds; whether the range, step and
        /// precision settings are valid is carried inside the returned ColumnRangeStepPrecision,
        /// not in the success flag.
        /// </summary>
        public static APICallResult<ColumnRangeStepPrecision> ValidateColumnRangeStepPrecision(string? ColumnType, decimal? RangeFrom, decimal? RangeTo, decimal? Steps, int? Precision)
        {
            if (!ValvaRiaAPIShared.IsEnvironmentReady(out string error))
            {
                return new APICallResult<ColumnRangeStepPrecision>(false, error); ;
            }

            ColumnRangeStepPrecision result = ColumnRangeStepPrecision.Validate(ColumnType, RangeFrom, RangeTo, Steps, Precision);
            return new APICallResult<ColumnRangeStepPrecision>(true, result);
        }




        /// <summary>
        /// Same pattern as ValidateColumnRangeStepPrecision, with visibility, mandatory flag and
        /// default value also handed to the test unit, which decides validity on its own.
        /// </summary>
        public static APICallResult<ColumnRangeStepPrecisionVisibility> ValidateColumnRangeStepPrecisionVisibility(string? ColumnType, decimal? RangeFrom, decimal? RangeTo, decimal? Steps, int? Precision, bool? Visible, bool? Mandatory, string? DefaultValue)
        {
            if (!ValvaRiaAPIShared.IsEnvironmentReady(out string error))
            {
                return new APICallResult<ColumnRangeStepPrecisionVisibility>(false, error); ;
            }

            // Prozess
            ColumnRangeStepPrecisionVisibility result = ColumnRangeStepPrecisionVisibility.Validate(ColumnType, RangeFrom, RangeTo, Steps, Precision, Visible, Mandatory, DefaultValue);


            // Returning success
            return new APICallResult<ColumnRangeStepPrecisionVisibility>(true, result);
        }


        /// <summary>
        /// Get the DataSet (such as ValvaRia Catalog-dataset) Editor validation instance to decide how resulting changes in the destination DataSet should be sent to the database
        /// </summary>
        /// <param name="dataSet"></param>
        public static APICallResult<Validators.ValvaRiaCatalogEditorValidator> GetCatalogDataSetValidation(System.Data.DataSet dataSet, bool enableAutoUpdate = false)
        {
            if (!ValvaRiaAPIShared.IsEnvironmentReady(out string error))
            {
                return new APICallResult<Validators.ValvaRiaCatalogEditorValidator>(false, error); ;
            }

            // The property pattern matches both a null DataSet and one with zero tables, so a new
            // DataSet with no tables is rejected here just like null.
            if (dataSet is not { Tables.Count: > 0 })
            {
                string VAL_INVALID_VALUE = ValvaRiaAPIShared.Translation.Msg(CLASS_NAME, "GetCatalogDataSetValidation_ArgumentInvalid", "DataSet being passed to, is either NULL or does not have any tables attached");
                return new APICallResult<Validators.ValvaRiaCatalogEditorValidator>(false, ValvaRiaAPIException.New(new ArgumentException(VAL_INVALID_VALUE, "DataSet")));
            }

            // The validator's DataSet constructor builds its own context around this DataSet;
            // calling Execute on it runs the method list of the shared static Instance against
            // that context.
            return new APICallResult<Validators.ValvaRiaCatalogEditorValidator>(true, new Validators.ValvaRiaCatalogEditorValidator(dataSet));
        }



        /// <summary>
        /// Get the DataSet (such as ValvaRia Template-dataset) Editor validation instance to decide how resulting changes in the destination DataSet should be sent to the database
        /// </summary>
        /// <param name="dataSet"></param>
        /// <returns></returns>
        public static APICallResult<Validators.ValvaRiaTemplateEditorValidator> GetTemplateDataSetValidation(System.Data.DataSet dataSet, bool enableAutoUpdate = false)
        {
            if (!ValvaRiaAPIShared.IsEnvironmentReady(out string error))
            {
                return new APICallResult<Validators.ValvaRiaTemplateEditorValidator>(false, error); ;
            }

            if (dataSet is not { Tables.Count: > 0 })
            {
                string VAL_INVALID_VALUE = ValvaRiaAPIShared.Translation.Msg(CLASS_NAME, "GetTemplateDataSetValidation_ArgumentInvalid", "DataSet being passed to, is either NULL or does not have any tables attached");
                return new APICallResult<Validators.ValvaRiaTemplateEditorValidator>(false, ValvaRiaAPIException.New(new ArgumentException(VAL_INVALID_VALUE, "DataSet")));
            }

            // Same as the catalog case: the context wraps this DataSet, and Execute runs the
            // method list of the static template validator Instance.
            return new APICallResult<Validators.ValvaRiaTemplateEditorValidator>(true, new Validators.ValvaRiaTemplateEditorValidator(dataSet));
        }



        /// <summary>
        /// A false success flag only means the environment was not ready; an unsupported stream
        /// still yields success true with value false, and the detailed SchemaValidationResult is
        /// dropped.
        /// </summary>
        public static APICallResult<bool> IsValidSchemaDefinition(System.IO.Stream schemaStream)
        {
            if (!ValvaRiaAPIShared.IsEnvironmentReady(out string error))
            {
                return new(false, error);
            }

            if (!SchemaHelper.IsSchemaStreamSupported(schemaStream, out SchemaValidationResult validationResult))
            {
                return new(true, false);
            }

            return new(true, true);

        }

    
        /// <summary>
        /// A new T is created on every call through its parameterless constructor, and the schema
        /// is added exactly once.
        /// </summary>
        public static APICallResult<T> NewSchemaValidator<T>(System.IO.Stream schemaStream) where T : SchemaValidator, new()
        {
            if (!ValvaRiaAPIShared.IsEnvironmentReady(out string error))
            {
                return new APICallResult<T>(false, error);
            }

            T validator = new();
            // The error variable from the readiness check is reused as the out target, so a
            // rejected schema returns TryAddSchema's message and the half-built validator is
            // dropped.
            if (!validator.TryAddSchema(schemaStream).IsSuccess(out SchemaValidationResult valResult, out error))
            {
                return new APICallResult<T>(false, error);
            }

            return new APICallResult<T>(true, validator);
        }
        #endregion
    }
}

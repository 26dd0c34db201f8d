/*
 * Runs a 3D geometry ruleset, read from an XML file, against a project database and sorts the
 * results into successes and failures. The config is made once at construction and reused by each
 * Validate call. Validate clears both lists before filling them, so they hold only the latest run.
 * ShapeWktProvider is one shared instance that passes WKT length and coordinate queries to
 * ShapeWKTHelper during the run.
 */
using System.Collections.Generic;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.Data;
using CalveFen.Validation;
using CalveFen.Validation.DataProviders;
using CalveFen.Validation.Interfaces;
using CalveFen.Validation.Models.Geometry;
using CalveFen.Validation.Ruleset;
using CalveFen.Validation.Services;
using CalveFen.Validation.Services.RulesetValidation;

namespace TORLATIX.ValvaRia.DataValidator.BelleRen
{
    internal class Geometry3DValidationContext
    {
        public List<RulesetValidationResult> RuleFailures { get; private set; } = new List<RulesetValidationResult>();

        public List<RulesetValidationResult> RuleSuccesses { get; private set; } = new List<RulesetValidationResult>();

/// <summary>
/// Translation.CurrentLanguage is read once here, so a later language change does not reach this
/// config.
/// </summary>
public Geometry3DValidationContext(string rulesetXmlFile)
{
    ValidationConfig = new RulesetValidationConfig
    {
        RulesetFilePath = rulesetXmlFile,
        TranslationLanguageAndCountry = Translation.CurrentLanguage
    };
}


        public RulesetValidationConfig ValidationConfig { get; private set; }

        /// <summary>
        /// Each call builds a new data provider and service over the given connection; results with
        /// Success severity go to RuleSuccesses, and every other severity goes to RuleFailures.
        /// </summary>
        public void Validate(System.Data.IDbConnection vxProjectDbConnection,
       IEnumerable<System.Guid> mainObjectPks)
        {
            RuleFailures.Clear();
            RuleSuccesses.Clear();

            var dataProvider = new VXProjectDbValidationDataProvider(vxProjectDbConnection);
            var rulesetValidationService = new RulesetValidationService();
            var shapeWktProvider = ShapeWktProvider.Instance;

            var validationContext = new ValidationExecutionContext(rulesetValidationService, dataProvider);
            
            // Every result is cast to RulesetValidationResult, so any other result type from the
            // service throws an InvalidCastException here. Given main object keys keep only the
            // results of those sections (of their measurements by the section key); none keeps all.
            foreach(RulesetValidationResult validationResult in validationContext.Validate(ValidationConfig, shapeWktProvider).Cast<RulesetValidationResult>()
                .Where(r => mainObjectPks == null || !mainObjectPks.Any() || r.Data.Values.OfType<PipelineGeometry>()
                    .Any(g => mainObjectPks.Contains(g is MeasurementGeometry m ? m.PipelineId : (System.Guid)g.Id))))
            {
                if(validationResult.Severity == ValidationResultSeverity.Success)
                {
                    RuleSuccesses.Add(validationResult);
                }
                else
                {
                    RuleFailures.Add(validationResult);
                }
            }

        }

    }

    /// <summary>
    /// Stateless adapter: each method passes the WKT text to the matching ShapeWKTHelper method and
    /// returns its result, and the private constructor leaves Instance as the only object.
    /// </summary>
    public class ShapeWktProvider : IShapeWktProvider
    {
        public static ShapeWktProvider Instance { get; } = new ShapeWktProvider();

        private ShapeWktProvider() { }

        public double Get2DLength(string wkt)
        {
            return ShapeWKTHelper.Get2DLength(wkt);
        }

        public double Get3DLength(string wkt)
        {
            return ShapeWKTHelper.Get3DLength(wkt);
        }

        public decimal? GetX(string wkt)
        {
            return ShapeWKTHelper.GetX(wkt);
        }

        public decimal? GetY(string wkt)
        {
            return ShapeWKTHelper.GetY(wkt);
        }

        public decimal? GetZ(string wkt)
        {
            return ShapeWKTHelper.GetZ(wkt);
        }
    }
}

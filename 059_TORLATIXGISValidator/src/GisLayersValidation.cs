/*
 * Loads every layer's data from the provider once, at construction, then builds rule sets from XML
 * files in a folder named after the standard under the provider's rules path. Each shapefile layer
 * gets rules chosen by whether its name contains Point, Continuous or Region, and two independent
 * sets, Component and Observation, are read if their files exist. ValidateLayers runs three stages
 * in order: the per-layer rules through one shared Validator, then an optional cross-layer key
 * uniqueness check, then the independent rules in DBF-independent mode. It ORs the flags together
 * and concatenates the result rows. Progress events from the Validator are relayed through
 * RuleChecked, and in import mode rules marked IgnoreImport are dropped while loading.
 */
using TORLATIX.GISValidator.Interface;
using TORLATIX.GISValidator.Model;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TORLATIX.Core;

namespace TORLATIX.GISValidator
{
    public class GisLayersValidation
    {
        public event Action<int> RuleChecked;
        private Dictionary<string, ValidationData> _layersRules;
        private Dictionary<string, ValidationData> _independentRules;
        private Validator _validator;
        private Dictionary<string, DataRows> _dataToValidate = new Dictionary<string, DataRows>();
        private IValidationDataProvider _validationDataProvider;
        private bool _breakOnError;
        private bool _isImport;
        private string _shortStandardName;

        /// <summary>
        /// Per-layer rules count once per data row and independent rules once per set, e.g. a layer
        /// with 10 rows and 3 rules plus an independent set of 2 rules gives 10*3 + 2 = 32. Every
        /// key in _layersRules must also be a key in _dataToValidate, or the indexer throws.
        /// </summary>
        public int RulesToCheck => _layersRules.Sum(x => _dataToValidate[x.Key].Rows.Count * x.Value.Rules.Count) + _independentRules.Sum(x => x.Value.Rules.Count);

        public List<string> CustomColumns
        {
            get
            {
                var perRowRules = new List<string>();
                var independentRules = new List<string>();

                perRowRules = _layersRules.SelectMany(x => x.Value.CustomColumns).Distinct().ToList();
                independentRules = _independentRules.SelectMany(x => x.Value.CustomColumns).Distinct().ToList();
 
               // Union removes duplicates across the two lists as well, keeping per-row columns
               // first.
               return perRowRules.Union(independentRules).ToList();
            }
        }

        public GisLayersValidation(IValidationDataProvider dataProvider, bool breakOnError = false, bool isImport = false, string standardName = "DDMS")
        {
            _breakOnError = breakOnError;
            _isImport = isImport;
            _shortStandardName = standardName;
            _validationDataProvider = dataProvider;
            // The loaded dictionary is shared by RulesToCheck, ValidateLayers and the uniqueness
            // check for the object's whole life.
            _dataToValidate = _validationDataProvider.LoadAllLayers();
            Init();
        }

        private void Init()
        {
            _validator = new Validator();
            _validator.RuleChecked += ValidatorRuleChecked;
            _layersRules = new Dictionary<string, ValidationData>();
            _independentRules = new Dictionary<string, ValidationData>();
            // Rule files are looked up under RulesPath/standardName, e.g. RulesPath/DDMS with the
            // default standard.
            var validationFolderPath = Path.Combine(_validationDataProvider.RulesPath, _shortStandardName);
            foreach (var shpLayerPath in _validationDataProvider.ShpLayerPaths)
            {
                // The file name without extension becomes the _layersRules key, and
                // ValidateKeyUniquenes derives the same key to index _dataToValidate.
                string layerName = Path.GetFileNameWithoutExtension(shpLayerPath);
                AddLayerRules(layerName, validationFolderPath);
            }

            AddIndependentRules("Component", validationFolderPath);
            AddIndependentRules("Observation", validationFolderPath);
        }

        private void AddIndependentRules(string fileType, string validationFolderPath)
        {
            // For "Component" this is Validate_Component_Independent.xml; a missing file is
            // skipped without error.
            var filePath = Path.Combine(validationFolderPath, $"Validate_{fileType}_Independent.xml");
            if (File.Exists(filePath))
            {
                var validationData = _validator.ReadRules(filePath);

                if (validationData == null)
                    return;

                if (_isImport)
                {
                    validationData.Rules.RemoveAll(x => x.IgnoreImport);
                }

                // Each fileType is passed once per Init, so this Add meets no duplicate key.
                _independentRules.Add(fileType, validationData);
            }
        }

        private void AddLayerRules(string layerName, string validationFolderPath)
        {
            // Picks the first of Point, Continuous, Region that ContainsCaseLess finds in the
            // layer name, in that order; layers matching none get no per-layer rules.
            var filePath = new[] { "Point", "Continuous", "Region" }.FirstOrDefault(x => layerName.ContainsCaseLess(x));
            if (filePath != null)
            {
                var validationData = _validator.ReadRules(Path.Combine(validationFolderPath, $"Validate_{filePath}.xml"));

                // ReadRules returns null when the file does not exist, so the layer is left
                // without rules.
                if (validationData == null)
                    return;

                if (_isImport)
                {
                    validationData.Rules.RemoveAll(x => x.IgnoreImport);
                }

                // Add throws if two layer paths share the same file name without extension.
                _layersRules.Add(layerName, validationData);
            }
        }

        private void ValidatorRuleChecked(int count)
        {
            RuleChecked?.Invoke(count);
        }

        public ValidationResult ValidateLayers(bool validateColumnUniquness = true)
        {
            var output = new List<ValidationResultRow>();
            var result = ValidationResultFlags.Ok;

            foreach (var item in _layersRules)
            {
                var testLayerName = item.Key;
                var validationData = item.Value;

                // _breakOnError is passed on, so the Validator also stops inside a layer's rule
                // set at the first error.
                var validationResult = _validator.Validate(testLayerName, validationData, _dataToValidate, _validationDataProvider, _breakOnError);
                result |= validationResult.Result;
                output.AddRange(validationResult.Output);
                // A break here skips only the remaining layers; the uniqueness stage below still
                // runs when requested.
                if (result.HasFlag(ValidationResultFlags.Error) && _breakOnError)
                    break;
            }

            if (validateColumnUniquness)
            {
                var uniqunessValidationResult = ValidateKeyColumnsUniqunessOnAllLayers(_validationDataProvider.ShpLayerPaths, _shortStandardName);
                result |= uniqunessValidationResult.Result;
                output.AddRange(uniqunessValidationResult.Output);
            }

            foreach (var item in _independentRules)
            {
                // Independent sets run with no break inside a set and with checkDbfIndependently
                // set, which limits them to the Validator's independent check types. Because
                // result has been accumulating, an error from earlier stages with _breakOnError
                // stops this loop after its first set.
                var validationResult = _validator.Validate(item.Key, item.Value, _dataToValidate, _validationDataProvider, false, true);
                result |= validationResult.Result;
                output.AddRange(validationResult.Output);
                if (result.HasFlag(ValidationResultFlags.Error) && _breakOnError)
                    break;
            }

            return new ValidationResult(result, output);
        }

        internal ValidationResult ValidateKeyColumnsUniqunessOnAllLayers(string[] allLayers, string standardName)
        {
            var layers = new string[] { "Point", "Continuous", "Region" };
            var result = new ValidationResult(ValidationResultFlags.Ok, new List<ValidationResultRow>());
            // Folds the three layer types into one result: each step runs the key check and then
            // appends the earlier rows after its own. The final list therefore holds Region rows
            // first, then Continuous, then Point.
            return layers.Aggregate(result, (validation, layer) =>
            {
                // Unlike AddLayerRules, which tests for containment, this matches only paths
                // ending in e.g. "Point.shp", compared ignoring case.
                var layerPath = allLayers.Where(x => x.EndsWith(layer + ".shp", StringComparison.InvariantCultureIgnoreCase));

                ValidationResult ret;
                switch (standardName)
                {
                    // DDMS keys on SUPP_REF alone, while GDMS keys on the pair SUPP_REF and
                    // ASSET_REF. Any other standard throws NotImplementedException on the first
                    // layer type.
                    case "DDMS":
                        ret = ValidateKeyUniquenes(new[] { "SUPP_REF" }, layerPath);
                        ret.Result |= validation.Result;
                        ret.Output.AddRange(validation.Output);
                        return ret;
                    case "GDMS":
                        ret = ValidateKeyUniquenes(new[] { "SUPP_REF", "ASSET_REF" }, layerPath);
                        ret.Result |= validation.Result;
                        ret.Output.AddRange(validation.Output);
                        return ret;
                    default:
                        throw new NotImplementedException($"Standard {standardName} not implemented");
                }
            });
        }

        /// <summary>
        /// Groups rows from all given layers by a composite key and reports each key seen more than
        /// once as an Error with RuleId 4. Only the number of collected entries decides a
        /// duplicate.
        /// </summary>
        private ValidationResult ValidateKeyUniquenes(string[] fields, IEnumerable<string> layers)
        {
            var output = new List<ValidationResultRow>();
            var keySets = new Dictionary<string, List<Tuple<string, long>>>(); //(supp,asset) -> list(layertype,gid)
            foreach (var layer in layers)
            {
                string layerName = Path.GetFileNameWithoutExtension(layer);
                foreach (List<object> row in _dataToValidate[layerName].Rows)
                {
                    var arr = new ArrayList();
                    foreach (var field in fields)
                    {
                        // A field whose column is missing contributes an empty string to the key.
                        var value = _dataToValidate[layerName].ColumnExist(field) ? row[_dataToValidate[layerName].Columns[field]].ToString() : string.Empty;
                        arr.Add(value);
                    }
                    // Values are joined with commas, e.g. "A1" and "7" give "A1,7". With two
                    // fields, two empty values give "," and are still grouped, whereas a single
                    // empty field is skipped by the check below.
                    var key = string.Join(",", arr.ToArray());

                    if (!string.IsNullOrEmpty(key))
                    {
                        if (!keySets.TryGetValue(key, out var item))
                        {
                            item = new List<Tuple<string, long>>();
                            keySets[key] = item;
                        }
                        var uid = row[_dataToValidate[layerName].Columns["SHAPE_UID"]];
                        // A SHAPE_UID that is not a long is stored as 0.
                        if (uid is long yy)
                        {
                            item.Add(new Tuple<string, long>(layer, yy));
                        }
                        else
                        {
                            item.Add(new Tuple<string, long>(layer, 0));
                        }
                    }
                }
            }

            foreach (var item in keySets.Where(x => x.Value.Count > 1))
            {
                output.Add(new ValidationResultRow
                {
                    Level = ValidationResultFlags.Error,
                    RuleId = 4,
                    Description = $"'{string.Join(",", fields)}' '{item.Key}' duplicated",
                });
            }

            // The result is Ok when no key repeats and Error otherwise.
            return new ValidationResult(output.Count == 0 ? ValidationResultFlags.Ok : ValidationResultFlags.Error, output);
        }
    }
}

/*
 * Validates vector GIS layers against rule sets read from three XML files, choosing a rule set by
 * whether a layer's path ends in point.shp, continuous.shp or region.shp. Each constructor gathers
 * layers into _allLayers and then calls Init, which creates the validator and builds the
 * layer-to-rules map. Layers come from file paths, from generated .ttkls descriptions of FileGDB
 * layers, or from the vector layers open in a viewer. ValidateLayers first checks that SUPP_REF
 * values are unique within each layer group. It then runs the validator on each mapped layer,
 * OR-ing the result flags and gathering the output rows. Progress from the validator is passed on
 * through RuleChecked.
 */
using TORLATIX.GISValidator.Validation;
using System;
using System.Collections.Generic;
using System.Linq;
using TatukGIS.NDK;
using TatukGIS.NDK.WinForms;

namespace TORLATIX.GISValidator
{
    public class DdmsLayersValidation
    {
        /// <summary>
        /// A layer gets an entry only if it passes IsDdmsLayer and its path ends in one of the
        /// three names; any other layer stays only in _allLayers.
        /// </summary>
        private Dictionary<TGIS_LayerVector, ValidationData> _layersRules;
        private List<TGIS_LayerVector> _allLayers;
        private Validator _validator;
        private bool _breakOnError;

        public event Action<int> RuleChecked;

        /// <summary>
        /// Counts shapes by enumerating every mapped layer in full, so each read walks all shapes;
        /// a layer with 50 shapes and 3 rules adds 150.
        /// </summary>
        public int RulesToCheck => _layersRules.Sum(x => x.Key.GetShapesCount() * x.Value.Rules.Count);
        public List<string> CustomColumns => _layersRules.SelectMany(x => x.Value.CustomColumns).Distinct().ToList();

        public DdmsLayersValidation(List<string> layersToValidate, string validationFolderPath, bool breakOnError = true)
        {
            _breakOnError = breakOnError;
            _allLayers = new List<TGIS_LayerVector>();
            foreach (var file in layersToValidate)
            {
                AddTGisLayer(file);
            }

            Init(validationFolderPath);
        }

        /// <summary>
        /// For each layer name, writes a .ttkls description into the parent folder of
        /// folderSourcePath and opens that description as the layer. For example, C:\data\net.gdb
        /// and layer "pipes" give C:\data\pipes.ttkls with Path = net.gdb. An existing file with
        /// that name is overwritten.
        /// </summary>
        public DdmsLayersValidation(List<string> layersToValidate, string validationFolderPath, string folderSourcePath, bool breakOnError = true)
        {
            _breakOnError = breakOnError;
            _allLayers = new List<TGIS_LayerVector>();

            foreach (var file in layersToValidate)
            {
                // The source path is split at its last backslash; a path with no backslash puts
                // the layer description file in the current folder.
                var index = folderSourcePath.LastIndexOf('\\');
                var filemane = folderSourcePath.Substring(index + 1);
                var projectFile = System.IO.Path.Combine(folderSourcePath.Substring(0, Math.Max(index, 0)), file + ".ttkls");
                using (System.IO.StreamWriter sw = new System.IO.StreamWriter(projectFile))
                {
                    sw.WriteLine("[TatukGIS Layer]");
                    sw.WriteLine("Dialect = FILEGDB");
                    sw.WriteLine("Layer =\\" + file);
                    sw.WriteLine("Path = " + filemane);
                    sw.WriteLine("Storage = FileGDB");
                }
                AddTGisLayer(projectFile);
            }

            Init(validationFolderPath);
        }

        /// <summary>
        /// Takes only the viewer's vector layers, which are not reopened here; breakOnError
        /// defaults to false here, unlike the other constructors.
        /// </summary>
        public DdmsLayersValidation(TGIS_ViewerWnd gisViewer, string validationFolderPath, bool breakOnError = false)
        {
            _breakOnError = breakOnError;
            _allLayers = gisViewer.Items.Where(x => x is TGIS_LayerVector)
                                    .Select(x => (TGIS_LayerVector)x)
                                    .ToList();
            Init(validationFolderPath);
        }

        /// <summary>
        /// A file that does not open as a vector layer is skipped without notice.
        /// </summary>
        private void AddTGisLayer(string file)
        {
            var layer = TGIS_Utils.GisCreateLayer(null, file);
            if (layer is TGIS_LayerVector vec)
            {
                _allLayers.Add(vec);
                vec.ReOpen();
            }
        }

        private void Init(string validationFolderPath)
        {
            _validator = new Validator();
            _validator.RuleChecked += ValidatorRuleChecked;

            // Each rule set is read once and shared by every layer of its kind; the three file
            // names are fixed as written.
            var point = _validator.ReadRules(System.IO.Path.Combine(validationFolderPath, "Validate_Point.xml"));
            var continous = _validator.ReadRules(System.IO.Path.Combine(validationFolderPath, "Validate_Countinous.xml"));
            var region = _validator.ReadRules(System.IO.Path.Combine(validationFolderPath, "Validate_Region.xml"));

            _layersRules = new Dictionary<TGIS_LayerVector, ValidationData>();
            foreach (var layer in _allLayers)
            {
                if (layer.IsDdmsLayer())
                {
                    if (layer.Path.EndsWith("point.shp"))
                    {
                        _layersRules.Add(layer, point);
                    }

                    if (layer.Path.EndsWith("continuous.shp"))
                    {
                        _layersRules.Add(layer, continous);
                    }

                    if (layer.Path.EndsWith("region.shp"))
                    {
                        _layersRules.Add(layer, region);
                    }
                }
            }
        }

        private void ValidatorRuleChecked(int count)
        {
            RuleChecked?.Invoke(count);
        }

        /// <summary>
        /// The uniqueness check covers all layers, mapped or not, and its flags seed the
        /// accumulated result.
        /// </summary>
        public ValidationResult ValidateLayers()
        {
            var result = ValidateKeyColumnsUniqunessOnAllLayers(_allLayers);
            List<ValidationResultRow> oVrrs = result.Output;
            var oRetval = result.Result;

            foreach (var psRulesPair in _layersRules)
            {
                var layerToValidate = psRulesPair.Key;
                var rulesToApply = psRulesPair.Value;
                var validationResult = _validator.Validate(layerToValidate, rulesToApply, _allLayers, _breakOnError);

                oRetval |= validationResult.Result;
                oVrrs.AddRange(validationResult.Output);

                // Tests the accumulated flags, so an Error from the key check also stops the loop,
                // though only after the first mapped layer has been validated.
                if (oRetval.HasFlag(ValidationResultFlags.Error) && _breakOnError)
                {
                    break;
                }
            }

            return new ValidationResult(oRetval, oVrrs);
        }

        /// <summary>
        /// Each group is checked on its own. The same SUPP_REF in a point layer and a region layer
        /// is not reported, while duplicates across two point layers are.
        /// </summary>
        internal static ValidationResult ValidateKeyColumnsUniqunessOnAllLayers(List<TGIS_LayerVector> allLayers)
        {
            string sFieldNameToCompare = "SUPP_REF";

            var result = ValidateKeyUniquenes(sFieldNameToCompare, allLayers.Where(x => x.Path.EndsWith("continuous.shp")));

            ValidationResultFlags rv = result.Result;
            List<ValidationResultRow> oVrrs = result.Output;

            result = ValidateKeyUniquenes(sFieldNameToCompare, allLayers.Where(x => x.Path.EndsWith("point.shp")));
            rv |= result.Result;
            oVrrs.AddRange(result.Output);

            result = ValidateKeyUniquenes(sFieldNameToCompare, allLayers.Where(x => x.Path.EndsWith("region.shp")));
            rv |= result.Result;
            oVrrs.AddRange(result.Output);

            return new ValidationResult(rv, oVrrs);
        }

        private static ValidationResult ValidateKeyUniquenes(string field, IEnumerable<TGIS_LayerVector> layers)
        {
            var retval = new List<ValidationResultRow>();

            var dataDictionary = new Dictionary<string, List<Tuple<TGIS_LayerVector, long>>>();

            foreach (var layer in layers)
            {
                // A layer without the field ends the check for its whole group with a single Error
                // row. Rows gathered from earlier layers in the group are dropped.
                if (!layer.Fields.Exists(x => x.Name == field))
                {
                    return new ValidationResult(ValidationResultFlags.Error, new ValidationResultRow()
                    {
                        Level = ValidationResultFlags.Error,
                        Layer = layer,
                        RuleId = 2,
                        Description = $"{layer.Name} is missing field {field}"
                    });
                }
                using (var shapeEnumerator = layer.Loop(TGIS_Utils.GisWholeWorld()).GetEnumerator())
                {
                    while (shapeEnumerator.MoveNext())
                    {
                        var shape = shapeEnumerator.GetCurrent();
                        if (shape.IsDeleted)
                        {
                            continue;
                        }
                        // Null and empty values are not treated as keys, so a blank SUPP_REF never
                        // counts as a duplicate; keys are compared case-sensitively.
                        var val = (shape.GetField(field) ?? string.Empty).ToString();
                        if (!string.IsNullOrEmpty(val))
                        {
                            if (!dataDictionary.TryGetValue(val, out var shapeCollection))
                            {
                                shapeCollection = new List<Tuple<TGIS_LayerVector, long>>();
                                dataDictionary[val] = shapeCollection;
                            }
                            shapeCollection.Add(new Tuple<TGIS_LayerVector, long>(layer, shape.Uid));
                        }
                    }
                }
            }

            // Adds one row per duplicated value, however many shapes share it; three shapes with
            // "A12" yield one row. These rows carry no Layer.
            foreach (var data in dataDictionary.Where(x => x.Value.Count > 1))
            {
                retval.Add(new ValidationResultRow { Level = ValidationResultFlags.Error, RuleId = 4, Description = $"Asset key ('{data.Key}') duplicated" });
            }

            // Returns Info when there are no duplicates and Error otherwise; an empty group gives
            // Info with no rows.
            return new ValidationResult(retval.Count == 0 ? ValidationResultFlags.Info : ValidationResultFlags.Error, retval);
        }

        /// <summary>
        /// Disposes every layer held, including those taken from a viewer.
        /// </summary>
        public void CloseLayers()
        {
            _allLayers.ForEach(x => x.Dispose());
        }
    }
}

/*
 * Carries the user's transfer choices and the layer facts the form needs. It is bound to the
 * form's controls through a BindingSource and read back when settings are saved, and the form's
 * progress timer polls ItemsTransfered.
 */
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Settings;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.SDK.GIS.UI.TansferTo
{
    public class TransferToValvaRiaModel
    {
        /// <summary>
        /// One source backs both Is properties, so they are never both true. Setting either to true
        /// selects its source. Setting it to false leaves the source unchanged, so unchecking one
        /// radio button cannot undo the other's selection: after IsZCoordianteFromField = true,
        /// IsZCoordianteFromShape = false keeps Field.
        /// </summary>
        private ZCoordinateSource _zCoordinateSource;

        public bool MarkShapeAsFixed { get; set; } = true;
        // Only for section layer
        public ShapeDirection Direction { get; set; } = ShapeDirection.Downstream;
        public bool GenerateNodesFromSectionLayer { get; set; }
        public bool IsSectionLayer { get; set; }
        public bool IsZCoordianteFromShape {
            get=>_zCoordinateSource==ZCoordinateSource.Shape;
            set => _zCoordinateSource = value ? ZCoordinateSource.Shape: _zCoordinateSource; 
        }
        public bool IsZCoordianteFromField {
            get => _zCoordinateSource == ZCoordinateSource.Field;
            set => _zCoordinateSource = value ? ZCoordinateSource.Field : _zCoordinateSource;
        }
        public string ZCoordinateFiled { get; set; }
        public List<string> LayerFields { get; set; }
        public int ItemsToTransfer { get; set; }
        public int ItemsTransfered { get; set; }
        public bool CancelTransfer { get; set; }
        public bool CanGenerateNodesFromSectionLayer { get; set; }
    }
}

/*
 * Presents a node part record as a GIS object under a node. Its type code decides which part
 * predicate holds, and its sizes are offered both raw and converted to template units. All
 * conversions share one unit key built from the part type, so every size of a part uses the same
 * unit. Shape codes are mapped to text through FieldCodeTextMapper and parsed into ShapeType.
 * UpdateEntity swaps the record, discards cached validation and notifies listeners that any
 * property may have changed.
 */
using TORLATIX.ValvaRia.MQ;
using TORLATIX.ValvaRia.MQ.Helpers;
using TORLATIX.ValvaRia.MQData;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace TORLATIX.ValvaRia.SDK.GIS.Model
{
    public class NodePart : IGisObject, INotifyPropertyChanged
    {
        private WCNodePart _nodePartEntity;
        private List<GisObjectValidationItem> _validationItems;

        public event PropertyChangedEventHandler PropertyChanged;

        public NodePart(WCNodePart nodePartEntity)
        {
            _nodePartEntity = nodePartEntity;
        }


        public object ExternalItem { get; set; }
        public long ExternalItemId { get; set; }
        public Guid Id => _nodePartEntity.NOP_PK;
        public string Key => String.Empty;
        public bool Updated { get; set; }
        public bool RecalculationNeeded { get => _nodePartEntity.RecalculationNeeded; set => _nodePartEntity.RecalculationNeeded = value; }
        public string ShapeWKT { get; set; }
        public Infrastructure.ShapeWKT Shape { get; set; }
        public EntityType EntityType => EntityType.NodePart;
        public EntityType ParentType => EntityType.Node;

        public string PartType => _nodePartEntity.NOP_Type;

        public Guid ParentId => _nodePartEntity.node_ref;


        public int SortOrder => _nodePartEntity.NOP_SortOrder == null ? 0 : _nodePartEntity.NOP_SortOrder.GetValueOrDefault();

        public int? ClockPosition => _nodePartEntity.NOP_ClockPosition;
        /// <summary>
        /// A missing height reads as 0.001 rather than null.
        /// </summary>
        public decimal? Height => _nodePartEntity.NOP_Height == null ? 0.001m : _nodePartEntity.NOP_Height;
        public double HeightTemplateUnit
        {
            get
            {
                // A zero height is raised to 0.001 as well, so the converted height is never zero.
                // For example, NOP_Height 0 converts as 0.001, and null already arrives here as
                // 0.001.
                var height = Height == 0 ? 0.001m : Height;
                return ToTemplateUnit(height, "NOP_Height");
            }
        }
        /// <summary>
        /// Raw sizes report 0.0 when the field is missing; the template-unit variants pass the
        /// nullable to ToTemplateUnit, which also turns null into 0.
        /// </summary>
        public double SizeHeight => _nodePartEntity.NOP_Size2 == null ? 0.0 : (double)_nodePartEntity.NOP_Size2.GetValueOrDefault();
        public double SizeHeightTemplateUnit => ToTemplateUnit(_nodePartEntity.NOP_Size2, "NOP_Size2");
        public double SizeWidth => _nodePartEntity.NOP_Size1 == null ? 0.0 : (double)_nodePartEntity.NOP_Size1.GetValueOrDefault();
        public double SizeWidthTemplateUnit => ToTemplateUnit(_nodePartEntity.NOP_Size1, "NOP_Size1");
        public double HoleSizeHeight => _nodePartEntity.NOP_HoleDia == null ? 0.0 : (double)_nodePartEntity.NOP_HoleDia.GetValueOrDefault();
        public double HoleSizeHeightTemplateUnit => ToTemplateUnit(_nodePartEntity.NOP_HoleDia, "NOP_HoleDia");
        public double HoleSizeWidth => _nodePartEntity.NOP_HoleWidth == null ? 0.0 : (double)_nodePartEntity.NOP_HoleWidth.GetValueOrDefault();
        public double HoleSizeWidthTemplateUnit => ToTemplateUnit(_nodePartEntity.NOP_HoleWidth, "NOP_HoleWidth");
        public bool IsChamber => _nodePartEntity.NOP_Type == "CHA";
        public bool IsBench => _nodePartEntity.NOP_Type == "BEN";
        public bool IsChannel => _nodePartEntity.NOP_Type == "CHN";
        /// <summary>
        /// True only when neither Concentricity nor NOP_InsertType equals "CO"; either one being
        /// "CO" makes it false.
        /// </summary>
        public bool IsOnCenter => (_nodePartEntity.Concentricity != "CO") && (_nodePartEntity.NOP_InsertType != "CO");
        public bool IsLandingSlab => _nodePartEntity.NOP_Type == "LAN";
        public bool IsReducingSlab => _nodePartEntity.NOP_Type == "RES";
        public bool Visible => true;
        public List<GisObjectValidationItem> ValidationResult
        {
            get
            {
                if (_validationItems is null)
                {
                    _validationItems = new List<GisObjectValidationItem>();
                    UpdateValidationItems();
                }
                return _validationItems;
            }
        }
        public Infrastructure.ShapeType ShapeType
        {
            get
            {
                var textValue = FieldCodeTextMapper.Instance.Map(FieldCodeTextMapper.FieldMap.NodePartShape, _nodePartEntity.NOP_Shape);
                // The mapped text must parse as an integer. For example, "7" gives ShapeType 7,
                // while "16" or non-numeric text gives NotDefined. Values up to 15, negatives
                // included, are cast as they are.
                if (int.TryParse(textValue, out int shapeTypeInt))
                {
                    if (shapeTypeInt > 15)
                    {
                        return Infrastructure.ShapeType.NotDefined;
                    }
                    return (Infrastructure.ShapeType)shapeTypeInt;
                }
                return Infrastructure.ShapeType.NotDefined;
            }
        }
        public Infrastructure.ShapeType HoleShape
        {
            get
            {
                // Uses the same NodePartShape map and the same limit of 15 as ShapeType, applied
                // to NOP_HoleShape.
                var textValue = FieldCodeTextMapper.Instance.Map(FieldCodeTextMapper.FieldMap.NodePartShape, _nodePartEntity.NOP_HoleShape);
                if (int.TryParse(textValue, out int shapeTypeInt))
                {
                    if (shapeTypeInt > 15)
                    {
                        return Infrastructure.ShapeType.NotDefined;
                    }
                    return (Infrastructure.ShapeType)shapeTypeInt;
                }
                return Infrastructure.ShapeType.NotDefined;
            }
        }

        public object GetValue(ShapeFieldDefinition fieldDef)
        {
            return _nodePartEntity?[fieldDef.Key];
        }

        public void UpdateEntity(WCEntity entity)
        {
            // The record is replaced as is; ShapeWKT, Shape, Updated and the external item fields
            // live on this object and are kept.
            _nodePartEntity = entity as WCNodePart;
            _validationItems = null;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(string.Empty));
        }

        private double ToTemplateUnit(decimal? val, string field)
        {
            // The key depends only on the lower-cased part type, so type "CHA" gives
            // "detail_n_part_cha"; a null value converts as 0.
            var unitKey = "detail_n_part_" + PartType.ToLower();
            return Tools.UnitConverter.ToTemplateUnit((double)(val ?? 0), unitKey);
        }

        private void UpdateValidationItems()
        {
        }
    }
}

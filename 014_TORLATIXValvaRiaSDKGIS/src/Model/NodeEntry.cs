/*
 * Presents a node entry record as a GIS object that belongs to a node. Identity, parent,
 * inlet/outlet, drop and clock values are read straight from the wrapped WCNodeEntry, so they
 * always reflect the record currently held. UpdateEntity swaps that record, discards cached
 * validation results and raises PropertyChanged with an empty property name, which tells listeners
 * that any property may have changed.
 */
using TORLATIX.ValvaRia.MQ;
using TORLATIX.ValvaRia.MQData;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace TORLATIX.ValvaRia.SDK.GIS.Model
{
    public class NodeEntry : IGisObject, INotifyPropertyChanged
    {

        private WCNodeEntry _wcNodeEntry;
        private List<GisObjectValidationItem> _validationItems;

        public event PropertyChangedEventHandler PropertyChanged;

        public NodeEntry(WCNodeEntry wcNodeEntry)
        {
            _wcNodeEntry = wcNodeEntry;
        }


        public object ExternalItem { get; set; }
        public long ExternalItemId { get; set; }
        public Guid Id { get => _wcNodeEntry.NOE_PK; }
        public string Key { get => _wcNodeEntry.NOE_Key; }
        public bool Updated { get; set; }
        public bool RecalculationNeeded { get => _wcNodeEntry.RecalculationNeeded; set => _wcNodeEntry.RecalculationNeeded = value; }
        public string ShapeWKT { get; set; }
        public Infrastructure.ShapeWKT Shape { get; set; }
        public EntityType EntityType => EntityType.NodeEntry;
        public EntityType ParentType => EntityType.Node;

        public Guid ParentId => _wcNodeEntry.node_ref;

        public Guid SectionReference => _wcNodeEntry.section_ref;
        public bool IsInlet => _wcNodeEntry.typeEntry == "INL";
        public bool IsOutlet => _wcNodeEntry.typeEntry == "OUL";
        /// <summary>
        /// A missing NOE_Drop is reported as -1, not 0.
        /// </summary>
        public int Drop => _wcNodeEntry.NOE_Drop == null ? -1 : Convert.ToInt32(_wcNodeEntry.NOE_Drop.Value);
        public bool Visible => true;

        public List<GisObjectValidationItem> ValidationResult
        {
            get
            {
                // Built on first read: the list exists before UpdateValidationItems fills it, and
                // UpdateEntity resets it to null so the next read rebuilds it.
                if (_validationItems is null)
                {
                    _validationItems = new List<GisObjectValidationItem>();
                    UpdateValidationItems();
                }
                return _validationItems;
            }
        }

        /// <summary>
        /// -999 marks an unset value in both fields. clockPosition wins when set, otherwise
        /// bendClockH is used, and null comes back only when both are -999. For example,
        /// clockPosition 3 gives 3, and clockPosition -999 with bendClockH 4.5 gives 4.5.
        /// </summary>
        public double? BendClock
        {
            get
            {
                if (_wcNodeEntry.clockPosition == -999)
                {
                    if (_wcNodeEntry.bendClockH == -999.0)
                    {
                        return null;
                    }
                    return _wcNodeEntry.bendClockH;

                }
                return _wcNodeEntry.clockPosition;
            }
        }

        public int SortOrder => 0;

        public object GetValue(ShapeFieldDefinition fieldDef)
        {
            return _wcNodeEntry?[fieldDef.Key];
        }

        public void UpdateEntity(WCEntity entity)
        {
            _wcNodeEntry = entity as WCNodeEntry;
            _validationItems = null;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(string.Empty));
        }

        private void UpdateValidationItems()
        {
        }
    }
}

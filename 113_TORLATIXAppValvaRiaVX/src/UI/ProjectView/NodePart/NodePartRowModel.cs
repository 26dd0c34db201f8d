/*
 * Wraps one NODPART entity as a row for the part grids, exposing its fields through the
 * column-based GetValue and SetValue of EditModelBase. SetValue notices a change of NOP_Type and
 * raises PartTypeChanged, which the control reads on save to rebuild the edit columns before
 * clearing the flag. ToWCNodePart copies the current column values into a WCNodePart, then derives
 * its shape and validates it. Rows sort by NOP_SortOrder.
 */
using System;
using System.ComponentModel;
using TORLATIX.App.ValvaRia.VX.LOGIC;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model;
using TORLATIX.Core;
using TORLATIX.Core.UI.Infrastructure;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using System.Data;
using TORLATIX.ValvaRia.MQData;

namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.NodePart
{
    public class NodePartRowModel : 
        EditModelBase,
        INotifyPropertyChanged,
        IComparable,
        IComparable<NodePartRowModel>
    {
        private NODPART _nodePart;
        private NODE _node;
        /// <summary>
        /// Set when a new NOP_Type differs from the current one; stays true until
        /// ClearTypeChangeFlag is called.
        /// </summary>
        public bool PartTypeChanged { get; private set; }

        public NodePartRowModel(NODPART nodPart, ViewModelDataProvider dataProvider, bool isNew = false) :
            base (nodPart, dataProvider)
        {
            _nodePart = nodPart;
            IsNew = isNew;
        }

        #region Properties

        /// <summary>
        /// The row identity is the part's primary key, NOP_PK.
        /// </summary>
        public override Guid Id
        {
            get { return _nodePart.NOP_PK; }
        }

        public override bool MetaDB
        {
            get { return false; }
        }

        /// <summary>
        /// When a parent NODE is attached, it is added to the modified user-database objects so it
        /// is saved together with the part.
        /// </summary>
        public override EditModelChanges GetChanges()
        {
            EditModelChanges changes = base.GetChanges();

            if (_node != null)
            {
                changes.UserDBObjects[System.Data.Entity.EntityState.Modified].Add(_node);
            }

            return changes;
        }

        public override void Invalidate()
        {
        }

        public override object GetValue(GridColumnInfo column)
        {
            return base.GetValue(column);
        }

        /// <summary>
        /// The type check runs before base.SetValue, so it compares the old stored value with the
        /// new one.
        /// </summary>
        public override void SetValue(GridColumnInfo column, object value)
        {
            if (TypeChanged(column, value))
            {
                PartTypeChanged = true;
            }

            base.SetValue(column, value);
        }

        public void ClearTypeChangeFlag ()
         {
            PartTypeChanged = false;
         }

        private bool TypeChanged(GridColumnInfo column, object value)
        {
            // Only the column bound to NOP_Type counts; values are compared as strings, so "A" to
            // "B" or null to "A" is a change, while "A" to "A" is not.
            return  column.BoundColumn == (nameof(_nodePart.NOP_Type))
                && ((String)GetValue(column) != (String)value);

        }

        /// <summary>
        /// Replaces the wrapped entity and the base _entity together so both refer to the same
        /// object.
        /// </summary>
        public override void Update(object dataObject)
        {
            _nodePart = (NODPART)dataObject;
            _entity = _nodePart;
        }

        #endregion

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        public void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion

        #region NodePart specific methods

       

        internal WCNodePart ToWCNodePart()
        {
            WCNodePart wcModel = new WCNodePart();

            wcModel.NOP_PK = this.Id;
            wcModel.part_ref = this.Id; // part_ref corresponds with NOP_PK
            wcModel.NOP_Height = (Decimal?)GetValue(nameof(_nodePart.NOP_Height));
            // String fields stay null when the value is null and otherwise take its ToString form;
            // numeric fields are cast to their nullable types.
            wcModel.NOP_HoleShape = GetValue(nameof(_nodePart.NOP_HoleShape)) == null ? null : GetValue(nameof(_nodePart.NOP_HoleShape)).ToString();
            wcModel.NOP_Shape = GetValue(nameof(_nodePart.NOP_Shape)) == null ? null : GetValue(nameof(_nodePart.NOP_Shape)).ToString();
            wcModel.NOP_ClockPosition = (int?)GetValue(nameof(_nodePart.NOP_ClockPosition));
            wcModel.NOP_HoleDia = (Decimal?)GetValue(nameof(_nodePart.NOP_HoleDia));
            wcModel.NOP_HoleWidth = (Decimal?)GetValue(nameof(_nodePart.NOP_HoleWidth));
            wcModel.NOP_Type = GetValue(nameof(_nodePart.NOP_Type)) == null ? null : GetValue(nameof(_nodePart.NOP_Type)).ToString();
            wcModel.NOP_InsertType = GetValue(nameof(_nodePart.NOP_InsertType)) == null ? null : GetValue(nameof(_nodePart.NOP_InsertType)).ToString();
            wcModel.NOP_Concentricity = GetValue(nameof(_nodePart.NOP_Concentricity)) == null ? null : GetValue(nameof(_nodePart.NOP_Concentricity)).ToString();
            wcModel.NOP_Size1 = (Decimal?)GetValue(nameof(_nodePart.NOP_Size1));
            wcModel.NOP_Size2 = (Decimal?)GetValue(nameof(_nodePart.NOP_Size2));
            wcModel.NOP_SortOrder = (int?)GetValue(nameof(_nodePart.NOP_SortOrder));          
            // The shape is determined before Validate, because validation works from that shape.
            wcModel.DetermineShapeInternal();
            wcModel.Validate(); // at wcModel the depends on shape sizes are corrected.

            return wcModel;
        }

        #endregion

        #region IComparable..............................................................

        /// <summary>
        /// Null or a non-NodePartRowModel argument throws ArgumentException; otherwise the typed
        /// overload decides.
        /// </summary>
        public int CompareTo(Object obj)
        {
            if (obj == null || !(obj is NodePartRowModel))
            {
                throw new ArgumentException("Compared object must be of type SectionRowModel");
            }

            return CompareTo((NodePartRowModel)obj);
        }

        public int CompareTo(NodePartRowModel other)
        {
            // Convert.ToInt32 turns a null sort order into 0, so parts without one sort as 0.
            // Example: sort orders 2 and 5 give -1, and 5 and 5 give 0.
            int valueThis =  Convert.ToInt32(GetValue(nameof(_nodePart.NOP_SortOrder)));
            int valueOther = Convert.ToInt32(other.GetValue(nameof(_nodePart.NOP_SortOrder)));

            if (valueThis < valueOther)
            {
                return -1;
            }
            else if (valueThis == valueOther)
            {
                return 0;
            }
            else
            {
                return 1;
            }
        }

        #endregion
    }
}

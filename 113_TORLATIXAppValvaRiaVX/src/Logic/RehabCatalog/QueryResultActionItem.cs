/*
 * Pairs a QueryConditionResult with a set of position values. The object and inspection keys, type
 * and length are read through from the wrapped result on each access, while the POS_ values are
 * copied in once by a constructor. One constructor takes only a text and leaves Pk and every other
 * position value at its default; the other copies each value from a QueryActivityField. The POS_
 * setters are private, so after construction only edits to the shared wrapped result change what
 * this item reports.
 */
using System;
using TORLATIX.App.ValvaRia.VX.UI.RehabQueryBulderItems;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.RehabCatalog
{
    public class QueryResultActionItem
    {
        #region Fields

        private QueryConditionResult _resultItem;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Pk stays Guid.Empty and every other POS_ value stays null; resultItem is not checked
        /// here, so a null one throws NullReferenceException only later, when InspectionPk or an
        /// OBJ_ property is read.
        /// </summary>
        public QueryResultActionItem(string value, QueryConditionResult resultItem)
        {
            POS_Text1 = value;
            _resultItem = resultItem;
        }

        /// <summary>
        /// activityField is dereferenced at once and must not be null; its values are copied, so
        /// later assignments to its properties do not reach this item.
        /// </summary>
        public QueryResultActionItem(QueryActivityField activityField, QueryConditionResult resultItem)
        {
            Pk = activityField.Pk;
            POS_Text1 = activityField.Text1;
            POS_Text2 = activityField.Text2;
            POS_Text3 = activityField.Text3;
            POS_Quantity1 = activityField.Quantity1;
            POS_Unit = activityField.Unit;
            POS_Price1 = activityField.Price1;
            POS_Color = activityField.Color;
            POS_Type = activityField.Type;
            POS_ObjectType = activityField.ObjectType;
            POS_LengthType = activityField.LengthType;
            POS_DefaultLengthUnit = activityField.DefaultLengthUnit;
            POS_SortOrder = activityField.SortOrder;
            POS_SysData = activityField.SysData;
            POS_TimeStamp = activityField.TimeStamp;
            POS_WorkProc = activityField.WorkProc;
            POS_Position = activityField.Position;
            _resultItem = resultItem;
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Reads the wrapped result on every call rather than caching, so it reflects any later
        /// change to that result's INS_PK.
        /// </summary>
        public Guid InspectionPk
        {
            get { return _resultItem.INS_PK; }
        }

        public Guid OBJ_PK
        {
            get { return _resultItem.OBJ_PK; }
        }

        public string OBJ_Type
        {
            get { return _resultItem.OBJ_Type; }
        }

        public decimal? OBJ_Length
        {
            get { return _resultItem.OBJ_Length; }
        }

        /// <summary>
        /// Set only by the QueryActivityField constructor; the text-only constructor leaves it as
        /// Guid.Empty.
        /// </summary>
        public Guid Pk { get; }
        public string POS_Text1 { get; private set; }

        public string POS_Text2 { get; private set; }

        public string POS_Text3 { get; private set; }

        public decimal? POS_Quantity1 { get; private set; }

        public string POS_Unit { get; private set; }

        public decimal? POS_Price1 { get; private set; }

        public int? POS_Color { get; private set; }

        public string POS_Type { get; private set; }

        public long? POS_ObjectType { get; private set; }

        public string POS_LengthType { get; private set; }

        public string POS_DefaultLengthUnit { get; private set; }

        public int? POS_SortOrder { get; private set; }

        public decimal? POS_SysData { get; private set; }

        public DateTime? POS_TimeStamp { get; private set; }

        public string POS_WorkProc { get; private set; }

        public string POS_Position { get; private set; }

        #endregion Properties
    }
}

using System;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cityworks.Model
{
    /// <summary>
    /// Request body for creating a work order; unset nullable fields stay null in the request.
    /// </summary>
    public class CreateWorkOrder
    {

        #region parameters

        public string Address { get; set; }
        public string City { get; set; }
        public string Comments { get; set; }

        /// <summary>
        /// Represents a mapping of custom field identifiers to their corresponding string
        /// values.
        /// </summary>
        /// <remarks>The dictionary key typically corresponds to a unique identifier for a
        /// custom field, while the value contains the associated string data. This property
        /// may be used to store or retrieve user-defined fields in data-driven scenarios.</remarks>
        public Dictionary<int, string> CustomFieldValues { get; set; }

        /// <summary>
        /// Gets or sets the date associated with the first user-defined milestone or event.
        /// </summary>
        /// <remarks>This property represents a customizable date field, typically used to track a
        /// specific milestone or event as defined by the application. Setting this property to null
        /// indicates that no date has been assigned.</remarks>
        public DateTime? Date1 { get; set; }

        /// <summary>
        /// Gets or sets the optional second date value associated with the current instance.
        /// </summary>
        public DateTime? Date2 { get; set; }

        /// <summary>
        /// Gets or sets an optional date value for this instance.
        /// </summary>
        public DateTime? Date3 { get; set; }

        /// <summary>
        /// Gets or sets the date associated with this instance.
        /// </summary>
        public DateTime? Date4 { get; set; }

        /// <summary>
        /// Gets or sets the date associated with this instance.
        /// </summary>
        public DateTime? Date5 { get; set; }
        public string District { get; set; }
        public List<WorkOrderEntity> Entities { get; set; }

        /// <summary>
        /// Gets or sets the type of entity represented by this instance.
        /// </summary>
        public string EntityType { get; set; }
        /// <summary>
        /// Takes one of the WOExpenseType names.
        /// </summary>
        public string ExpenseType { get; set; } //MAINT	CIP

        /// <summary>
        /// Gets or sets a value indicating whether GIS data should be retrieved.
        /// </summary>
        public bool GetGisData { get; set; }
        public bool GroupEntities { get; set; }

        /// <summary>
        /// Gets or sets the date and time when the operation was initiated.
        /// </summary>
        public DateTime? InitiateDate { get; set; }
        public string InitiatedByApp { get; set; }
        /// <summary>
        /// Not nullable, so it is sent as 0 when unset.
        /// </summary>
        public int InitiatedBySid { get; set; }
        public List<int> InspectionIds { get; set; }
        public string Instructions { get; set; }
        public string Location { get; set; }
        public string MapPage { get; set; }
        public decimal? Num1 { get; set; }
        public decimal? Num2 { get; set; }
        public decimal? Num3 { get; set; }
        public decimal? Num4 { get; set; }
        public decimal? Num5 { get; set; }
        public string Priority { get; set; }
        public DateTime? ProjectedStartDate { get; set; }
        public int? ProjectSid { get; set; }
        /// <summary>
        /// Not nullable, so unset means false.
        /// </summary>
        public bool Reactive { get; set; }
        public int? RequestedBySid { get; set; }
        public List<int> RequestIds { get; set; }
        public string Shop { get; set; }
        /// <summary>
        /// Takes one of the WOStage names.
        /// </summary>
        public string Stage { get; set; } //PROPOSED ACTUAL
        public string Status { get; set; }
        public string StreetName { get; set; }
        public int? SubmitToSid { get; set; }
        public int? SupervisorSid { get; set; }
        public string Text1 { get; set; }
        public string Text10 { get; set; }
        public string Text11 { get; set; }
        public string Text12 { get; set; }
        public string Text13 { get; set; }
        public string Text14 { get; set; }
        public string Text15 { get; set; }
        public string Text16 { get; set; }
        public string Text17 { get; set; }
        public string Text18 { get; set; }
        public string Text19 { get; set; }
        public string Text2 { get; set; }
        public string Text20 { get; set; }
        public string Text3 { get; set; }
        public string Text4 { get; set; }
        public string Text5 { get; set; }
        public string Text6 { get; set; }
        public string Text7 { get; set; }
        public string Text8 { get; set; }
        public string Text9 { get; set; }
        public string TileNo { get; set; }
        public string WebServiceRequestId { get; set; }
        public int? WOCustFieldCatId { get; set; }
        public string WOTemplateId { get; set; }
        /// <summary>
        /// Coordinates are decimals.
        /// </summary>
        public decimal? X { get; set; }
        public decimal? Y { get; set; }
        public string Zip { get; set; }

        #endregion

    }
}

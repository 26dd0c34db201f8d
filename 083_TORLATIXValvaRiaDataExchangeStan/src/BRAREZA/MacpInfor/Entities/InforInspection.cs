using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure;
using System;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.MacpInfor.Entities
{
    /// <summary>
    /// One row of the manhole inspection export; each property is filled from the column named in
    /// its PacpName attribute.
    /// </summary>
    public class InforInspection
    {

        #region properties

        /// <summary>
        /// Gets or sets the manhole number.
        /// </summary>
        [PacpName("Manhole_Number")]
        public string ManholeNumber { get; set; }

        /// <summary>
        /// Gets or sets the mh use.
        /// </summary>
        [PacpName("MH_Use")]
        public string MhUse { get; set; }

        /// <summary>
        /// Gets or sets the access type.
        /// </summary>
        [PacpName("Access_Type")]
        public string AccessType { get; set; }

        /// <summary>
        /// Gets or sets the owner.
        /// </summary>
        [PacpName("Owner")]
        public string Owner { get; set; }

        /// <summary>
        /// Gets or sets the drainage area.
        /// </summary>
        [PacpName("Drainage_Area")]
        public string DrainageArea { get; set; }

        /// <summary>
        /// Gets or sets the city.
        /// </summary>
        [PacpName("City")]
        public string City { get; set; }

        /// <summary>
        /// Gets or sets the street.
        /// </summary>
        [PacpName("Street")]
        public string Street { get; set; }

        /// <summary>
        /// Gets or sets the location code.
        /// </summary>
        [PacpName("Location_Code")]
        public string LocationCode { get; set; }

        /// <summary>
        /// Gets or sets the location details.
        /// </summary>
        [PacpName("Location_Details")]
        public string LocationDetails { get; set; }

        /// <summary>
        /// Gets or sets the year built.
        /// </summary>
        [PacpName("Year_Built")]
        public string YearBuilt { get; set; }

        /// <summary>
        /// Gets or sets the year renewed.
        /// </summary>
        [PacpName("Year_Renewed")]
        public string YearRenewed { get; set; }

        /// <summary>
        /// Gets or sets the rim to invert.
        /// </summary>
        [PacpName("Rim_to_Invert")]
        public string RimToInvert { get; set; }

        /// <summary>
        /// Gets or sets the grade to invert.
        /// </summary>
        [PacpName("Grade_to_Invert")]
        public string GradeToInvert { get; set; }

        /// <summary>
        /// Gets or sets the rim to grade.
        /// </summary>
        [PacpName("Rim_to_Grade")]
        public string RimToGrade { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether surface type asphalt.
        /// </summary>
        [PacpName("Surface_Type_Asphalt")]
        public string SurfaceTypeAsphalt { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether surface type concrete pavement.
        /// </summary>
        [PacpName("Surface_Type_ConcretePavement")]
        public string SurfaceTypeConcretePavement { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether surface type concrete collar.
        /// </summary>
        [PacpName("Surface_Type_ConcreteCollar")]
        public string SurfaceTypeConcreteCollar { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether surface type grass dirt.
        /// </summary>
        [PacpName("Surface_Type_GrassDirt")]
        public string SurfaceTypeGrassDirt { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether surface type gravel.
        /// </summary>
        [PacpName("Surface_Type_Gravel")]
        public string SurfaceTypeGravel { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether surface type other.
        /// </summary>
        [PacpName("Surface_Type_Other")]
        public string SurfaceTypeOther { get; set; }

        /// <summary>
        /// Gets or sets the easting.
        /// </summary>
        [PacpName("Easting")]
        public string Easting { get; set; }

        /// <summary>
        /// Gets or sets the northing.
        /// </summary>
        [PacpName("Northing")]
        public string Northing { get; set; }
        

        /// <summary>
        /// Gets or sets the elevation.
        /// </summary>
        [PacpName("Elevation")]
        public string Elevation { get; set; }

        /// <summary>
        /// Gets or sets the coordiate system.
        /// </summary>
        [PacpName("Coordinate_System")]
        public string CoordiateSystem { get; set; }

        /// <summary>
        /// Gets or sets the gps accuracy.
        /// </summary>
        [PacpName("GPS_Accuracy")]
        public string GpsAccuracy { get; set; }

        /// <summary>
        /// Gets or sets the additional component info.
        /// </summary>
        [PacpName("AdditionalComponentInfo")]
        public string AdditionalComponentInfo { get; set; }

        /// <summary>
        /// Gets or sets the po number.
        /// </summary>
        [PacpName("PO_Number")]
        public string PoNumber { get; set; }

        /// <summary>
        /// Gets or sets the work order.
        /// </summary>
        [PacpName("WorkOrder")]
        public string WorkOrder { get; set; }

        /// <summary>
        /// Gets or sets the project.
        /// </summary>
        [PacpName("Project")]
        public string Project { get; set; }

        /// <summary>
        /// Gets or sets the media label.
        /// </summary>
        [PacpName("Media_Label")]
        public string MediaLabel { get; set; }

        /// <summary>
        /// Gets or sets the purpose.
        /// </summary>
        [PacpName("Purpose")]
        public string Purpose { get; set; }

        /// <summary>
        /// Gets or sets the category.
        /// </summary>
        [PacpName("Category")]
        public string Category { get; set; }

        /// <summary>
        /// Gets or sets the pre cleaning.
        /// </summary>
        [PacpName("Pre-Cleaning")]
        public string PreCleaning { get; set; }

        /// <summary>
        /// Gets or sets the date cleaned.
        /// </summary>
        [PacpName("Date_Cleaned")]
        public DateTime? DateCleaned { get; set; }

        /// <summary>
        /// Gets or sets the weather.
        /// </summary>
        [PacpName("Weather")]
        public string Weather { get; set; }

        /// <summary>
        /// Gets or sets the potential for runoff.
        /// />SurfaceInflow
        /// </summary>
        [PacpName("Potential_for_Runoff")]
        public string PotentialForRunoff { get; set; }

        /// <summary>
        /// Gets or sets the inspection status.
        /// />ProcessingState
        /// </summary>
        [PacpName("Inspection_Status")]
        public string InspectionStatus { get; set; }

        /// <summary>
        /// Gets or sets the evidence surcharge.
        /// </summary>
        [PacpName("Evidence_Surcharge")]
        public string EvidenceSurcharge { get; set; }

        /// <summary>
        /// Gets or sets the customer.
        /// </summary>
        [PacpName("Customer")]
        public string Customer { get; set; }

        /// <summary>
        /// Gets or sets the inspection id.
        /// </summary>
        [PacpName("InspectionID")]
        public string InspectionID { get; set; }

        /// <summary>
        /// Gets or sets the inspection level.
        /// </summary>
        [PacpName("InspectionLevel")]
        public string InspectionLevel { get; set; }

        /// <summary>
        /// Gets or sets the surveyed by.
        /// </summary>
        [PacpName("Surveyed_By")]
        public string SurveyedBy { get; set; }

        /// <summary>
        /// Gets or sets the certificate number.
        /// </summary>
        [PacpName("Certificate_Number")]
        public string CertificateNumber { get; set; }

        /// <summary>
        /// Gets or sets the sheet number.
        /// />SheetNumber
        /// </summary>
        [PacpName("Sheet_Number")]
        public string SheetNumber { get; set; }
        
        /// <summary>
        /// Gets or sets the date.
        /// />StartDate
        /// </summary>
        [PacpName("Date")]
        public DateTime? Date { get; set; }

        /// <summary>
        /// Gets or sets the time.
        /// StartTime
        /// </summary>
        [PacpName("Time")]
        public DateTime? Time { get; set; }

        /// <summary>
        /// Gets or sets the pressure value.
        /// />Pressure
        /// </summary>
        [PacpName("PressureValue")]
        public string PressureValue { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether is imperial.
        /// />IsImperial
        /// </summary>
        [PacpName("IsImperial")]
        public bool? IsImperial { get; set; }

        /// <summary>
        /// Gets or sets the additional info.
        /// </summary>
        [PacpName("Additional_Info")]
        public string AdditionalInfo { get; set; }

        #endregion
    }
}

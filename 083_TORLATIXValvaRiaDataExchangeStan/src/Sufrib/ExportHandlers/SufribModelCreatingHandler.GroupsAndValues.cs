using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Standards.Sufrib.Models;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Sufrib.ExportHandlers
{
	/// <summary>
	/// Handler which is responsible for parsing valvaria data to model <see cref="SufribModel"/> in order
	/// to export them to XML file in Sufrib format.
	/// </summary>
	public partial class SufribModelCreatingHandler : ModelCreatingHandler
	{
		#region Creating export

		/// <summary>
		/// Creates query for creating <see cref="ExprotedGroupModel"/> models and filling them with
		/// imformation from valvaria entities.
		/// </summary>
		/// <returns>List of models.</returns>
		private IEnumerable<ExprotedGroupModel> MakeExportGroupQuery()
		{
			var sectionInspectionList =
				m_model.Sections.Join(m_model.SectionInspections, section => section.OBJ_PK, secInsp => secInsp.INS_Section_FK,
					(section, secInsp) => NewExportedGroup(secInsp.INS_Job_FK, secInsp.INS_Purpose, secInsp.INS_Method, section.OBJ_City));
			var nodeInspectionList =
				m_model.Nodes.Join(m_model.NodeInspections, node => node.OBJ_PK, nodInsp => nodInsp.INS_Node_FK,
					(node, nodInsp) => NewExportedGroup(nodInsp.INS_Job_FK, nodInsp.INS_Purpose, nodInsp.INS_Method, node.OBJ_City));
			// Union compares ExprotedGroupModel instances, so duplicates collapse only as far as
			// that type defines equality.
			return sectionInspectionList.Union(nodeInspectionList)
				.OrderByDescending(x => x.ContractoRef)
				.ThenByDescending(x => x.ClientRef)
				.ThenByDescending(x => x.City)
				.ToList().GroupBy(x => new {x.JobRef, x.ReasonOfInspection, x.InspectionMethod}).Select(group => group.FirstOrDefault()).ToList();
		}

		/// <summary>
		/// A group is the inspections of one job with one reason and method of inspection, as the
		/// Sufrib import creates a job per group; its client and contractor are the job's "CLI" and
		/// "CON" participants.
		/// </summary>
		private ExprotedGroupModel NewExportedGroup(Guid? jobRef, string reason, string method, string city)
		{
			return new ExprotedGroupModel()
			{
				JobRef = jobRef,
				LocationRef = m_model.Jobs.Where(j => j.JOB_PK == jobRef).Select(j => j.JOB_Location_REF).FirstOrDefault(),
				ClientRef = GetJobParticipantRef(jobRef, "CLI"),
				ContractoRef = GetJobParticipantRef(jobRef, "CON"),
				ReasonOfInspection = reason,
				InspectionMethod = method,
				City = city
			};
		}

		private Guid? GetJobParticipantRef(Guid? jobRef, string type)
		{
			return m_model.Jobpxs.Where(x => x.JPX_Job_FK == jobRef)
				.Join(m_model.Participants.Where(p => p.P_Type == type), x => x.JPX_Participant_REF, p => (Guid?)p.P_PK, (x, p) => (Guid?)p.P_PK)
				.FirstOrDefault();
		}

		private static bool IsInGroup(ExprotedGroupModel group, Guid? jobRef, string reason, string method)
		{
			return group.JobRef == jobRef && group.ReasonOfInspection == reason && group.InspectionMethod == method;
		}
		#endregion

		#region Serializing with element creation
		/// <summary>
		/// Method which converting teh valvaria prefered code to Sufrib method inspection type code.
		/// </summary>
		/// <param name="mesType">Type of measurements in valvaria standart.</param>
		/// <returns>Code of Sufrib measurement type.</returns>
		private string GetMeasurementType(string mesType)
		{
			var result = string.Empty;
			switch (mesType)
			{
				case "INC":
					result = "A";
					break;
				case "TEM":
					result = "E";
					break;
				case "PRE":
					result = "D";
					break;
				default:
					result = "A";
					break;
			}
			return result;
		}

		/// <summary>
		/// Method which is calculating the average value of the measurement points, where each value
		/// is weighted by the distance to the next point and divided by the whole measured range.
		/// </summary>
		/// <param name="measurement">Valvaria measurement entity.</param>
		/// <returns>Measurement value from calculation.</returns>
		private decimal? GetAvarageToCalculateValue(SECMES measurement)
		{
			// Points are averaged in the order the query returns them; the X-weighting assumes
			// they come ascending by MP_X_Value, or the step widths can go negative.
			var measurements = m_model.MeasurementSectionPoints.Where(x => x.MP_Measurement_FK == measurement.MES_PK).ToList();
			// No points gives null, so the caller can tell an absent curve from a zero average.
			if (measurements.Count == 0) return null;
			decimal? calcValue = new decimal();
			// The last point only closes the range; its Y value is never weighted. Example: points
			// (0,2),(1,4),(3,6) give 2*1 + 4*2 = 10.
			for (int i = 0; i < measurements.Count -1; i++)
			{
				var y = measurements[i].MP_Y_Value;
				var xf = measurements[i].MP_X_Value;
				var xn = measurements[i + 1].MP_X_Value;
				calcValue = calcValue + (y * (xn - xf));
			}
			var xfirst = measurements.Select(x => x.MP_X_Value).First();
			var xlast = measurements.Select(x => x.MP_X_Value).Last();
			// For the example above the range is 3 - 0 = 3, so the result is 10 / 3.
			var calcRangle = xlast - xfirst;
			// A single point or equal first and last X yields 0 instead of a division by zero; a
			// null X anywhere also makes the sum or range null.
			if (calcRangle == null || calcRangle == 0)
				return 0;
			else
				return calcValue / calcRangle;
		}

		/// <summary>
		/// Method which is calculating the average value of the measurement points, where each value
		/// is weighted by the distance to the next point and divided by the whole measured range.
		/// </summary>
		/// <param name="measurement">Valvaria measurement entity.</param>
		/// <returns>Measurement value from calculation.</returns>
		private decimal? GetAvarageToCalculateValue(NODMES measurement)
		{
			// Same weighting as the section overload, read from node measurement points; the list
			// order must ascend by X here as well.
			var measurements = m_model.MeasurementNodePoints.Where(x => x.MP_Measurement_FK == measurement.MES_PK).ToList();
			if (measurements.Count == 0) return null;
			decimal? calcValue = new decimal();
			for (int i = 0; i < measurements.Count - 1; i++)
			{
				var y = measurements[i].MP_Y_Value;
				var xf = measurements[i].MP_X_Value;
				var xn = measurements[i + 1].MP_X_Value;
				calcValue = calcValue + (y * (xn - xf));
			}
			var xfirst = measurements.Select(x => x.MP_X_Value).First();
			var xlast = measurements.Select(x => x.MP_X_Value).Last();
			var calcRangle = xlast - xfirst;
			if (calcRangle == null || calcRangle == 0)
				return 0;
			else
				return calcValue / calcRangle;
		}

		/// <summary>
		/// Method which is returning the required value for the element. In general this method is for 
		/// providng only one number instad of array of numbers to create the media element.
		/// </summary>
		/// <param name="inspection">Node insepction <see cref="NODINSP"/>.</param>
		/// <returns>Required number necesery to bind the media element to specified node inspection.</returns>
		private string GetMediaNumber(NODINSP inspection)
		{
			// With photo media A, B or Z the photo reference is the single number for the media
			// element; any other value falls back to the video media field, not the video
			// reference.
			switch (inspection.INS_PhotoMedia)
			{
				case "A":
				case "B":
				case "Z":
					return inspection.INS_PhotoRef;
				default:
					return inspection.INS_VideoMedia;
			}
		}

		/// <summary>
		/// Simillar to <see cref="GetMediaNumber(NODINSP)"/> method wich returns only one number for the video element
		/// in the node inspection <see cref="NODINSP"/>.
		/// </summary>
		/// <param name="inspection">Node insepction <see cref="NODINSP"/>.</param>
		/// <returns>Required number necesery to bind the media element to specified node inspection.</returns>
		private string GetVideoNumber(NODINSP inspection)
		{
			// B media prefers the photo reference when one exists; any media other than A, B or Z
			// gives an empty string.
			if (inspection.INS_VideoMedia == "A" || inspection.INS_VideoMedia == "Z")
				return inspection.INS_VideoRef;
			else if (inspection.INS_VideoMedia == "B" && string.IsNullOrEmpty(inspection.INS_PhotoRef))
				return inspection.INS_VideoRef;
			else if (inspection.INS_VideoMedia == "B" && !string.IsNullOrEmpty(inspection.INS_PhotoRef))
				return inspection.INS_PhotoRef;
			else
				return string.Empty;
		}

		/// <summary>
		/// A dash or null means no value and is written empty.
		/// </summary>
		private string GetChar1ForNode(string char1)
		{
			switch(char1)
			{
				case "-":
				case null:
					return string.Empty;
				default:
					return char1;
			}
		}

		/// <summary>
		/// Null is not handled here and goes to SubstringSafe; values are cut to one character.
		/// </summary>
		private string GetChar2ForNode(string char2)
		{
			switch (char2)
			{
				case "-":
					return string.Empty;
				default:
					return char2.SubstringSafe(0, 1);
			}
		}

		/// <summary>
		/// Values are cut to the first two characters.
		/// </summary>
		private string GetChar3ForNode(string char3)
		{
			switch (char3)
			{
				case "-":
					return string.Empty;
				default:
					return char3.SubstringSafe(0, 2);
			}
		}

		/// <summary>
		/// Method which is returning the type code for continouos defects for the section.
		/// </summary>
		/// <param name="observation">Not validated section obseravtion.</param>
		/// <returns>String with code for coninouos defect type.</returns>
		private string GetContinousDefect(SECOBS observation)
		{
			// Only the first character of the code decides the type; null becomes a blank, which
			// falls to the empty default.
			var firstObserationCode1 =
				observation.OBS_CD_Code1 == null ? ' ' : observation.OBS_CD_Code1.FirstOrDefault();
			// A reversed observation swaps A and B, so the type stays relative to the inspection
			// direction.
			if(observation.OBS_ReverseInsp == -1)
			{
				switch (firstObserationCode1)
				{
					case 'A':
					case 'S':
						return "B";
					case 'B':
					case 'E':
					case 'F':
						return "A";
					default:
						return string.Empty;
				}
			}
			switch (firstObserationCode1)
			{
				case 'A':
				case 'S':
					return "A";
				case 'B':
				case 'E':
				case 'F':
					return "B";
				default:
					return string.Empty;
			}
		}

		/// <summary>
		/// Method which is returning the type code for continouos defects for the node.
		/// </summary>
		/// <param name="observation">Not validated node obseravtion.</param>
		/// <returns>String with code for coninouos defect type.</returns>
		private string GetContinousDefect(NODOBS observation)
		{
			var firstObserationCode1 =
				observation.OBS_CD_Code1 == null ? ' ' : observation.OBS_CD_Code1.FirstOrDefault();
			// Node observations have no reverse flag, so no swap is done.
			switch (firstObserationCode1)
			{
				case 'A':
				case 'S':
					return "A";
				case 'B':
				case 'E':
				case 'F':
					return "B";
				default:
					return string.Empty;
			}
		}

		/// <summary>
		/// Method used to convert the CD number from observations for sections and nodes.
		/// </summary>
		/// <param name="observation">Not validated observation <see cref="IObservation"/>.</param>
		/// <returns>String which is the CD number.</returns>
		private string GetContinousDefectNumber(IObservation observation)
		{
			// A single-character code has no number part and gives empty; otherwise everything
			// after the first character is the number, e.g. "A12" gives "12".
			if (observation.OBS_CD_Code1 != null && observation.OBS_CD_Code1.Length > 1)
				return observation.OBS_CD_Code1.Remove(0, 1);
			return string.Empty;
		}

		/// <summary>
		/// Method which is calculate the observation position from the section observation.
		/// That need to be done becouse when note is in the reverse direction the value of position
		/// is negative nunber. So we need to always calculate F posution.
		/// </summary>
		/// <param name="section">Specified section for which the <see cref="SECOBS"/> belong.</param>
		/// <param name="observation">Requried observartion.</param>
		/// <returns>Positive number of section position.</returns>
		private decimal? GetSectionObservationPosition(SECTION section, SECOBS observation)
		{
			// Reversed observations are measured from the far end; for length 50 and distance 12
			// the position is 38. A null length or distance gives null.
			if (observation.OBS_ReverseInsp == -1) return section.OBJ_Length - observation.OBS_Distance;
			return observation.OBS_Distance;
		}

		/// <summary>
		/// Method which is generating Sufrib inspection direction for aopropriate valvaria SecInsp.
		/// </summary>
		/// <param name="insInspectionDir">Insepction direction need to be 1 or 2 in order to parse correct.</param>
		/// <returns>String determing the Sufrib direction.</returns>
		private string GetInspectionDir(int? insInspectionDir)
		{
			// Only 1 and 2 map to a direction; null or any other value gives an empty string.
			if (insInspectionDir != null)
			{
				switch (insInspectionDir)
				{
					case 1:
						return "A";
					case 2:
						return "B";
				};
				return string.Empty;
			}
				
			return string.Empty;
		}

		/// <summary>
		/// Method which is generating types of obseravtion direction based on Sufrib defintion for section.
		/// </summary>
		private string GetObservationInspectionDir(SECINSP inspection, SECOBS observation)
		{
			// The reverse flag flips the inspection direction: direction 1 reversed is written 2,
			// direction 2 reversed is written 1.
			if (inspection.INS_InspectionDir == 1 && observation.OBS_ReverseInsp == -1)
				return "2";
			else if (inspection.INS_InspectionDir == 1)
				return "1";
			else if (inspection.INS_InspectionDir == 2 && observation.OBS_ReverseInsp == -1)
				return "1";
			else if (inspection.INS_InspectionDir == 2)
				return "2";
			// An inspection direction other than 1 or 2 gives an empty string whatever the
			// observation flag.
			return string.Empty;
		}

		/// <summary>
		/// Method which is formating the two values of coordinated based on two decimal points
		/// and with culture inveriant dot as separator.
		/// </summary>
		/// <param name="x">x coordinate value.</param>
		/// <param name="y">y coordinate value.</param>
		/// <returns>String with two decimal points separtor by "/".</returns>
		private string FormatCoordinateXY(double x, double y)
		{
			// The invariant culture keeps the dot separator on any system; 12.345 and 7 become
			// "12.35/7.00".
			return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:0.00}/{1:0.00}", x, y);
		}
		/// <summary>
		/// See at <see cref="FormatCoordinateXY(double, double)"/>
		/// </summary>
		private string FormatCoordinateXY(decimal x, decimal y)
		{
			return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:0.00}/{1:0.00}", x, y);
		}

		/// <summary>
		/// Method which is returning the point from the node reference number.
		/// </summary>
		/// <param name="nodeRef">Guid node reference number, which need to correspond to the node</param>
		private Point3D? GetPointFromNodeRef(Guid? nodeRef)
		{
			if (nodeRef == null) return null;
			// SingleOrDefault throws if two nodes share the key.
			var node = m_model.Nodes.SingleOrDefault(x => x.OBJ_PK == nodeRef);
			if (node == null)
				return null;
			// Only the first point of the parsed shape is returned; an empty shape gives the
			// default Point3D? value, null.
			var shapewkt = ShapeWKT.Parse(node.OBJ_Shape_WKT);
			if (shapewkt == null) return null;
			return shapewkt.Points.FirstOrDefault();
		}
		#endregion
	}
}

namespace TORLATIX.ValvaRia.GraphDrawing.Model;

using System;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Standards;

/// <summary>
///  Simple Section Observation for the use in the Graph Drawing Api that has no EF dependency.
///  <seealso cref="SECOBS"/>
/// </summary>
public class SectionObservation
{
    /// <summary>
    ///  Gets or sets the Id of the observation (the database primary key).
    /// </summary>
    public Guid Id { get; set; }

    public string Code { get; set; }

    public decimal Distance { get; set; }

    public CodeTypeFlag TypeFlags { get; set; }

    public ContinousDefectCode ContinousCode { get; set; }

    public int ContnousDefectNumber { get; set; }

    public int ClockPos { get; set; }

    public Guid SectionRef { get; set; }

    public int SortOrder { get; set; }

    /// <summary>
    ///  Gets or sets the Text of the observation.
    /// </summary>
    public string Observation { get; set; }

    public int? ReverseInspection { get; set; }

    /// <summary>
    ///  Gets or sets the length of the observation in meters.
    ///  For example: A crack could have a length of 0.2m.
    ///  Another length example: 17 centi meter (0.17m). The inspector reports with seldom accuracy.
    /// </summary>
    public decimal Length { get; set; }

    public Guid CodeClassRef { get; set; }

    public SectionObservation()
    {

    }

    /// <summary>
    /// Copy constructor that copies all values to a new class.
    /// </summary>
    /// <param name="obs">Observation that should be copied.</param>
    public SectionObservation(SectionObservation obs)
    {
        Id = obs.Id;
        Code = obs.Code;
        Distance = obs.Distance;
        TypeFlags = obs.TypeFlags;
        ContinousCode = obs.ContinousCode;
        ContnousDefectNumber = obs.ContnousDefectNumber;
        ClockPos = obs.ClockPos;
        SectionRef = obs.SectionRef;
        SortOrder = obs.SortOrder;
        Observation = obs.Observation;
        ReverseInspection = obs.ReverseInspection;
        Length = obs.Length;
        CodeClassRef = obs.CodeClassRef;
    }
}

public static class SECOBSToSectionObservationExtension
{
    public static SectionObservation ToSectionObservation(this SECOBS obs)
    {
        // Only code2 "1" (start) and "9" (end) count as continuous; a number is parsed only for
        // these.
        ContinousDefectCode cType;
        int cNumber = 0;
        switch (obs.OBS_CD_Code2)
        {
            case "1":
                cType = ContinousDefectCode.Start;
                break;
            case "9":
                cType = ContinousDefectCode.End;
                break;
            default:
                cType = ContinousDefectCode.None;
                break;
        }

        if (cType != ContinousDefectCode.None)
        {
            // The first character of Code1 is skipped as the letter; the rest is read as the
            // number. "A12" gives 12, and an unreadable tail leaves 0.
            if (obs.OBS_CD_Code1?.Length > 1)
            {
                int.TryParse(obs.OBS_CD_Code1.Substring(1), out cNumber);
            }
        }

        return new SectionObservation{
            Id = obs.OBS_PK,
            ClockPos = obs.OBS_ClockPos1 ?? 0,
            Code = obs.OBS_OpCode ?? obs.OBS_SortOrder?.ToString(),
            Distance = obs.OBS_Distance ?? 0,
            Observation = obs.OBS_Observation,
            ReverseInspection = obs.OBS_ReverseInsp,
            SectionRef = obs.OBS_LateralSection_REF ?? Guid.Empty,
            TypeFlags = (CodeTypeFlag)(obs.OBS_CodeTypeFlags ?? 0),
            SortOrder = obs.OBS_SortOrder ?? 0,
            ContinousCode = cType,
            ContnousDefectNumber = cNumber,
            CodeClassRef = obs.OBS_Class_REF ?? Guid.Empty,
        };
    }
}

/*
 * Turns the WELLATOR import sections in the context's standard model into database entities in the
 * context's import model, as one step of a handler chain. HandleRequestInternal first checks the
 * standard name, that the standard model exists with at least one import section, and that the
 * import model is present, and only then maps. The mapping reads both models from the context
 * again. It adds one job and one project, then per section adds two nodes, a section line and an
 * inspection. These are tied to each other and to the job and project through freshly generated
 * Guid keys, not through lookups of existing rows.
 */
using System;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Exchange.WELLATOR.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using System.Globalization;
using TORLATIX.Data;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.WELLATOR.ImportHandlers
{
  /// <summary>
  /// Maps WELLATOR import sections into the database model as one job, one project and, per section,
  /// two nodes, a section and an inspection.
  /// </summary>
  internal class WellatorVxModelMappingHandler : VxModelMappingHandler
  {
    public WellatorVxModelMappingHandler(DataExchangeHandler successor)
      : base(successor)
    {
    }

    protected override void HandleRequestInternal(DataExchangeContext context)
    {
      // Each check throws before anything is added to the import model, so a rejected request
      // leaves the import model unchanged by this step.
      EnsureStandardIsValid(context, "WELLATOR");

      WellatorStandardModel standardModel = context.GetStandardModel<WellatorStandardModel>();
      EnsureModelHasData(standardModel);

      ValvariaModelImport valvariaModel = context.GetValvariaModel<ValvariaModelImport>();
      EnsureValvariaModelNotNull(valvariaModel);

      MapStandardModelToValvariaModel(context);
    }

    private void MapStandardModelToValvariaModel(DataExchangeContext context)
    {
      WellatorStandardModel standardModel = context.GetStandardModel<WellatorStandardModel>();
      ValvariaModelImport valvariaModel = context.GetValvariaModel<ValvariaModelImport>();

      JOB job = CreateProjectJob(context);
      valvariaModel.Jobs.Add(job);

      PROJECT project = CreateProject(context);
      valvariaModel.Projects.Add(project);

      // Nodes are not shared between sections: a node key that appears in two sections yields two
      // separate NODE rows with different Guids.
      foreach (SectionTvWellator importSection in standardModel.ImportSections)
      {
        // Each point is null when either of its coordinates is missing, and the node then gets a
        // null shape.
        string upstreamWktPoint = MapFromPointShape(importSection);
        string downstreamWktPoint = MapToPointShape(importSection);

        NODE fromNode = MapFromNode(importSection);
        fromNode.OBJ_Shape_WKT = upstreamWktPoint;
        fromNode.OBJ_Project_FK = project.PRJ_PK;
        valvariaModel.Nodes.Add(fromNode);

        NODE toNode = MapToNode(importSection);
        toNode.OBJ_Shape_WKT = downstreamWktPoint;
        toNode.OBJ_Project_FK = project.PRJ_PK;
        valvariaModel.Nodes.Add(toNode);

        SECTION section = MapSection(importSection);
        section.OBJ_Project_FK = project.PRJ_PK;
        section.OBJ_FromNode_REF = fromNode.OBJ_PK;
        section.OBJ_ToNode_REF = toNode.OBJ_PK;
        // The downstream point is passed before the upstream point.
        section.OBJ_Shape_WKT = ShapeWKT.GetWKTStringFromPoints(downstreamWktPoint, upstreamWktPoint, WKTType.LINESTRING, MeasurementType.Observations);
        valvariaModel.Sections.Add(section);

        // Catalog and template come from the import model's defaults, not from the WELLATOR
        // record.
        SECINSP inspection = MapInspection(importSection, valvariaModel);
        inspection.INS_Section_FK = section.OBJ_PK;
        inspection.INS_Job_FK = job.JOB_PK;
        valvariaModel.SectionInspections.Add(inspection);
      }
    }

    /// <summary>
    /// The to-node key is characters 8 to 15 of the section name, e.g. "ABCDEFGH12345678" gives
    /// "12345678".
    /// </summary>
    private NODE MapToNode(SectionTvWellator importSection)
    {
      NODE toNode =
        new NODE
        {
          OBJ_PK = Guid.NewGuid(),
          OBJ_Type = "NOD",
          OBJ_Key = importSection.SectionName.SubstringSafe(8, 8)
        };
      return toNode;
    }

    /// <summary>
    /// The from-node key is the first eight characters of the section name, e.g. "ABCDEFGH12345678"
    /// gives "ABCDEFGH".
    /// </summary>
    private NODE MapFromNode(SectionTvWellator importSection)
    {
      NODE fromNode =
        new NODE
        {
          OBJ_PK = Guid.NewGuid(),
          OBJ_Type = "NOD",
          OBJ_Key = importSection.SectionName.SubstringSafe(0, 8)
        };
      return fromNode;
    }

    /// <summary>
    /// The null check must come first, otherwise reading ImportSections would throw a
    /// NullReferenceException instead of this message.
    /// </summary>
    private static void EnsureModelHasData(WellatorStandardModel standardModel)
    {
      if (standardModel == null)
      {
        throw new InvalidOperationException("No data to process. There is no standard model.");
      }

      if (standardModel.ImportSections.Count == 0)
      {
        throw new InvalidOperationException("No data to process. There is no import section.");
      }
    }

    private SECINSP MapInspection(
      SectionTvWellator importSection,
      ValvariaModelImport model)
    {
      // Type and direction are fixed: every inspection is "TVI" with direction 1, whatever the
      // record's own fields hold.
      return
        new SECINSP
        {
          INS_PK = Guid.NewGuid(),
          INS_Purpose = importSection.Purpose,
          INS_Demand = importSection.Demand,
          INS_Type = "TVI",
          INS_InspectionDir = 1,
          INS_Catalog_REF = model.DefaultSecCatalogId,
          INS_Template_REF = model.DefaultSecTemplateId
        };
    }

    /// <summary>
    /// Both coordinates must be present; the long values are formatted invariantly, e.g. X 3456789
    /// becomes "3456789".
    /// </summary>
    private string MapToPointShape(SectionTvWellator importSection)
    {
      return importSection.DownstreamPointX.HasValue &&
             importSection.DownstreamPointY.HasValue
        ? ShapeWKTHelper.ToWKTPoint(
            importSection.DownstreamPointX.Value.ToString(
              CultureInfo.InvariantCulture),
            importSection.DownstreamPointY.Value.ToString(
              CultureInfo.InvariantCulture),
            string.Empty,
            string.Empty)
        : null;
    }

    private string MapFromPointShape(SectionTvWellator importSection)
    {
      return importSection.UpstreamPointX.HasValue &&
             importSection.UpstreamPointY.HasValue
        ? ShapeWKTHelper.ToWKTPoint(
            importSection.UpstreamPointX.Value.ToString(
              CultureInfo.InvariantCulture),
            importSection.UpstreamPointY.Value.ToString(
              CultureInfo.InvariantCulture), 
            string.Empty,
            string.Empty)
        : null;
    }

    /// <summary>
    /// A nullable field with no value gives an empty string through ToString(), so missing keys are
    /// stored as "" rather than null.
    /// </summary>
    private static SECTION MapSection(SectionTvWellator importSection)
    {
      SECTION section =
        new SECTION
        {
          OBJ_PK = Guid.NewGuid(),
          OBJ_Key = importSection.SectionName,
          OBJ_Type = "SEC",
          OBJ_Ownership = importSection.Owner.ToString(),
          OBJ_ProtectionArea = importSection.ProtectionArea.ToString(),
          OBJ_Number = importSection.Number.ToString(),
          OBJ_AssetNumber = importSection.AssetNumber,
          OBJ_Street = importSection.StreetName,
          OBJ_StreetKey = importSection.StreetKey.ToString(),
          OBJ_CommunityKey = importSection.CommunityKey.ToString(),
          OBJ_DistrictKey = importSection.DistrictKey.ToString(),
          OBJ_Unit = "mm"
        };
      return section;
    }

    /// <summary>
    /// Same as the base job, except that it is tagged with the WELLATOR standard code.
    /// </summary>
    protected override JOB CreateProjectJob(DataExchangeContext context, int jobCount = 0)
    {
      // The base fills the job; only the standard code is overwritten afterwards.
      JOB job = base.CreateProjectJob(context, jobCount);
      job.JOB_DefStandard = "WELLATOR";
      return job;
    }
  }
}

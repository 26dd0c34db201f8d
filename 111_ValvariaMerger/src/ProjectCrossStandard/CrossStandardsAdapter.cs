/*
 * Adapts the template library's cross-standards service to the merger's own interface. It decides
 * whether the default templates of target and source projects can be merged. Each merger
 * TemplateInfo is converted into the library's CatalogTemplateInfo, and every target/source pair
 * is checked against the service.
 */
using System.Collections.Generic;
using System.Linq;

namespace Valvaria.Merger.ProjectCrossStandard;

public class CrossStandardsAdapter : ICrossStandardsService
{
    private readonly TORLATIX.ValvaRia.Template.CrossStandards.Service.ICrossStandardsService _crossStandardsService;

    public CrossStandardsAdapter(TORLATIX.ValvaRia.Template.CrossStandards.Service.ICrossStandardsService crossStandardsService)
    {
        _crossStandardsService = crossStandardsService;
    }

    public bool IsCrossStandardMergeValid(List<ProjectTemplateValidator.TemplateInfo> targetTemplates, List<ProjectTemplateValidator.TemplateInfo> sourceTemplates)
    {
        // When both lists are null or empty there is nothing to compare, so the merge is allowed
        // even without a service.
        if(!(targetTemplates?.Count > 0) && !(sourceTemplates?.Count > 0))
        {
            return true;
        }
        // With no service, any non-empty input is rejected.
        if(this._crossStandardsService == null)
        {
            return false;
        }
        // A null list is treated as an empty list.
        var targetTemplateInfos = (targetTemplates ?? Enumerable.Empty<ProjectTemplateValidator.TemplateInfo>())
            .Select(GetCrossStandardsTemplateInfo);
        var sourceTemplateInfos = (sourceTemplates ?? Enumerable.Empty<ProjectTemplateValidator.TemplateInfo>())
            .Select(GetCrossStandardsTemplateInfo);

        // Cartesian product: 2 target and 3 source templates give 6 relation checks. Any single
        // NotEqual rejects the merge. If one side is empty, the product is empty and All returns
        // true.
        return targetTemplateInfos
            .SelectMany(target => sourceTemplateInfos, (target, source) => new { target, source })
            .All(pair => _crossStandardsService.GetCrossStandardRelation(pair.target, pair.source) != TORLATIX.ValvaRia.Template.CrossStandards.Model.CatalogTemplateRelation.NotEqual);
    }

    /// <summary>
    /// Copies the six section, lateral and node template and catalog references field for field.
    /// </summary>
    private TORLATIX.ValvaRia.Template.CrossStandards.CatalogTemplateInfo GetCrossStandardsTemplateInfo(
        ProjectTemplateValidator.TemplateInfo templateInfo)
    {
        return new TORLATIX.ValvaRia.Template.CrossStandards.CatalogTemplateInfo()
        {
            SectionTemplateId = templateInfo.JOB_DefSectionTpl_REF,
            SectionCatalogId = templateInfo.JOB_DefSectionCat_REF,
            LateralTemplateId = templateInfo.JOB_DefLateralTpl_REF,
            LateralCatalogId = templateInfo.JOB_DefLateralCat_REF,
            NodeTemplateId = templateInfo.JOB_DefNodeTpl_REF,
            NodeCatalogId = templateInfo.JOB_DefNodeCat_REF
        };
    }
}

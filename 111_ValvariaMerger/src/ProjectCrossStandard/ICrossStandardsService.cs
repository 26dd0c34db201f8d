/*
 * Merger-side contract that decides whether a target's and a source's template lists may be merged
 * together.
 */
using System.Collections.Generic;
using static Valvaria.Merger.ProjectTemplateValidator;

namespace Valvaria.Merger.ProjectCrossStandard;

public interface ICrossStandardsService
{
    bool IsCrossStandardMergeValid(List<TemplateInfo> targetTemplates, List<TemplateInfo> sourceTemplates);
}

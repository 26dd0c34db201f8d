/*
 * Checks that each row has a related row in the referenced layer and, when RelationFieldRequired
 * is set, that the related row's LayerRelationField is filled. It first confirms that Check.Layer
 * exists and that RelationField and LayerRelationField exist on the test and referenced layers.
 * Each failed check returns the level of the error row just added.
 */
using System.Collections.Generic;
using System.Linq;

using TORLATIX.GISValidator.Helpers;
using TORLATIX.GISValidator.Model;

namespace TORLATIX.GISValidator.RuleHandlers;

internal class FieldValueMatchRelatedShapeField : BaseRuleHandler
{
    protected override ValidationResultFlags ValidateRule(ValidationContext validationContext, List<ValidationResultRow> output, List<dynamic> currentRow)
    {
        ValidationResultFlags result = ValidationResultFlags.Ok;
        var layer = validationContext.TestLayer;

        if (!ValidateMissingLayer(validationContext, output, validationContext.Rule.Check.Layer))
        {
            return output.Last().Level;
        }

        if (!ValidateRelationFieldIsCorrect(validationContext, output))
        {
            return output.Last().Level;
        }

        if (!ValidateLayerRelationFieldIsCorrect(validationContext, output))
        {
            return output.Last().Level;
        }

        // GetRelatedRows matches Field against LayerField after applying the relation
        // preconditions, and a row with no match fails.
        var relatedRows = GetRelatedRows(validationContext, currentRow);
        var referencedLayer = GetReferencedLayer(validationContext);

        if (relatedRows.Count < 1)
        {
            return OnValidationFailed(validationContext, output, currentRow);
        }

        // Only the first related row is inspected, even when several match.
        var relatedObj = GetValueFromRow(validationContext.Rule.Check.LayerRelationField, referencedLayer, relatedRows[0]);

        // If we have no link and this is a required constraint
        if (validationContext.Rule.Check.RelationFieldRequired
            && string.IsNullOrEmpty(relatedObj))
        {
            return OnValidationFailed(validationContext, output, currentRow);
        }

        return result;
    }
}

/*
 * Copies the conditions of a filter query that target job position columns, recognised by their
 * column prefix, into a separate query definition.
 */
using System;
using System.Linq;

namespace TORLATIX.ValvaRia.Database.Filter
{
  public static class VxFilterExtensions
  {
    public static VXFilterQueryDefinition GetJobPosQueryDefinition(this VXFilterQueryDefinition queryDefinition)
    {
      // Null definitions, null condition lists and null column names are tolerated and simply
      // match nothing.
      var jobPosConditions = queryDefinition?.Conditions?.Where(t =>
          (t.Column?.StartsWith("POS_") ?? false) ||
          (t.Column?.StartsWith("V_POS_") ?? false) ||
          (t.Column?.StartsWith("WP_") ?? false) ||
          (t.Column?.StartsWith("WG_") ?? false)
      )?.ToList();

      // No input or no match gives null; otherwise only Conditions is set and every other property
      // keeps its default.
      if (jobPosConditions?.Count > 0)
      {
        return new VXFilterQueryDefinition
        {
          Conditions = jobPosConditions,
        };
      }

      return null;
    }
  }
}

namespace TORLATIX.ValvaRia.Template.Conversion;

/// <summary>
/// Provides methods to convert between <see cref="TemplateViewKind"/> and its string representation.
/// </summary>
internal static class ViewTypeConversion
{
    /// <summary>
    /// Converts a <see cref="TemplateViewKind"/> to its corresponding string code.
    /// </summary>
    /// <param name="viewKind">The view kind to convert.</param>
    /// <returns>The string code representing the view kind, or <c>null</c> if the view kind is unitialized or default.</returns>
    public static string Convert(TemplateViewKind viewKind)
    {
        // Every kind other than Detail and List, including Unknown, is stored as null.
        switch (viewKind)
        {
            case TemplateViewKind.Detail:
                return "DET";

            case TemplateViewKind.List:
                return "GRD";
        }
        return null;
    }

    /// <summary>
    /// Converts a string code to its corresponding <see cref="TemplateViewKind"/>.
    /// </summary>
    /// <param name="type">The string code representing the column type.</param>
    /// <returns>The corresponding <see cref="TemplateViewKind"/>. If the string code is not recognized, it returns <see cref="TemplateViewKind.Unknown"/>.</returns>
    public static TemplateViewKind Convert(string type)
    {
        // Matching is exact and case-sensitive; null or an unknown code gives Unknown.
        switch (type)
        {
            case "GRD":
                return TemplateViewKind.List;

            case "DET":
                return TemplateViewKind.Detail;
        }
        return TemplateViewKind.Unknown;
    }
}

/*
 * An AvalonEdit line colorizer that draws every occurrence of a fixed set of database table names
 * in semi-bold. It keeps the font family, style and stretch of the text it changes.
 */
using System.Linq;
using System.Windows;
using System.Windows.Media;
using ICSharpCode.AvalonEdit.Rendering;

namespace Valvaria.Merger.App.Features.LogViewer;

internal class ColorizeDatabaseTables : DocumentColorizingTransformer
{
    /// <summary>
    /// The names come from one comma-separated literal that contains escaped line breaks and
    /// indentation. Trim after Split removes that whitespace, so "\r\n            JOBPOSSTAT"
    /// becomes "JOBPOSSTAT"; without it such names would never match.
    /// </summary>
    private readonly string[] _tableNames = (
            "DOCU,DOCUX,GEOAREA,GEOAREAASSET,GEOOBJ,GEOOBJX,JOB,JOBGPX,JOBHIST,JOBINVCOST,JOBINVOICE,JOBINVPOS,JOBOBJX,JOBPOS,JOBPOSATTR,JOBPOSCOST,JOBPOSEXT,JOBPOSMM,\r\n            JOBPOSSTAT,JOBPROX,JOBPX,JOBREPCOST,JOBREPORT,JOBREPPOS,JOBREPSTAT,JOBVAR,LOCATION,NODATTR,NODBLDG,NODE,NODENTRY,NODHIST,NODINSP,NODMES,NODMP,NODOBS,NODOBSMM,NODPART,\r\n            NODPX,NODREP,NODSOC,NODSTAT,POINT,PROJECT,PROJECTPX,PROJHIST,SECATTR,SECHIST,SECINSP,SECMES,SECMP,SECOBS,SECOBSMM,SECPX,SECREP,SECSOC,SECSTAT,SECTION,TAPX,TECHASST,USRCLASS,\r\n            USRCOL,USRCOLCOND,USRCOLEXT,USRLIST,USRLOG,USRSYMBOL,USRTPL,USRTRASH,USRVAR,USRVER,\r\n\r\n            CONTACT,COSTPOS,DIRECTORY,EQINTX,EQOPX,EQSENS,EQSPSX,EQUIPMENT,INTERFACE,METACLASS,METACOL,METAIDX,METALOG,METAOBJ,METATRASH,METAVER,METHODGROUP,MGMGX,\r\n            MGSMX,OPERATOR,PACKER,PARTHIST,PARTICIPANT,PITSTD,PROPERTY,PROPX,REATX,REHABATTR,REHABILITATION,SINGLEMETHOD,SMCPX,SMDGX,TAX,TOFP,WGEQX,\r\n            WGOPX,WGWPX,WORKGROUP,WORKPROC"
        ).Split(',')
        .Select(x => x.Trim())
        .ToArray();

    /// <inheritdoc />
    protected override void ColorizeLine(ICSharpCode.AvalonEdit.Document.DocumentLine line)
    {
        var lineStartOffset = line.Offset;
        var text = CurrentContext.Document.GetText(line);

        // The search is a plain substring search using string.IndexOf with the current culture,
        // not a whole-word match. "JOB" therefore also marks the start of "JOBPOS", and "DOCU" the
        // start of "DOCUX". Overlapping ranges just get the same weight applied again.
        for (var index = 0; index < _tableNames.Length; index++)
        {
            var tableNameToColor = _tableNames[index];

            var startIndex = 0;
            int indexOf;

            while ((indexOf = text.IndexOf(tableNameToColor, startIndex)) != -1)
            {
                // The search resumes after the match just found. In "JOB JOB" the name is found at
                // 0, the search continues from 3 and finds 4, then continues from 7 and finds
                // nothing.
                startIndex = indexOf + tableNameToColor.Length;
                // IndexOf returns positions within the line text, so the line's document offset is
                // added to get the document offsets that ChangeLinePart expects.
                ChangeLinePart(lineStartOffset + indexOf, lineStartOffset + startIndex, ColorizePartWithTableName);
            }
        }
    }

    /// <summary>
    /// Rebuilds the typeface with SemiBold as the only changed value.
    /// </summary>
    private void ColorizePartWithTableName(VisualLineElement element)
    {
        var previousTypeface = element.TextRunProperties.Typeface;

        element.TextRunProperties.SetTypeface(new Typeface(previousTypeface.FontFamily, previousTypeface.Style,
            FontWeights.SemiBold, previousTypeface.Stretch));
    }
}

using System;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.Database.Model
{
    /// <summary>
    /// Bit flags, so several media options can be combined.
    /// </summary>
    [Flags]
    public enum MediaFilesOptions
    {
        ExportImportMediaFiles = 0x01,
        DoNotCopyMediaFiles = 0x02,
        SkipMediaFiles = 0x04,

        // the names the import/export wizard and the exchange's BLL use: no choice, copied, left in
        // place (only their data), left out; IgnoreExceptVideo is an own value no caller selects
        None = 0,
        Copied = ExportImportMediaFiles, USE_MOST_EFFICIENT_COPY_METHOD = ExportImportMediaFiles,
        CopyToMediaPath = ExportImportMediaFiles, RENAME = ExportImportMediaFiles,
        SkipCopying = DoNotCopyMediaFiles, FromSourceProject = DoNotCopyMediaFiles, UseSourcePath = DoNotCopyMediaFiles,
        Excluded = SkipMediaFiles, IgnoreMedia = SkipMediaFiles, OnlyMetaData = SkipMediaFiles,
        IgnoreExceptVideo = 0x08
    }

    /// <summary>
    /// Each combined member is the bitwise OR of single-tab flags, e.g. sections plus nodes is 1 |
    /// 4 = 5.
    /// </summary>
    [Flags]
    public enum LimitExportDataIntoSeparateData
    {
        None = 0,
        ExportSectionsIntoSeparateData = 1,
        ExportLateralsIntoSeparateData = 2,
        ExportNodesIntoSeparateData = 4,
        ExportSectionsAndLateralsIntoSeparateData = ExportSectionsIntoSeparateData | ExportLateralsIntoSeparateData,
        ExportSectionsAndNodesIntoSeparateData = ExportSectionsIntoSeparateData | ExportNodesIntoSeparateData,
        ExportLateralsAndNodesIntoSeparateData = ExportLateralsIntoSeparateData | ExportNodesIntoSeparateData,
        ExportSectionsAndLateralsAndNodesIntoSeparateData = ExportSectionsIntoSeparateData | ExportLateralsIntoSeparateData | ExportNodesIntoSeparateData
    }

    /// <summary>
    /// Same bit layout as LimitExportDataIntoSeparateData, so ExportAll is 1 | 2 | 4 = 7, and None
    /// (0) exports no object type.
    /// </summary>
    [Flags]
    public enum LimitExportedData
    {
        None = 0,
        ExportSections = 1,
        ExportLaterals = 2,
        ExportNodes = 4,
        ExportSectionsAndLaterals = ExportSections | ExportLaterals,
        ExportSectionsAndNodes = ExportSections | ExportNodes,
        ExportLateralsAndNodes = ExportLaterals | ExportNodes,
        ExportAll = ExportSections | ExportLaterals | ExportNodes,

        // the names the copy and export callers pass: no limit, the kinds, and every kind when the
        // export queries' filter decides what goes; the project itself goes with any selection
        Nothing = None,
        Projects = None,
        Sections = ExportSections,
        Laterals = ExportLaterals,
        Nodes = ExportNodes,
        All = ExportAll,
        onlyFilteredDataChecked = ExportAll,
        SectionObjects = ExportSections,
        LateralObjects = ExportLaterals,
        NodeObjectsOnly = ExportNodes,
        SectionAndLateralObjects = ExportSectionsAndLaterals,
        NodeObjects = ExportSectionsAndNodes,
        LateralAndNodeObject = ExportLateralsAndNodes,
        Section = ExportSections, Lateral = ExportLaterals, Node = ExportNodes,
        OnlySections = ExportSections, SectionsOnly = ExportSections, OnlyLaterals = ExportLaterals, OnlyLateral = ExportLaterals,
        NodesOnly = ExportNodes, OnlyNode = ExportNodes, OnlyManholes = ExportNodes,
        SectionsAndLaterals = ExportSectionsAndLaterals, SectionsAndNodes = ExportSectionsAndNodes, LateralsAndNodes = ExportLateralsAndNodes,
        SectionsLateralsAndNodes = ExportAll, OnlySectionsLateralsAndManholes = ExportAll,

        // the IsyBau 2006 export mode that leaves out the laterals' connection data; no caller selects it
        LimitedPostCanal2006Data = 8
    }
}

/*
 * Builds the classification legend report for node, section or lateral inspections. PrepareDataSet
 * does nothing when the matching inspection id is empty. Otherwise it builds one inspection table
 * and the user classes of that inspection's template, gives each class a title, and relates the
 * two tables by template in the data set. It also stores the template's user columns in the print
 * settings slot for the legend type. The standard name and the preview file name also depend on
 * the legend type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Globalization;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.Reporting.Base.Models;
using TORLATIX.ValvaRia.Reporting.Base.Helpers;
using combit.Reporting.Dom;

namespace TORLATIX.ValvaRia.Reporting.Base.Reports
{
    public class LegendOfClassification : BaseReportPrefix
    {
        /// <summary>
        /// Chooses node or section handling. Lateral is treated as a section everywhere except for
        /// the stored template columns and the preview name.
        /// </summary>
        private MainObjectType m_legendType;
        private DataTable m_tblProject;
        private IEnumerable<UsrClassExt> m_usrClasses;

        // -------------------------------------------------------------

        public LegendOfClassification( string reportFile, ReportObjectAndInspection objectAndInspection, MainObjectType legendType )
            : base( reportFile, objectAndInspection )
        {
            m_legendType = legendType;
        }

        // -------------------------------------------------------------

        protected override void PrepareDataSet()
        {
            if( !HasContent() )
            {
                return;
            }

            if( m_legendType == MainObjectType.Node )
            {
                PrepareNodeDataSet();
            }
            else
            {
                PrepareSectionDataSet();
            }

            var dataTableClasses = m_usrClasses.CopyEntityObjectToDataTable( "Class", ValvaRiaExtensions.ExportContext.None, "CLASS_" );
            m_dataset.Tables.Add( m_tblProject );
            m_dataset.Tables.Add( dataTableClasses );

            // Relates the inspection's INS_Template_REF to each class's CLASS_Template_FK. Because
            // constraints are off, a class without a matching template row does not make the
            // relation fail.
            var relation  = new DataRelation( "INSP2CLASS", m_tblProject.Columns[ "INS_Template_REF" ], dataTableClasses.Columns[ "CLASS_Template_FK" ], false );
            m_dataset.Relations.Add( relation );

            // The project template columns are set only when the project has a default template.
            if ( m_printSettings.Project.Data.PRJ_DefTemplate_REF.HasValue )
            {
                m_printSettings.ProjectTemplateColumns = m_printSettings.GetTemplateUSRCOL( m_printSettings.Project.Data.PRJ_DefTemplate_REF.Value );
            }
        }

        // -------------------------------------------------------------

        protected override bool HasContent()
        {
            // Node legends need a node inspection, and section or lateral legends need a section
            // inspection; any other legend type counts as having content.
            if( m_legendType == MainObjectType.Node && m_objectAndInspection.NodeInspectionID == Guid.Empty ) // Draw manhole inspection in manhole report only
            {
                return false;
            }
            if( ( m_legendType == MainObjectType.Section || m_legendType == MainObjectType.Lateral )
                && m_objectAndInspection.SectionInspectionID == Guid.Empty )
            {
                return false;
            }

            return true;
        }

        // -------------------------------------------------------------

        private void PrepareSectionDataSet()
        {
            // Section path: the inspection table comes first, then the classes of the section
            // template. PrepareClassificationTitle fills in their titles, so it has to run after
            // GetClasses.
            m_tblProject = GetSectionInspectionTable( m_LLDataBindingDataMember, m_legendType, m_objectAndInspection );

            ObservationColorHelper observationColorHelper = new ObservationColorHelper( m_printSettings );

            m_usrClasses = observationColorHelper.GetClasses( m_objectAndInspection
                                                                  .SectionInspectionTemplatePK,
                                                              m_legendType );
            PrepareClassificationTitle();

            var templateColumns = m_printSettings.GetTemplateUSRCOL( m_objectAndInspection.SectionInspectionTemplatePK );

            // The template columns go into the lateral or the section slot, depending on the
            // legend type.
            if( m_legendType == MainObjectType.Lateral )
            {
                m_printSettings.LateralTemplateColumns = templateColumns;
            }
            else
            {
                m_printSettings.SectionTemplateColumns = templateColumns;
            }
        }

        private void PrepareNodeDataSet()
        {
            // One anonymous item bundles the project, node and node inspection, so the copy gives
            // a single row with PRJ_, OBJ_, INS_ and V_ prefixed columns.
            var items = new[]
                {
                    new
                    {
                        PRJ = GetProject(),
                        m_objectAndInspection.m_node,
                        m_objectAndInspection.m_nodeInspection
                    }
                };

            m_tblProject = items.CopyEntityObjectToDataTable( m_LLDataBindingDataMember, ValvaRiaExtensions.ExportContext.None, "PRJ_", "OBJ_", "INS_", "V_" );

            ObservationColorHelper observationColorHelper = new ObservationColorHelper( m_printSettings );

            m_usrClasses = observationColorHelper.GetClasses( m_objectAndInspection.NodeInspectionTemplatePK,
                                                              MainObjectType.Node );

            PrepareClassificationTitle();

            m_printSettings.NodeTemplateColumns = m_printSettings.GetTemplateUSRCOL( m_objectAndInspection.NodeInspectionTemplatePK );
        }

        private void PrepareClassificationTitle()
        {
            // Titles come either from the catalog or from the class number range, depending on the
            // selected grade field collection.
            var gradeFieldCollection = GetSelectedGradeFieldCollection( m_legendType );
            var catalogGradeFieldItems = m_printSettings.CatalogHelperSec.Catalog.CodeClasses();

            foreach( UsrClassExt usrClass in m_usrClasses )
            {
                // Catalog mode: the title is the catalog item whose sort order equals
                // CLASS_NumberFrom, followed by a colon. With no match, only the colon remains.
                if( gradeFieldCollection.IsTakenCatalogEntry )
                {
                    // Take text from catalog
                    usrClass.CLASS_ClassificationTitle = string.Format( CultureInfo.InvariantCulture, "{0}:",
                                                                        catalogGradeFieldItems
                                                                            .Where( x => x.SortOrder == usrClass.CLASS_NumberFrom )
                                                                            .Select( x => x.Item )
                                                                            .FirstOrDefault() );
                }
                else
                {
                    // Number mode, in invariant culture: from 2 to 2 gives "2.00:", and from 1 to
                    // 3 gives "1.00 - 3.00:".
                    decimal? gradeFieldValue1 = usrClass.CLASS_NumberFrom;
                    decimal? gradeFieldValue2 = usrClass.CLASS_NumberTo;
                    // Take numbers
                    string separatorFormat = gradeFieldValue1 == gradeFieldValue2
                                                 ? "{0:F2}:"
                                                 : "{0:F2} - {1:F2}:";
                    usrClass.CLASS_ClassificationTitle = string.Format( CultureInfo.InvariantCulture, separatorFormat,
                                                                        gradeFieldValue1,
                                                                        gradeFieldValue2 );
                }
            }
        }

        // -------------------------------------------------------------

        protected override DataTable GetParticipants( string cType, string tblName )
        {
            return GetParticipantsJob( cType, tblName );
        }

        // -------------------------------------------------------------

        protected override string GetStandardName()
        {
            // Node legends use the node template and catalog; every other type uses the section
            // ones.
            switch( m_legendType )
            {
                case MainObjectType.Node:
                    return m_printSettings.GetStandardName( m_objectAndInspection.NodeInspectionTemplatePK,
                                                             m_objectAndInspection.NodeInspectionCatalogPK );
                default:
                    return m_printSettings.GetStandardName( m_objectAndInspection.SectionInspectionTemplatePK,
                                                             m_objectAndInspection.SectionInspectionCatalogPK );
            }
        }

        // -------------------------------------------------------------

        protected override string GetPreviewFileStart()
        {
            switch( m_legendType )
            {
                case MainObjectType.Lateral:
                    return "PreviewLateralLegendClass";
                // Sections and any other type use the default preview name; Lateral and Node each
                // have their own.
                default:
                    return "PreviewLegendClass"; // Also for Main Sections
                case MainObjectType.Node:
                    return "PreviewNodeLegendClass";
            }
        }

        // -------------------------------------------------------------
    }
}

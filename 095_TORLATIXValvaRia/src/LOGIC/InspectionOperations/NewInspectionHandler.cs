using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Windows.Forms;

using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.LOGIC.ObjectAutoNaming;
using TORLATIX.ValvaRia.Standards;

using static TORLATIX.Core.CoreLib;
using TORLATIX.ValvaRia.Data.SpecialModules;


namespace TORLATIX.ValvaRia.LOGIC.InspectionOperations
{
    /// <summary>
    /// Builds a follow-up inspection from an existing one. The type, direction, length and status
    /// flags are reset, and the observations are copied in reading order for the new direction.
    /// </summary>
    internal class NewInspectionHandler
    {
        /// <summary>
        /// creates a new <see cref="SECINSP"/> with all missing data added
        /// </summary>
        public SECINSP CreateNewInspection(SECTION sourceSection,
            SECINSP sourceInspection, 
            bool forceOppositeDirection = false, 
            InspectionDirection inspectionDirection = InspectionDirection.Blank,
            bool cleaning = false)
        {
            var reverseOpCodes = false;

            // The type requested here is set again below, so the final type is decided by the
            // cleaning flag and not by the creator alone.
            var newInspection = WCProject.CurrentProject.ObjectCreator.NewInspection(sourceSection, true, true,
                cleaning? TORLATIX.ValvaRia.Data.EF.icon_inspection_type.CLN 
                        : TORLATIX.ValvaRia.Data.EF.icon_inspection_type.TVI);

            // set default cleaning job to the inspection, creating it if there isn't one
            if(cleaning)
            {
                // A cleaning inspection is tied to the project's default cleaning job. If no job
                // can be had, the null-conditional leaves the foreign key null instead of
                // throwing.
                newInspection.INS_Type = TORLATIX.ValvaRia.Data.EF.icon_inspection_type.CLN;
                newInspection.INS_Job_FK = WCProject.CurrentProject.GetOrCreateDefaultCleaningJob()?.JOB_PK;
            }
            else if(!cleaning)
            {
                // A camera inspection must not inherit the cleaning type. Only CLN is changed back
                // to TVI; any other type the creator set is kept.
                if(newInspection.INS_Type == TORLATIX.ValvaRia.Data.EF.icon_inspection_type.CLN)
                    newInspection.INS_Type = TORLATIX.ValvaRia.Data.EF.icon_inspection_type.TVI;
            }

            // Set correct inspection dir
            if (forceOppositeDirection)
            {
                // forced direction is set opposite of the source inspections direction.
                if (!sourceInspection.INS_InspectionDir.HasValue || sourceInspection.INS_InspectionDir.Value == (int)InspectionDirection.Upstream)
                {
                    newInspection.INS_InspectionDir = (int)InspectionDirection.Downstream;
                }
                else
                {
                    newInspection.INS_InspectionDir = (int)InspectionDirection.Upstream;
                }
                // A forced opposite direction always differs from the source's, so observation
                // codes are always reversed here. A source with no stored direction counts as
                // upstream and yields downstream.
                reverseOpCodes = true;
            }
            else
            {
                // With no requested direction, the direction given by the object creator stays as
                // it is. Codes are reversed only when the source ran downstream, so a source with
                // no direction keeps its codes unchanged.
                if(inspectionDirection == InspectionDirection.Blank)
                {   // If no direction is specified, keep the direction of the new inspection and set the
                    // reverse opcode flag if the source inspection is downstream.
                    if (sourceInspection.INS_InspectionDir == (int)InspectionDirection.Downstream)
                    {
                        reverseOpCodes = true;
                    }
                }
                else if (inspectionDirection == InspectionDirection.Upstream)
                {   // If there is a direction specified, set the stored direction. Reverse opcodes if it
                    // is not equal to the source inspections direction.
                    newInspection.INS_InspectionDir = (int)InspectionDirection.Upstream;
                    if (!sourceInspection.INS_InspectionDir.HasValue || sourceInspection.INS_InspectionDir.Value == (int)InspectionDirection.Downstream)
                    {
                        reverseOpCodes = true;
                    }
                }
                else
                {
                    newInspection.INS_InspectionDir = (int)InspectionDirection.Downstream;
                    if (sourceInspection.INS_InspectionDir == (int)InspectionDirection.Upstream)
                    {
                        reverseOpCodes = true;
                    }
                }
            }

            // set inspection length to 0
            newInspection.INS_InspectedLength = 0m;

            // set to inactive
            newInspection.V_INS_Abandoned = false;
            // The new inspection starts as not completed, not abandoned and not old, whatever
            // state the source had.
            newInspection.V_INS_Completed = false;
            newInspection.V_INS_Old = false;
            // The text provider and the catalog helper both read from the current project, so a
            // copy always uses that project's catalog and user data.
            var observationTextDataProvider = new ObservationTextDataProvider(WCProject.CurrentProject.UserDatabase.Entity);
            // This must run after the direction and reverse flag are settled, because the copied
            // observations take their codes from that flag. The section variant also passes the
            // user database entity; the node variant does not.
            WrcAndDmsFeatures.CopyObservationsToNewInspectionDDMS(
                newInspection,
                sourceInspection,
                sourceSection,
                reverseOpCodes,
                WCProject.CurrentProject.ObjectCreator,
                observationTextDataProvider,
                new DdmsCatalogHelper(WCProject.CurrentProject.DefaultCatalogSection),
                WCProject.CurrentProject.UserDatabase.Entity);

            // Naming runs last so that the name can draw on the final type, direction and job.
            AutoNamingService.PerformInspectionAutoNaming(newInspection, sourceSection, newInspection.INS_Template_REF);

            return (newInspection);
        }

        /// <summary>
        /// creates a new <see cref="NODINSP"/> with all missing data added
        /// </summary>
        public NODINSP CreateNewInspection(NODE sourceNode, 
            NODINSP sourceInspection, 
            bool forceOppositeDirection = false,
            InspectionDirection inspectionDirection = InspectionDirection.Blank,
            bool cleaning = false)
        {
            var reverseOpCodes = false;

            // The node creator takes one flag fewer than the section overload but gets the same
            // type choice.
            var newInspection = WCProject.CurrentProject.ObjectCreator.NewInspection(sourceNode, true, cleaning ? icon_inspection_type.CLN : icon_inspection_type.TVI);

            // set default cleaning job to the inspection, creating it if there isn't one
            if (cleaning)
            {
                newInspection.INS_Type = TORLATIX.ValvaRia.Data.EF.icon_inspection_type.CLN;
                newInspection.INS_Job_FK = WCProject.CurrentProject.GetOrCreateDefaultCleaningJob()?.JOB_PK;
            }
            else if (!cleaning)
            {
                if (newInspection.INS_Type == TORLATIX.ValvaRia.Data.EF.icon_inspection_type.CLN)
                    newInspection.INS_Type = TORLATIX.ValvaRia.Data.EF.icon_inspection_type.TVI;
            }

            // Set correct inspection dir
            if (forceOppositeDirection)
            {
                // forced direction is set opposite of the source inspections direction.
                if (!sourceInspection.INS_InspectionDir.HasValue || sourceInspection.INS_InspectionDir.Value == (int)InspectionDirection.BottomToTop)
                {
                    // A source with no stored direction counts as bottom to top, so the forced
                    // result is top to bottom.
                    newInspection.INS_InspectionDir = (int)InspectionDirection.TopToBottom;
                }
                else
                {
                    newInspection.INS_InspectionDir = (int)InspectionDirection.BottomToTop;
                }
                reverseOpCodes = true;
            }
            else
            {
                // Unlike sections, a node inspection with no requested direction has its direction
                // cleared. Codes are reversed only for a top-to-bottom source.
                if (inspectionDirection == InspectionDirection.Blank)
                {   // If no direction is specified, clear the direction of the new inspection and set the
                    // reverse opcode flag if the source inspection is top to bottom.
                    newInspection.INS_InspectionDir = null;
                    if (sourceInspection.INS_InspectionDir == (int)InspectionDirection.TopToBottom)
                    {
                        reverseOpCodes = true;
                    }
                }
                else if (inspectionDirection == InspectionDirection.TopToBottom)
                {   // If there is a direction specified, force the new direction. Reverse opcodes if it
                    // is not equal to the source inspections direction.
                    newInspection.INS_InspectionDir = (int)InspectionDirection.TopToBottom;
                    // A source with no stored direction is not reversed on this branch, while the
                    // bottom-to-top branch below reverses it.
                    if (sourceInspection.INS_InspectionDir == (int)InspectionDirection.BottomToTop)
                    {
                        reverseOpCodes = true;
                    }
                }
                else
                {
                    newInspection.INS_InspectionDir = (int)InspectionDirection.BottomToTop;
                    if (!sourceInspection.INS_InspectionDir.HasValue || sourceInspection.INS_InspectionDir.Value == (int)InspectionDirection.TopToBottom)
                    {
                        reverseOpCodes = true;
                    }
                }
            }
            // set inspection length to 0
            newInspection.INS_InspectedLength = 0m;

            // set to inactive
            newInspection.V_INS_Abandoned = false;
            newInspection.V_INS_Completed = false;
            newInspection.V_INS_Old = false;

            // The node copy uses the default node catalog, so code reversal and text generation
            // follow the node codes and not the section codes.
            WrcAndDmsFeatures.CopyObservationsToNewInspectionDDMS(
                newInspection,
                sourceInspection,
                sourceNode,
                reverseOpCodes,
                WCProject.CurrentProject.ObjectCreator,
                new ObservationTextDataProvider(WCProject.CurrentProject.UserDatabase.Entity),
                new DdmsCatalogHelper(WCProject.CurrentProject.DefaultCatalogNode));

             // Apply auto-naming
             AutoNamingService.PerformInspectionAutoNaming(newInspection, sourceNode, newInspection.INS_Template_REF);

            return (newInspection);
        }
    }

    // Wrapper around CatalogHelper.
    // Also allows DDMS features to be tested in isolation by mocking IDdmsCatalogHelper.
    public class DdmsCatalogHelper : IDdmsCatalogHelper
    {
        /// <summary>
        /// All lookups go to the wrapped helper's catalog; this class adds only the flag filtering
        /// below.
        /// </summary>
        private readonly CatalogHelper _catalogHelper;
        public DdmsCatalogHelper(CatalogHelper catalogHelper)
        {
            _catalogHelper = catalogHelper;
        }
        public string GenerateObservationText(string code, object observation, IObservationTextDataProvider observationTextDataProvider)
        {
            return _catalogHelper.Catalog.GenerateObservationText(code, observation, observationTextDataProvider);
        }
        /// <summary>
        /// Keeps every op code whose type flags share at least one bit with the required mask. A
        /// mask of zero therefore matches nothing. Keys are cast to nullable Guid so they can be
        /// compared with nullable foreign keys.
        /// </summary>
        public HashSet<Guid?> GetCodeREFsWithCodeTypeFlags(long requiredCodeTypeFlags)
        {
            return _catalogHelper.OpCodes
                .Where(c => BitMaskTestAny(DataField((long?)c.CodeTypeFlag), requiredCodeTypeFlags))  // This is the filter
                .Select(o => (Guid?)o.CodePK)
                .ToHashSet();
        }
        public Guid? GetOpCodeKey(string opCode)
        {
            return _catalogHelper.Catalog.GetOpCodeKey(opCode);
        }
        public long GetOpCodeTypeFlags(string opCode)
        {
            return _catalogHelper.Catalog.GetOpCodeTypeFlags(opCode);
        }
        /// <summary>
        /// Returns object because the catalog result is passed on without being converted.
        /// </summary>
        public object GetReverseOpCode(string val)
        {
            return _catalogHelper.Catalog.GetReverseOpCode(val);
        }
        public string BaseType { get => _catalogHelper.Catalog.BaseType; }
        public string CustomType { get => _catalogHelper.Catalog.CustomType; }
    }
}

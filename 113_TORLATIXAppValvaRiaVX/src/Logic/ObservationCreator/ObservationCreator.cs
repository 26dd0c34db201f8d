using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Standards;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.ObservationCreator
{
    /// <summary>
    /// Base class for pseudo-observations
    /// Derived classes can convert observation created by a user
    /// to what the catalog actually needs
    /// </summary>
    public abstract class ObservationCreator
    {
        protected Catalog catalog;

        /// <summary>
        /// Determines if this class should is suitable for converting
        /// the given observation
        /// </summary>
        /// <param name="observation">observation to be converted</param>
        public abstract bool CanCreate(SECOBS observation);

        public ObservationCreator(Catalog catalog)
        {
            this.catalog = catalog;
        }

        /// <summary>
        /// Only the two ISYBAU section catalogs get a creator. Any other catalog returns null, so
        /// callers must check for null.
        /// </summary>
        public static ObservationCreator GetObservationCreator(Catalog catalog)
        {
            string name = catalog.Name;
            if (name == "DIN31051_ISYBAU-2001_D_DEU_SEC" || name == "DIN31051_ISYBAU-96_D_DEU_SEC")
                return new SectionLengthCreator(catalog);
            return null;
        }

        /// <summary>
        /// Takes an observation and creates a new observation from it,
        /// to be used as a replacement
        /// The result depends on the concrete class
        /// </summary>
        /// <param name="observation">observation from which to construct the new one</param>
        /// <param name="userDbContext">User database context</param>
        /// <returns>Created observation</returns>
        public virtual SECOBS CreateNew(SECOBS observation, WCUSEREntities userDbContext)
        {
            // Copies position and counters from the source and sorts the new observation right
            // after it. Opcode and text are left to subclasses. A null sort order stays null here.
            var newObservation = SECOBS.CreateSECOBS(Guid.NewGuid(), observation.OBS_Inspection_FK);
            newObservation.OBS_Distance = observation.OBS_Distance;
            newObservation.OBS_TimeCtr = observation.OBS_TimeCtr;
            newObservation.OBS_DistanceToGo = observation.OBS_DistanceToGo;
            newObservation.OBS_SortOrder = observation.OBS_SortOrder + 1;
            return newObservation;
        }
    }

    public class SectionLengthCreator : ObservationCreator
    {
        public SectionLengthCreator(Catalog catalog) : base(catalog) { }

        /// <summary>
        /// Determines if this class should is suitable for converting
        /// the given observation
        /// </summary>
        /// <param name="observation">observation to be converted</param>
        public override bool CanCreate(SECOBS observation)
        {
            // Only the opcode EH qualifies. The comparison is ordinal and case-sensitive, and a
            // null opcode gives false.
            return "EH".Equals(observation.OBS_OpCode);
        }

        public override SECOBS CreateNew(SECOBS observation, WCUSEREntities userDbContext)
        {
            var newObs = base.CreateNew(observation, userDbContext);

            // HL is looked up as a characterisation first and then as a base code. If neither
            // exists, the new observation has no opcode.
            CharExt code = catalog.CharExtByCode("HL");

            newObs.OBS_TimeCtr = observation.OBS_TimeCtr;
            newObs.OBS_VideoCtr = observation.OBS_VideoCtr;
            // Overrides the base sort order so that a null source sort order counts as 0, giving
            // 1.
            newObs.OBS_SortOrder = observation.OBS_SortOrder.GetValueOrDefault() + 1;

            if (code != null)
            {
                newObs.OBS_OpCode = code.Code;
                newObs.OBS_Code_REF = code.Key;
                newObs.OBS_CodeTypeFlags = code.TypeFlags;
            }
            else
            {
                BaseCode bcode = catalog.BaseCodeByCode("HL");
                if (bcode != null)
                {
                    newObs.OBS_OpCode = bcode.Code;
                    newObs.OBS_Code_REF = bcode.Key;
                    newObs.OBS_CodeTypeFlags = bcode.TypeFlags;
                }
            }

            ObservationTextDataProvider dp = new ObservationTextDataProvider(userDbContext);
            // The inspection's inspected length becomes the first quantity value of the new
            // observation.
            newObs.OBS_Q1_Value = observation.SECINSP.INS_InspectedLength.ToString();
            // The text is generated last so that it can use the opcode and the quantity set above.
            newObs.OBS_Observation = catalog.GenerateObservationText(newObs.OBS_OpCode, newObs, dp);
            return newObs;
        }
    }
}

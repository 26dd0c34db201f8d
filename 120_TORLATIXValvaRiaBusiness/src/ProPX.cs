/*
 * Wraps the EF PROPX row type in the shared BaseObjects layer with no logic of its own. Its
 * constants hold the column names, one of which refers to a property and one to a participant. The
 * constructors pass straight to the base, and PROPXS hands its query to GetObjects.
 */
using System;
using System.ComponentModel;
using System.Data.Entity.Core.Objects;
using System.Runtime.Serialization;


namespace TORLATIX.ValvaRia.Business
{
    [Serializable, DataContract]
    [DefaultProperty("Name")]
    public sealed class ProPX : BaseObjects<ProPX, Data.EF.PROPX>
    {
        public const string PPX_PK = "PPX_PK";
        public const string PPX_PROPERTY_FK = "PPX_Property_FK";
        public const string PPX_PARTICIPANT_FK = "PPX_Participant_FK";
        public const string PPX_TYPE = "PPX_Type";
        public const string PPX_TIMESTAMP = "PPX_TimeStamp";
        #region Construction

        public ProPX()
            : base()
        {

        }

        public ProPX(Data.EF.PROPX obj)
            : base(obj)
        {

        }

        public ProPX(Data.EF.PROPX[] obj)
            : base(obj)
        {

        }

        public ProPX(Exception err)
            : base(err)
        {

        }

        /// <summary>
        /// Returns entity rows rather than ProPX wrappers.
        /// </summary>
        public static Data.EF.PROPX[] PROPXS(Data.EF.WCMETAEntities ent, String criteria, String orderBy, int skip, int take)
        {
            return GetObjects(ent, criteria, orderBy, skip, take);
        }
        #endregion
    }
}

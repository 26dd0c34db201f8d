/*
 * Wraps SECSOC rows in the shared BaseObjects machinery. Apart from property-name constants and
 * constructors that pass straight to the base class, it adds two static helpers. Delete routes
 * removal through the base DeleteUndo with undo point, user and workstation. SECSOCS returns a
 * filtered, ordered page of rows.
 */
using System;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Data.Entity.Core.Objects;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.Business
{
    [Serializable()]
    [DataContract()]
    [DefaultProperty("Name")]

    public sealed class SecSocket : BaseObjects<SecSocket, SECSOC>
    {
        #region Property Names

        /// <summary>
        /// Each constant holds an SECSOC entity property name as a string, spelled exactly as its
        /// value shows, including SOC_VolumnOther.
        /// </summary>
        public const string SOC_PK = "SOC_PK";
        public const string SOC_SECTION_FK = "SOC_Section_FK";
        public const string SOC_TYPE = "SOC_Type";
        public const string SOC_POSITION = "SOC_Position";
        public const string SOC_MATERIAL = "SOC_Material";
        public const string SOC_SHAPE = "SOC_Shape";
        public const string SOC_PACKERLENGTH = "SOC_PackerLength";
        public const string SOC_INNERDIAMETER = "SOC_InnerDiameter";
        public const string SOC_OUTERDIAMETER = "SOC_OuterDiameter";
        public const string SOC_TUBELENGTH = "SOC_TubeLength";
        public const string SOC_TUBEINNERDIAMETER = "SOC_TubeInnerDiameter";
        public const string SOC_SURFACE = "SOC_Surface";
        public const string SOC_SURFACETANK = "SOC_SurfaceTank";
        public const string SOC_SURFACEEXTRA = "SOC_SurfaceExtra";
        public const string SOC_SURFACEOTHER = "SOC_SurfaceOther";
        public const string SOC_SURFACESENSOR = "SOC_SurfaceSensor";
        public const string SOC_VOLUME = "SOC_Volume";
        public const string SOC_VOLUMEEXTRA = "SOC_VolumeExtra";
        public const string SOC_VOLUMNOTHER = "SOC_VolumnOther";
        public const string SOC_INLETBRANCHES = "SOC_InletBranches";
        public const string SOC_INLETLISTS = "SOC_InletLists";
        public const string SOC_PICTURE = "SOC_Picture";
        public const string SOC_MEMO = "SOC_Memo";
        public const string SOC_POINT_REF = "SOC_Point_REF";
        public const string SOC_SORTORDER = "SOC_SortOrder";
        public const string SOC_SYSDATA = "SOC_SysData";
        public const string SOC_DELETED = "SOC_Deleted";
        public const string SOC_TIMESTAMP = "SOC_TimeStamp";

        #endregion

        public static ObjectState Delete(ObjectContext ent, BaseObjects obj, System.DateTime undoPoint, string user, string workstation, int options)
        {
            // Unlike SecPX.Delete, which calls the base Delete, this uses DeleteUndo. It forwards
            // the undo point, user, workstation and options unchanged and passes null as the final
            // argument.
            return DeleteUndo(ent, obj, undoPoint, user, workstation, options, null);
        }
        
        /// <summary>
        /// Each constructor hands its argument to BaseObjects unchanged: nothing, one entity, an
        /// entity array, or an exception.
        /// </summary>
        public SecSocket() : base() { }
        public SecSocket(SECSOC obj) : base(obj) { }
        public SecSocket(SECSOC[] obj) : base(obj) { }
        public SecSocket(Exception err) : base(err) { }

        public static SECSOC[] SECSOCS(WCUSEREntities ent, string criteria, string orderBy, int skip, int take)
        {
            // Criteria selects the rows, orderBy sorts them, and skip and take choose the page,
            // all handled by the base GetObjects.
            return GetObjects(ent, criteria, orderBy, skip, take);
        }
    }
}

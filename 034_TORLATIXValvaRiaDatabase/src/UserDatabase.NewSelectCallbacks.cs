/*
 * Two private dispatchers on the partial UserDatabase class turn a business-layer Type plus a
 * loosely typed argument array into a concrete call. NewCB builds one BaseObjects instance, either
 * by wrapping an entity already in items[0] or from field values packed into items[1] onward.
 * SelectCB returns an EntityObject array by calling the query method that matches the type,
 * forwarding items by position. Both test the requested type against a fixed chain of exact
 * matches and return null when nothing matches. Callers must pack each array in the exact slot
 * order and boxed types that the chosen branch casts to.
 */
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;
using System;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Windows.Forms;

namespace TORLATIX.ValvaRia.Database
{
    public partial class UserDatabase : Database, IDisposable
    {
        /// <summary>
        /// Each branch first checks the exact runtime type of items[0] with GetType().Equals, so a
        /// subclass of the entity type does not match. A null items[0] throws
        /// NullReferenceException before any branch can act, and an empty array throws
        /// IndexOutOfRangeException. When items[0] is not the entity, it is ignored and the later
        /// slots are unboxed; an unboxing cast needs the exact boxed type, so a wrong slot throws
        /// InvalidCastException.
        /// </summary>
        private BaseObjects NewCB(Type T, params object[] items)
        {
            // Type.Equals is an exact comparison, so passing a type derived from Project does not
            // reach this branch and falls through the whole chain to null.
            if (T.Equals(typeof(Project)))
            {

                // Project can only be built from an existing entity row, and any other first
                // argument gives null rather than an exception.
                if (items[0].GetType().Equals(typeof(PROJECT)))
                    return NewProject((PROJECT)items[0]);

                return null;
            }
            // ProjectHistory also accepts raw values: slot 0 is then a placeholder whose value is
            // never used, and slots 1 to 6 supply the fields.
            if (T.Equals(typeof(ProjectHistory)))
            {
                if (items[0].GetType().Equals(typeof(PROJHIST)))
                    return NewProjectHistory((PROJHIST)items[0]);
                // Example: { x, "a", "b", "c", null, g, true } works because a null casts to
                // DateTime? as null, but a null in slot 5 would throw NullReferenceException,
                // since null cannot be unboxed to a non-nullable Guid.
                return NewProjectHistory((string)items[1], (string)items[2], (string)items[3], (DateTime?)items[4], (Guid)items[5], (bool)items[6]);
            }
            if (T.Equals(typeof(ProjectPX)))
            {
                if (items[0].GetType().Equals(typeof(PROJECTPX)))
                    return NewProjectPX((PROJECTPX)items[0]);
                // Slots 1 and 2 must each hold a boxed Guid, slot 3 a string and slot 4 a bool,
                // whatever object was placed in slot 0.
                return NewProjectPX((Guid)items[1], (Guid)items[2], (string)items[3], (bool)items[4]);
            }
            // Like Project, TechAsset has no raw-value path, so the entity in items[0] is
            // required.
            if (T.Equals(typeof(TechAsset)))
            {
                if (items[0].GetType().Equals(typeof(TECHASST)))
                    return NewTechAsset((TECHASST)items[0]);
                return null;
            }
            if (T.Equals(typeof(TechAssetPX)))
            {
                if (items[0].GetType().Equals(typeof(TAPX)))
                    return NewTechAssetPX((TAPX)items[0]);
                return NewTechAssetPX((Guid)items[1], (Guid)items[2], (string)items[3], (bool)items[4]);
            }
            if (T.Equals(typeof(GeoObject)))
            {
                if (items[0].GetType().Equals(typeof(GEOOBJ)))
                    return NewGeoObject((GEOOBJ)items[0]);
                // The two strings come first here, at slots 1 and 2, and are followed by two Guids
                // and a bool.
                return NewGeoObject((string)items[1], (string)items[2], (Guid)items[3], (Guid)items[4], (bool)items[5]);
            }
            if (T.Equals(typeof(GeoArea)))
            {
                if (items[0].GetType().Equals(typeof(GEOAREA)))
                    return NewGeoArea((GEOAREA)items[0]);
                // Slot 1 may hold null or a boxed Guid, since both cast to Guid?; a boxed string
                // in that slot throws InvalidCastException.
                return NewGeoArea((Guid?)items[1], (string)items[2], (bool)items[3]);
            }
            if (T.Equals(typeof(GeoAreaAsset)))
            {
                if (items[0].GetType().Equals(typeof(GEOAREAASSET)))
                    return NewGeoAreaAsset((GEOAREAASSET)items[0]);
                // Both leading slots are Guid?, so either of them may be null without an
                // exception.
                return NewGeoAreaAsset((Guid?)items[1], (Guid?)items[2], (string)items[3], (bool)items[4]);
            }
            if (T.Equals(typeof(GeoObjX)))
            {
                if (items[0].GetType().Equals(typeof(GEOOBJX)))
                    return NewGeoObjX((GEOOBJX)items[0]);
                return NewGeoObjX((Guid)items[1], (Guid)items[2], (Guid)items[3], (bool)items[4]);
            }
            // Docu has only the entity path, so a non-DOCU first item gives null.
            if (T.Equals(typeof(Docu)))
            {
                if (items[0].GetType().Equals(typeof(DOCU)))
                    return NewDocu((DOCU)items[0]);
                return null;
            }
            if (T.Equals(typeof(DocuX)))
            {
                if (items[0].GetType().Equals(typeof(DOCUX)))
                    return NewDocuX((DOCUX)items[0]);
                return NewDocuX((Guid)items[1], (Guid)items[2], (Guid)items[3], (bool)items[4]);
            }
            if (T.Equals(typeof(_Point)))
            {
                if (items[0].GetType().Equals(typeof(POINT)))
                    return NewPoint((POINT)items[0]);
                // The three coordinate slots must hold boxed decimals exactly. A literal such as
                // 1.5 boxes as double and throws here, so callers need 1.5m.
                return NewPoint((decimal)items[1], (decimal)items[2], (decimal)items[3], (string)items[4], (bool)items[5]);
            }
            // Job and JobPos accept only their entity types and otherwise return null.
            if (T.Equals(typeof(Job)))
            {
                if (items[0].GetType().Equals(typeof(JOB)))
                    return NewJob((JOB)items[0]);
                return null;
            }
            if (T.Equals(typeof(JobPos)))
            {
                if (items[0].GetType().Equals(typeof(JOBPOS)))
                    return NewJobPos((JOBPOS)items[0]);
                return null;
            }
            if (T.Equals(typeof(JobPX)))
            {
                if (items[0].GetType().Equals(typeof(JOBPX)))
                    return NewJobPX((JOBPX)items[0]);
                return NewJobPX((Guid)items[1], (Guid)items[2], (string)items[3], (bool)items[4]);
            }
            if (T.Equals(typeof(Node)))
            {
                if (items[0].GetType().Equals(typeof(NODE)))
                    return NewNode((NODE)items[0]);
                return NewNode((string)items[1], (string)items[2], (string)items[3], (Guid)items[4], (bool)items[5]);
            }
            if (T.Equals(typeof(NodeHistory)))
            {
                if (items[0].GetType().Equals(typeof(NODHIST)))
                    return NewNodeHistory((NODHIST)items[0]);
                return NewNodeHistory((string)items[1], (string)items[2], (string)items[3], (DateTime?)items[4], (Guid)items[5], (bool)items[6]);
            }
            if (T.Equals(typeof(NodePX)))
            {
                if (items[0].GetType().Equals(typeof(NODPX)))
                    return NewNodePX((NODPX)items[0]);
                return NewNodePX((Guid)items[1], (Guid)items[2], (Guid)items[3], (string)items[4], (bool)items[5]);
            }
            if (T.Equals(typeof(NodePart)))
            {
                if (items[0].GetType().Equals(typeof(NODPART)))
                    return NewNodePart((NODPART)items[0]);
                return NewNodePart((string)items[1], (string)items[2], (Guid)items[3], (bool)items[4]);
            }
            if (T.Equals(typeof(NodeEntry)))
            {
                if (items[0].GetType().Equals(typeof(NODENTRY)))
                    return NewNodeEntry((NODENTRY)items[0]);
                return NewNodeEntry((string)items[1], (string)items[2], (Guid)items[3], (bool)items[4]);
            }
            if (T.Equals(typeof(NodeBuilding)))
            {
                if (items[0].GetType().Equals(typeof(NODBLDG)))
                    return NewNodeBuilding((NODBLDG)items[0]);
                return NewNodeBuilding((string)items[1], (string)items[2], (Guid)items[3], (bool)items[4]);
            }
            if (T.Equals(typeof(NodeStatistics)))
            {
                if (items[0].GetType().Equals(typeof(NODSTAT)))
                    return NewNodeStatistics((NODSTAT)items[0]);
                // NodeStatistics uses a shorter layout than most branches: one string, one Guid
                // and one bool in slots 1 to 3.
                return NewNodeStatistics((string)items[1], (Guid)items[2], (bool)items[3]);
            }
            if (T.Equals(typeof(NodeReport)))
            {
                if (items[0].GetType().Equals(typeof(NODREP)))
                    return NewNodeReport((NODREP)items[0]);
                return NewNodeReport((string)items[1], (string)items[2], (DateTime?)items[3], (Guid)items[4], (bool)items[5]);
            }
            if (T.Equals(typeof(NodeInspection)))
            {
                if (items[0].GetType().Equals(typeof(NODINSP)))
                    return NewNodeInspection((NODINSP)items[0]);
                return NewNodeInspection((string)items[1], (string)items[2], (DateTime?)items[3], (Guid)items[4], (bool)items[5]);
            }
            if (T.Equals(typeof(NodeObservation)))
            {
                if (items[0].GetType().Equals(typeof(NODOBS)))
                    return NewNodeObservation((NODOBS)items[0]);
                // Slot 1 is a decimal? that may be null, followed by a string, a Guid and a bool.
                return NewNodeObservation((decimal?)items[1], (string)items[2], (Guid)items[3], (bool)items[4]);
            }
            if (T.Equals(typeof(NodeObsMM)))
            {
                if (items[0].GetType().Equals(typeof(NODOBSMM)))
                    return NewNodeObsMM((NODOBSMM)items[0]);
                return NewNodeObsMM((string)items[1], (string)items[2], (Guid)items[3], (bool)items[4]);
            }
            if (T.Equals(typeof(NodeMes)))
            {
                if (items[0].GetType().Equals(typeof(NODMES)))
                    return NewNodeMes((NODMES)items[0]);
                return NewNodeMes((string)items[1], (string)items[2], (DateTime?)items[3], (Guid)items[4], (bool)items[5]);
            }
            if (T.Equals(typeof(NodeMesPoint)))
            {
                if (items[0].GetType().Equals(typeof(NODMP)))
                    return NewNodeMesPoint((NODMP)items[0]);
                // Slot 1 must be a boxed int, not a long or short, while slot 2 may be null or a
                // boxed int.
                return NewNodeMesPoint((int)items[1], (int?)items[2], (Guid)items[3], (bool)items[4]);
            }
            if (T.Equals(typeof(Section)))
            {
                if (items[0].GetType().Equals(typeof(SECTION)))
                    return NewSection((SECTION)items[0]);
                return NewSection((string)items[1], (string)items[2], (string)items[3], (Guid)items[4], (bool)items[5]);
            }
            if (T.Equals(typeof(SecSocket)))
            {
                if (items[0].GetType().Equals(typeof(SECSOC)))
                    return NewSecSocket((SECSOC)items[0]);
                // SecSocket, like the other entity-only types, gives null when items[0] is not a
                // SECSOC.
                return null;
            }
            if (T.Equals(typeof(SecHistory)))
            {
                if (items[0].GetType().Equals(typeof(SECHIST)))
                    return NewSecHistory((SECHIST)items[0]);
                return NewSecHistory((string)items[1], (string)items[2], (string)items[3], (DateTime?)items[4], (Guid)items[5], (bool)items[6]);
            }
            if (T.Equals(typeof(SecPX)))
            {
                if (items[0].GetType().Equals(typeof(SECPX)))
                    return NewSecPX((SECPX)items[0]);
                return NewSecPX((Guid)items[1], (Guid)items[2], (Guid)items[3], (string)items[4], (bool)items[5]);
            }
            if (T.Equals(typeof(SecStatistics)))
            {
                if (items[0].GetType().Equals(typeof(SECSTAT)))
                    return NewSecStatistics((SECSTAT)items[0]);
                // SecStatistics mirrors NodeStatistics in taking three values after the
                // placeholder.
                return NewSecStatistics((string)items[1], (Guid)items[2], (bool)items[3]);
            }
            if (T.Equals(typeof(SecReport)))
            {
                if (items[0].GetType().Equals(typeof(SECREP)))
                    return NewSecReport((SECREP)items[0]);
                return NewSecReport((string)items[1], (string)items[2], (DateTime?)items[3], (Guid)items[4], (bool)items[5]);
            }
            if (T.Equals(typeof(SecInspection)))
            {
                if (items[0].GetType().Equals(typeof(SECINSP)))
                    return NewSecInspection((SECINSP)items[0]);
                return NewSecInspection((string)items[1], (string)items[2], (DateTime?)items[3], (Guid)items[4], (bool)items[5]);
            }
            if (T.Equals(typeof(SecObservation)))
            {
                if (items[0].GetType().Equals(typeof(SECOBS)))
                    return NewSecObservation((SECOBS)items[0]);
                return NewSecObservation((decimal?)items[1], (string)items[2], (Guid)items[3], (bool)items[4]);
            }
            if (T.Equals(typeof(SecObsMM)))
            {
                if (items[0].GetType().Equals(typeof(SECOBSMM)))
                    return NewSecObsMM((SECOBSMM)items[0]);
                return NewSecObsMM((string)items[1], (string)items[2], (Guid)items[3], (bool)items[4]);
            }
            if (T.Equals(typeof(SecMes)))
            {
                if (items[0].GetType().Equals(typeof(SECMES)))
                    return NewSecMes((SECMES)items[0]);
                return NewSecMes((string)items[1], (string)items[2], (DateTime?)items[3], (Guid)items[4], (bool)items[5]);
            }
            if (T.Equals(typeof(SecMesPoint)))
            {
                if (items[0].GetType().Equals(typeof(SECMP)))
                    return NewSecMesPoint((SECMP)items[0]);
                // The layout is the same as the NodeMesPoint branch: int, int?, Guid, bool.
                return NewSecMesPoint((int)items[1], (int?)items[2], (Guid)items[3], (bool)items[4]);
            }
            if (T.Equals(typeof(UserTemplate)))
            {
                if (items[0].GetType().Equals(typeof(USRTPL)))
                    return NewUserTemplate((USRTPL)items[0]);
                return null;
            }
            if (T.Equals(typeof(UserVariant)))
            {
                if (items[0].GetType().Equals(typeof(USRVAR)))
                    return NewUserVariant((USRVAR)items[0]);
                // The argument order differs from the slot order: the Guid is read from slot 3 and
                // passed first, the strings come from slots 1 and 2, and the bool from slot 4.
                return NewUserVariant((Guid)items[3], (string)items[1], (string)items[2], (bool)items[4]);
            }
            if (T.Equals(typeof(UserClass)))
            {
                if (items[0].GetType().Equals(typeof(USRCLASS)))
                    return NewUserClass((USRCLASS)items[0]);
                // Slot 3 must be a boxed decimal here, so an int value has to be converted before
                // packing.
                return NewUserClass((string)items[1], (string)items[2], (decimal)items[3], (Guid)items[4], (bool)items[5]);
            }
            if (T.Equals(typeof(UserSymbol)))
            {
                if (items[0].GetType().Equals(typeof(USRSYMBOL)))
                    return NewUserSymbol((USRSYMBOL)items[0]);
                return NewUserSymbol((string)items[1], (string)items[2], (string)items[3], (Guid)items[4], (bool)items[5]);
            }
            if (T.Equals(typeof(UserColumn)))
            {
                if (items[0].GetType().Equals(typeof(USRCOL)))
                    return NewUserColumn((USRCOL)items[0]);
                // This branch needs seven slots: slot 1 is a nullable Guid, slots 4 and 5 are
                // non-nullable Guids, and slot 6 is a bool.
                return NewUserColumn((Guid?)items[1], (string)items[2], (string)items[3], (Guid)items[4], (Guid)items[5], (bool)items[6]);
            }
            if (T.Equals(typeof(UserListItem)))
            {
                if (items[0].GetType().Equals(typeof(USRLIST)))
                    return NewUserListItem((USRLIST)items[0]);
                // A nullable Guid sits between two string groups, at slot 2.
                return NewUserListItem((string)items[1], (Guid?)items[2], (string)items[3], (string)items[4], (bool)items[5]);
            }
            if (T.Equals(typeof(UserVers)))
            {
                if (items[0].GetType().Equals(typeof(USRVER)))
                    return NewUserVers((USRVER)items[0]);
                return null;
            }
            // Any type not listed above, including UserTrash and the meta-level types that
            // SelectCB handles, gives null here.
            return null;
        }

        /// <summary>
        /// In most branches the first four items are cast to string, string, int, int and passed
        /// unchanged, in that order, to a query method named for the entity table. A few types
        /// check the array length or test a slot for SystemDatabase to pick a different query with
        /// its own layout. Only the branch for the requested type reads items, so unused trailing
        /// slots are harmless. Casts that do not fit throw InvalidCastException, and too short an
        /// array throws IndexOutOfRangeException.
        /// </summary>
        private EntityObject[] SelectCB(Type T, params object[] items)
        {
            // E only holds the result for the return that follows, and no branch changes it after
            // the call.
            EntityObject[] E;
            if (T.Equals(typeof(Project)))
            {
                // Example: items = { "s1", "s2", 0, 10 } forwards "s1", "s2", 0 and 10 to
                // PROJECTS. Passing 10L instead of 10 throws, since a boxed long cannot be unboxed
                // to int.
                E = PROJECTS((string)items[0], (string)items[1], (int)items[2], (int)items[3]);
                return E;
            }
            if (T.Equals(typeof(ProjectHistory)))
            {
                E = PROJHISTS((string)items[0], (string)items[1], (int)items[2], (int)items[3]);
                return E;
            }
            if (T.Equals(typeof(ProjectPX)))
            {
                E = PROJECTPXS((string)items[0], (string)items[1], (int)items[2], (int)items[3]);
                return E;
            }
            if (T.Equals(typeof(TechAsset)))
            {
                E = TECHASSTS((string)items[0], (string)items[1], (int)items[2], (int)items[3]);
                return E;
            }
            if (T.Equals(typeof(TechAssetPX)))
            {
                E = TAPXS((string)items[0], (string)items[1], (int)items[2], (int)items[3]);
                return E;
            }
            if (T.Equals(typeof(GeoObject)))
            {
                E = GEOOBJS((string)items[0], (string)items[1], (int)items[2], (int)items[3]);
                return E;
            }
            if (T.Equals(typeof(GeoArea)))
            {
                E = GEOAREAS((string)items[0], (string)items[1], (int)items[2], (int)items[3]);
                return E;
            }
            if (T.Equals(typeof(GeoAreaAsset)))
            {
                E = GEOAREAASSETS((string)items[0], (string)items[1], (int)items[2], (int)items[3]);
                return E;
            }
            if (T.Equals(typeof(GeoObjX)))
            {
                E = GEOOBJXS((string)items[0], (string)items[1], (int)items[2], (int)items[3]);
                return E;
            }
            if (T.Equals(typeof(Docu)))
            {
                E = DOCUS((string)items[0], (string)items[1], (int)items[2], (int)items[3]);
                return E;
            }
            if (T.Equals(typeof(DocuX)))
            {
                E = DOCUXS((string)items[0], (string)items[1], (int)items[2], (int)items[3]);
                return E;
            }
            if (T.Equals(typeof(_Point)))
            {
                // The business type _Point maps to the POINTS query, following the same four-slot
                // layout.
                E = POINTS((string)items[0], (string)items[1], (int)items[2], (int)items[3]);
                return E;
            }
            if (T.Equals(typeof(Job)))
            {
                E = JOBS((string)items[0], (string)items[1], (int)items[2], (int)items[3]);
                return E;
            }
            if (T.Equals(typeof(JobPos)))
            {
                E = JOBPOSS((string)items[0], (string)items[1], (int)items[2], (int)items[3]);
                return E;
            }
            if (T.Equals(typeof(JobPX)))
            {
                E = JOBPXS((string)items[0], (string)items[1], (int)items[2], (int)items[3]);
                return E;
            }
            if (T.Equals(typeof(Node)))
            {
                E = NODES((string)items[0], (string)items[1], (int)items[2], (int)items[3]);
                return E;
            }
            if (T.Equals(typeof(NodeHistory)))
            {
                E = NODHISTS((string)items[0], (string)items[1], (int)items[2], (int)items[3]);
                return E;
            }
            if (T.Equals(typeof(NodePX)))
            {
                E = NODPXS((string)items[0], (string)items[1], (int)items[2], (int)items[3]);
                return E;
            }
            if (T.Equals(typeof(NodePart)))
            {
                E = NODPARTS((string)items[0], (string)items[1], (int)items[2], (int)items[3]);
                return E;
            }
            if (T.Equals(typeof(NodeEntry)))
            {
                E = NODENTRYS((string)items[0], (string)items[1], (int)items[2], (int)items[3]);
                return E;
            }
            if (T.Equals(typeof(NodeBuilding)))
            {
                E = NODBLDGS((string)items[0], (string)items[1], (int)items[2], (int)items[3]);
                return E;
            }
            if (T.Equals(typeof(NodeStatistics)))
            {
                E = NODSTATS((string)items[0], (string)items[1], (int)items[2], (int)items[3]);
                return E;
            }
            if (T.Equals(typeof(NodeReport)))
            {
                E = NODREPS((string)items[0], (string)items[1], (int)items[2], (int)items[3]);
                return E;
            }
            if (T.Equals(typeof(NodeInspection)))
            {
                E = NODINSPS((string)items[0], (string)items[1], (int)items[2], (int)items[3]);
                return E;
            }
            if (T.Equals(typeof(NodeObservation)))
            {
                E = NODOBSS((string)items[0], (string)items[1], (int)items[2], (int)items[3]);
                return E;
            }
            if (T.Equals(typeof(NodeObsMM)))
            {
                E = NODOBSMMS((string)items[0], (string)items[1], (int)items[2], (int)items[3]);
                return E;
            }
            if (T.Equals(typeof(NodeMes)))
            {
                E = NODMESS((string)items[0], (string)items[1], (int)items[2], (int)items[3]);
                return E;
            }
            if (T.Equals(typeof(NodeMesPoint)))
            {
                E = NODMPS((string)items[0], (string)items[1], (int)items[2], (int)items[3]);
                return E;
            }
            if (T.Equals(typeof(Section)))
            {
                // Any length above four selects the extended query, which reads seven slots:
                // string arrays in slots 4 and 5 and an int in slot 6. A five- or six-item array
                // therefore throws IndexOutOfRangeException, while exactly four items use the
                // plain SECTIONS query.
                if (items.Length > 4)
                {
                    // A null in slot 4 or 5 casts to string[] as null, and whatever follows from
                    // that is left to SECTIONSEx.
                    E = SECTIONSEx((string)items[0], (string)items[1], (int)items[2], (int)items[3], (string[])items[4], (string[])items[5], (int)items[6]);
                    return E;
                }
                E = SECTIONS((string)items[0], (string)items[1], (int)items[2], (int)items[3]);
                return E;
            }
            if (T.Equals(typeof(SecSocket)))
            {
                E = SECSOCS((string)items[0], (string)items[1], (int)items[2], (int)items[3]);
                return E;
            }
            if (T.Equals(typeof(SecHistory)))
            {
                E = SECHISTS((string)items[0], (string)items[1], (int)items[2], (int)items[3]);
                return E;
            }
            if (T.Equals(typeof(SecPX)))
            {
                E = SECPXS((string)items[0], (string)items[1], (int)items[2], (int)items[3]);
                return E;
            }
            if (T.Equals(typeof(SecStatistics)))
            {
                E = SECSTATS((string)items[0], (string)items[1], (int)items[2], (int)items[3]);
                return E;
            }
            if (T.Equals(typeof(SecReport)))
            {
                E = SECREPS((string)items[0], (string)items[1], (int)items[2], (int)items[3]);
                return E;
            }
            if (T.Equals(typeof(SecInspection)))
            {
                E = SECINSPS((string)items[0], (string)items[1], (int)items[2], (int)items[3]);
                return E;
            }
            if (T.Equals(typeof(SecObservation)))
            {
                E = SECOBSS((string)items[0], (string)items[1], (int)items[2], (int)items[3]);
                return E;
            }
            if (T.Equals(typeof(SecObsMM)))
            {
                E = SECOBSMMS((string)items[0], (string)items[1], (int)items[2], (int)items[3]);
                return E;
            }
            if (T.Equals(typeof(SecMes)))
            {
                E = SECMESS((string)items[0], (string)items[1], (int)items[2], (int)items[3]);
                return E;
            }
            if (T.Equals(typeof(SecMesPoint)))
            {
                E = SECMPS((string)items[0], (string)items[1], (int)items[2], (int)items[3]);
                return E;
            }
            // UserTemplate and UserVariant use only the standard four-slot query, with no
            // SystemDatabase alternative.
            if (T.Equals(typeof(UserTemplate)))
            {
                E = USRTPLS((string)items[0], (string)items[1], (int)items[2], (int)items[3]);
                return E;
            }
            if (T.Equals(typeof(UserVariant)))
            {
                E = USRVARS((string)items[0], (string)items[1], (int)items[2], (int)items[3]);
                return E;
            }
            if (T.Equals(typeof(UserClass)))
            {
                // The is test is false for null, so a null items[1] falls through to USRCLASSS,
                // where (string)null is a valid cast. When slot 1 is a SystemDatabase, slot 0 must
                // instead be a boxed Guid and slots 2 and 3 strings.
                if (items[1] is SystemDatabase)
                {
                    E = GetWorkingClasses((Guid)items[0], (SystemDatabase)items[1], (string)items[2], (string)items[3]);
                    return E;
                }
                E = USRCLASSS((string)items[0], (string)items[1], (int)items[2], (int)items[3]);
                return E;
            }
            if (T.Equals(typeof(UserSymbol)))
            {
                if (items[1] is SystemDatabase)
                {
                    // This alternative reads only three slots, so an array of length three is
                    // enough here, while the standard path needs four.
                    E = GetWorkingSymbols((Guid)items[0], (SystemDatabase)items[1], (string)items[2]);
                    return E;
                }
                E = USRSYMBOLS((string)items[0], (string)items[1], (int)items[2], (int)items[3]);
                return E;
            }
            if (T.Equals(typeof(UserColumn)))
            {
                // Unlike the neighbouring branches, UserColumn tests slot 2 for SystemDatabase.
                // Slot 0 is then a Guid, slot 1 a nullable Guid, and false is always passed as the
                // final argument.
                if (items[2] is SystemDatabase)
                {
                    E = GetWorkingTemplate((Guid)items[0], (Guid?)items[1], (SystemDatabase)items[2], false);
                    return E;
                }
                E = USRCOLS((string)items[0], (string)items[1], (int)items[2], (int)items[3]);
                return E;
            }
            if (T.Equals(typeof(UserListItem)))
            {
                // On this path slot 0 stays a string and slot 2 is a nullable Guid, so the layout
                // differs from the UserClass and UserSymbol alternatives.
                if (items[1] is SystemDatabase)
                {
                    E = GetWorkingList((string)items[0], (SystemDatabase)items[1], (Guid?)items[2]);
                    return E;
                }
                E = USRLISTS((string)items[0], (string)items[1], (int)items[2], (int)items[3]);
                return E;
            }
            if (T.Equals(typeof(UserVers)))
            {
                E = USRVERS((string)items[0], (string)items[1], (int)items[2], (int)items[3]);
                return E;
            }
            // UserTrash can be queried here even though NewCB has no branch that builds one.
            if (T.Equals(typeof(UserTrash)))
            {
                E = USRTRASHS((string)items[0], (string)items[1], (int)items[2], (int)items[3]);
                return E;
            }
            // Participant, _Operator and Equipment are resolved against MetaDatabase rather than
            // this database, and only when it is set. With MetaDatabase null, these types return
            // null just like an unknown type, without any exception.
            if (MetaDatabase != null)
            {
                if (T.Equals(typeof(Participant)))
                {
                    E = MetaDatabase.PARTICIPANTS((string)items[0], (string)items[1], (int)items[2], (int)items[3]);
                    return E;
                }
                if (T.Equals(typeof(_Operator)))
                {
                    E = MetaDatabase.OPERATORS((string)items[0], (string)items[1], (int)items[2], (int)items[3]);
                    return E;
                }
                if (T.Equals(typeof(Equipment)))
                {
                    E = MetaDatabase.EQUIPMENTS((string)items[0], (string)items[1], (int)items[2], (int)items[3]);
                    return E;
                }
            }
            // Reached for any unlisted type, or for a meta-level type while MetaDatabase is null,
            // so callers have to handle a null array.
            return null;
        }
    }
}

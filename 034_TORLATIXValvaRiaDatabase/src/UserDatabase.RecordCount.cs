/*
 * Counts the stored records of one business type that match a criteria string. Count compares the
 * requested Type with each supported business class and hands the shared m_entity context and the
 * criteria to a generic counting helper, paired with the matching entity class. Most types use
 * BaseObjects, but UserTrash uses BaseTrashObjects and UserVers uses BaseVersionObjects. Each call
 * first replaces CurrentState and stores the count in CurrentState.Records. If anything throws,
 * CurrentState is rebuilt from the exception. DetectError then runs on both paths, and the value
 * returned is read back from CurrentState.Records. The aliases below tie each short name used in
 * the dispatch to its class in the TORLATIX.ValvaRia.Business namespace.
 */
using System;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.Data.SqlClient;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using Docu = TORLATIX.ValvaRia.Business.Docu;
using DocuX = TORLATIX.ValvaRia.Business.DocuX;
using GeoArea = TORLATIX.ValvaRia.Business.GeoArea;
using GeoAreaAsset = TORLATIX.ValvaRia.Business.GeoAreaAsset;
using GeoObject = TORLATIX.ValvaRia.Business.GeoObject;
using GeoObjX = TORLATIX.ValvaRia.Business.GeoObjX;
using Job = TORLATIX.ValvaRia.Business.Job;
using JobPos = TORLATIX.ValvaRia.Business.JobPos;
using JobPX = TORLATIX.ValvaRia.Business.JobPX;
using Node = TORLATIX.ValvaRia.Business.Node;
using NodeBuilding = TORLATIX.ValvaRia.Business.NodeBuilding;
using NodeEntry = TORLATIX.ValvaRia.Business.NodeEntry;
using NodeHistory = TORLATIX.ValvaRia.Business.NodeHistory;
using NodeInspection = TORLATIX.ValvaRia.Business.NodeInspection;
using NodeMes = TORLATIX.ValvaRia.Business.NodeMes;
using NodeMesPoint = TORLATIX.ValvaRia.Business.NodeMesPoint;
using NodeObsMM = TORLATIX.ValvaRia.Business.NodeObsMM;
using NodeObservation = TORLATIX.ValvaRia.Business.NodeObservation;
using NodePart = TORLATIX.ValvaRia.Business.NodePart;
using NodePX = TORLATIX.ValvaRia.Business.NodePX;
using NodeReport = TORLATIX.ValvaRia.Business.NodeReport;
using NodeStatistics = TORLATIX.ValvaRia.Business.NodeStatistics;
using Project = TORLATIX.ValvaRia.Business.Project;
using ProjectHistory = TORLATIX.ValvaRia.Business.ProjectHistory;
using ProjectPX = TORLATIX.ValvaRia.Business.ProjectPX;
using SecHistory = TORLATIX.ValvaRia.Business.SecHistory;
using SecInspection = TORLATIX.ValvaRia.Business.SecInspection;
using SecMes = TORLATIX.ValvaRia.Business.SecMes;
using SecMesPoint = TORLATIX.ValvaRia.Business.SecMesPoint;
using SecObsMM = TORLATIX.ValvaRia.Business.SecObsMM;
using SecObservation = TORLATIX.ValvaRia.Business.SecObservation;
using SecPX = TORLATIX.ValvaRia.Business.SecPX;
using SecReport = TORLATIX.ValvaRia.Business.SecReport;
using SecSocket = TORLATIX.ValvaRia.Business.SecSocket;
using SecStatistics = TORLATIX.ValvaRia.Business.SecStatistics;
using Section = TORLATIX.ValvaRia.Business.Section;
using TechAsset = TORLATIX.ValvaRia.Business.TechAsset;
using TechAssetPX = TORLATIX.ValvaRia.Business.TechAssetPX;
using UserClass = TORLATIX.ValvaRia.Business.UserClass;
using UserColCond = TORLATIX.ValvaRia.Business.UserColCond;
using UserColExt = TORLATIX.ValvaRia.Business.UserColExt;
using UserColumn = TORLATIX.ValvaRia.Business.UserColumn;
using UserSymbol = TORLATIX.ValvaRia.Business.UserSymbol;
using UserTemplate = TORLATIX.ValvaRia.Business.UserTemplate;
using UserTrash = TORLATIX.ValvaRia.Business.UserTrash;
using UserVariant = TORLATIX.ValvaRia.Business.UserVariant;
using UserVers = TORLATIX.ValvaRia.Business.UserVers;
using _Location = TORLATIX.ValvaRia.Business._Location;
using _Point = TORLATIX.ValvaRia.Business._Point;

namespace TORLATIX.ValvaRia.Database
{
    public partial class UserDatabase : Database
    {
        /// <summary>
        /// Returns the number of matching records for business type T and leaves the same number in
        /// CurrentState.Records. Each branch uses Type.Equals, so only an exact match is counted: a
        /// subclass of a listed type falls through every branch. If T matches nothing, no branch
        /// assigns Records, and the result is whatever the fresh ObjectState(true, 0) holds. A null
        /// T makes the first T.Equals call throw a NullReferenceException, which the catch below
        /// turns into an error state.
        /// </summary>
        public override int Count(Type T, string criteria = "")
        {
            // The try covers the state reset, every type test and the helper calls, so an
            // exception from any of them is captured in CurrentState instead of reaching the
            // caller.
            try
            {
                // A new state object is made on every call, so a Records value or error left by an
                // earlier operation cannot be returned by this one; it must be created before any
                // branch writes Records into it.
                CurrentState = new ObjectState(true, 0);
                // Branches are tested in order and the first exact match wins. To support a new
                // type, add a branch that names both the business class and its entity class, or
                // the call falls through and no count is stored.
                if (T.Equals(typeof(Project)))
                {
                    // The second type argument names the entity class the helper works on, and the
                    // criteria string is passed through unchanged; for example,
                    // Count(typeof(Project), criteria) ends up in BaseObjects<Project,
                    // PROJECT>.Count(m_entity, criteria).
                    CurrentState.Records = BaseObjects<Project, PROJECT>.Count(m_entity, criteria);
                }
                else if (T.Equals(typeof(ProjectHistory)))
                {
                    CurrentState.Records = BaseObjects<ProjectHistory, PROJHIST>.Count(m_entity, criteria);
                }
                else if (T.Equals(typeof(ProjectPX)))
                {
                    CurrentState.Records = BaseObjects<ProjectPX, PROJECTPX>.Count(m_entity, criteria);
                }
                else if (T.Equals(typeof(TechAsset)))
                {
                    CurrentState.Records = BaseObjects<TechAsset, TECHASST>.Count(m_entity, criteria);
                }
                else if (T.Equals(typeof(TechAssetPX)))
                {
                    CurrentState.Records = BaseObjects<TechAssetPX, TAPX>.Count(m_entity, criteria);
                }
                else if (T.Equals(typeof(Docu)))
                {
                    CurrentState.Records = BaseObjects<Docu, DOCU>.Count(m_entity, criteria);
                }
                else if (T.Equals(typeof(DocuX)))
                {
                    CurrentState.Records = BaseObjects<DocuX, DOCUX>.Count(m_entity, criteria);
                }
                else if (T.Equals(typeof(_Location)))
                {
                    // The underscore names _Location and _Point are aliases to business classes
                    // and pair with the LOCATION and POINT entity classes.
                    CurrentState.Records = BaseObjects<_Location, LOCATION>.Count(m_entity, criteria);
                }
                else if (T.Equals(typeof(GeoObject)))
                {
                    CurrentState.Records = BaseObjects<GeoObject, GEOOBJ>.Count(m_entity, criteria);
                }
                else if (T.Equals(typeof(GeoArea)))
                {
                    CurrentState.Records = BaseObjects<GeoArea, GEOAREA>.Count(m_entity, criteria);
                }
                else if (T.Equals(typeof(GeoAreaAsset)))
                {
                    CurrentState.Records = BaseObjects<GeoAreaAsset, GEOAREAASSET>.Count(m_entity, criteria);
                }
                else if (T.Equals(typeof(GeoObjX)))
                {
                    CurrentState.Records = BaseObjects<GeoObjX, GEOOBJX>.Count(m_entity, criteria);
                }
                else if (T.Equals(typeof(_Point)))
                {
                    CurrentState.Records = BaseObjects<_Point, POINT>.Count(m_entity, criteria);
                }
                else if (T.Equals(typeof(Job)))
                {
                    CurrentState.Records = BaseObjects<Job, JOB>.Count(m_entity, criteria);
                }
                else if (T.Equals(typeof(JobPos)))
                {
                    CurrentState.Records = BaseObjects<JobPos, JOBPOS>.Count(m_entity, criteria);
                }
                else if (T.Equals(typeof(JobPX)))
                {
                    CurrentState.Records = BaseObjects<JobPX, JOBPX>.Count(m_entity, criteria);
                }
                else if (T.Equals(typeof(Node)))
                {
                    // The Node branches that start here pair each node-related business class with
                    // its own entity class, such as NodeHistory with NODHIST.
                    CurrentState.Records = BaseObjects<Node, NODE>.Count(m_entity, criteria);
                }
                else if (T.Equals(typeof(NodeHistory)))
                {
                    CurrentState.Records = BaseObjects<NodeHistory, NODHIST>.Count(m_entity, criteria);
                }
                else if (T.Equals(typeof(NodePX)))
                {
                    CurrentState.Records = BaseObjects<NodePX, NODPX>.Count(m_entity, criteria);
                }
                else if (T.Equals(typeof(NodePart)))
                {
                    CurrentState.Records = BaseObjects<NodePart, NODPART>.Count(m_entity, criteria);
                }
                else if (T.Equals(typeof(NodeEntry)))
                {
                    CurrentState.Records = BaseObjects<NodeEntry, NODENTRY>.Count(m_entity, criteria);
                }
                else if (T.Equals(typeof(NodeBuilding)))
                {
                    CurrentState.Records = BaseObjects<NodeBuilding, NODBLDG>.Count(m_entity, criteria);
                }
                else if (T.Equals(typeof(NodeStatistics)))
                {
                    CurrentState.Records = BaseObjects<NodeStatistics, NODSTAT>.Count(m_entity, criteria);
                }
                else if (T.Equals(typeof(NodeReport)))
                {
                    CurrentState.Records = BaseObjects<NodeReport, NODREP>.Count(m_entity, criteria);
                }
                else if (T.Equals(typeof(NodeInspection)))
                {
                    CurrentState.Records = BaseObjects<NodeInspection, NODINSP>.Count(m_entity, criteria);
                }
                else if (T.Equals(typeof(NodeObservation)))
                {
                    CurrentState.Records = BaseObjects<NodeObservation, NODOBS>.Count(m_entity, criteria);
                }
                else if (T.Equals(typeof(NodeObsMM)))
                {
                    CurrentState.Records = BaseObjects<NodeObsMM, NODOBSMM>.Count(m_entity, criteria);
                }
                else if (T.Equals(typeof(NodeMes)))
                {
                    CurrentState.Records = BaseObjects<NodeMes, NODMES>.Count(m_entity, criteria);
                }
                else if (T.Equals(typeof(NodeMesPoint)))
                {
                    CurrentState.Records = BaseObjects<NodeMesPoint, NODMP>.Count(m_entity, criteria);
                }
                else if (T.Equals(typeof(Section)))
                {
                    // The Section branches mirror the Node group, with SecSocket as an extra type;
                    // each pairs with its own SEC-prefixed entity class.
                    CurrentState.Records = BaseObjects<Section, SECTION>.Count(m_entity, criteria);
                }
                else if (T.Equals(typeof(SecSocket)))
                {
                    CurrentState.Records = BaseObjects<SecSocket, SECSOC>.Count(m_entity, criteria);
                }
                else if (T.Equals(typeof(SecHistory)))
                {
                    CurrentState.Records = BaseObjects<SecHistory, SECHIST>.Count(m_entity, criteria);
                }
                else if (T.Equals(typeof(SecPX)))
                {
                    CurrentState.Records = BaseObjects<SecPX, SECPX>.Count(m_entity, criteria);
                }
                else if (T.Equals(typeof(SecStatistics)))
                {
                    CurrentState.Records = BaseObjects<SecStatistics, SECSTAT>.Count(m_entity, criteria);
                }
                else if (T.Equals(typeof(SecReport)))
                {
                    CurrentState.Records = BaseObjects<SecReport, SECREP>.Count(m_entity, criteria);
                }
                else if (T.Equals(typeof(SecInspection)))
                {
                    CurrentState.Records = BaseObjects<SecInspection, SECINSP>.Count(m_entity, criteria);
                }
                else if (T.Equals(typeof(SecObservation)))
                {
                    CurrentState.Records = BaseObjects<SecObservation, SECOBS>.Count(m_entity, criteria);
                }
                else if (T.Equals(typeof(SecObsMM)))
                {
                    CurrentState.Records = BaseObjects<SecObsMM, SECOBSMM>.Count(m_entity, criteria);
                }
                else if (T.Equals(typeof(SecMes)))
                {
                    CurrentState.Records = BaseObjects<SecMes, SECMES>.Count(m_entity, criteria);
                }
                else if (T.Equals(typeof(SecMesPoint)))
                {
                    CurrentState.Records = BaseObjects<SecMesPoint, SECMP>.Count(m_entity, criteria);
                }
                else if (T.Equals(typeof(UserTemplate)))
                {
                    // The User branches that start here cover the user-level types, up to the
                    // trash and version types at the end of the chain.
                    CurrentState.Records = BaseObjects<UserTemplate, USRTPL>.Count(m_entity, criteria);
                }
                else if (T.Equals(typeof(UserVariant)))
                {
                    CurrentState.Records = BaseObjects<UserVariant, USRVAR>.Count(m_entity, criteria);
                }
                else if (T.Equals(typeof(UserColumn)))
                {
                    CurrentState.Records = BaseObjects<UserColumn, USRCOL>.Count(m_entity, criteria);
                }
                else if (T.Equals(typeof(UserColExt)))
                {
                    CurrentState.Records = BaseObjects<UserColExt, USRCOLEXT>.Count(m_entity, criteria);
                }
                else if (T.Equals(typeof(UserColCond)))
                {
                    CurrentState.Records = BaseObjects<UserColCond, USRCOLCOND>.Count(m_entity, criteria);
                }
                else if (T.Equals(typeof(UserClass)))
                {
                    CurrentState.Records = BaseObjects<UserClass, USRCLASS>.Count(m_entity, criteria);
                }
                else if (T.Equals(typeof(UserSymbol)))
                {
                    CurrentState.Records = BaseObjects<UserSymbol, USRSYMBOL>.Count(m_entity, criteria);
                }
                else if (T.Equals(typeof(UserTrash)))
                {
                    // UserTrash is counted through BaseTrashObjects instead of BaseObjects. It
                    // still receives the same context and criteria, so a caller sees no difference
                    // in how the count is returned.
                    CurrentState.Records = BaseTrashObjects<UserTrash, USRTRASH>.Count(m_entity, criteria);
                }
                else if (T.Equals(typeof(UserVers)))
                {
                    // UserVers is the only type counted through BaseVersionObjects, and it is the
                    // last branch; a type not matched by this point leaves Records untouched.
                    CurrentState.Records = BaseVersionObjects<UserVers, USRVER>.Count(m_entity, criteria);
                }
            }
            catch (Exception e)
            {
                // On any exception the whole state is replaced by one built from that exception,
                // so Records here comes from ObjectState(e) and not from a partial count. The
                // exception does not propagate to the caller.
                CurrentState = new ObjectState(e);
            }
            // DetectError runs after both success and failure and is given the label "Count()" and
            // the arguments T and criteria, so it sees whichever state the try or the catch left
            // behind.
            DetectError("Count()", new object[] { T, criteria });
            // The result is read back from CurrentState rather than held in a local, so the
            // returned number and CurrentState.Records always agree for this call.
            return CurrentState.Records;
        }
    }
}

using TORLATIX.Core;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Data.EF;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.Linq;
using System.Runtime.Serialization;

namespace TORLATIX.ValvaRia.Business
{
    /// <summary>
    /// DefaultProperty names "Name" as the default property for designers such as a property grid.
    /// </summary>
    [Serializable]
    [DataContract]
    [DefaultProperty("Name")]
    public sealed class Project : BaseObjects<Project, PROJECT>
    {
        /// <summary>
        /// These strings match the PROJECT entity's property names, as PRJ_PK, PRJ_Key and PRJ_Type
        /// set in the constructor show, for places where a field must be named as text.
        /// </summary>
        public const string PRJ_PK = "PRJ_PK";
        public const string PRJ_KEY = "PRJ_Key";
        public const string PRJ_TYPE = "PRJ_Type";
        public const string PRJ_ID = "PRJ_ID";
        public const string PRJ_NUMBER = "PRJ_Number";
        public const string PRJ_OFFICEID = "PRJ_OfficeId";
        public const string PRJ_OWNER = "PRJ_Owner";
        public const string PRJ_DESCRIPTION = "PRJ_Description";
        public const string PRJ_DATE = "PRJ_Date";
        public const string PRJ_COUNTRY = "PRJ_Country";
        public const string PRJ_LANGUAGE = "PRJ_Language";
        public const string PRJ_POPULATION = "PRJ_Population";
        public const string PRJ_AREATYPE = "PRJ_AreaType";
        public const string PRJ_GEP_YEAR = "PRJ_GEP_Year";
        public const string PRJ_POINT_REF = "PRJ_Point_REF";
        public const string PRJ_LOCATION_REF = "PRJ_Location_REF";
        public const string PRJ_USAGE = "PRJ_Usage";
        public const string PRJ_STATUS = "PRJ_Status";
        public const string PRJ_PERIMETER = "PRJ_Perimeter";
        public const string PRJ_OBJECTNUMBER = "PRJ_ObjectNumber";
        public const string PRJ_OBJECTDESCRIPTION = "PRJ_ObjectDescription";
        public const string PRJ_OBJECTID = "PRJ_ObjectID";
        public const string PRJ_OBJECTDATE = "PRJ_ObjectDate";
        public const string PRJ_OBJECTUSER = "PRJ_ObjectUser";
        public const string PRJ_ADMINDUTY = "PRJ_AdminDuty";
        public const string PRJ_ADMINEXECUTE = "PRJ_AdminExecute";
        public const string PRJ_ADMININSPECTION = "PRJ_AdminInspection";
        public const string PRJ_ADMINMANAGER = "PRJ_AdminManager";
        public const string PRJ_ADMINNO = "PRJ_AdminNo";
        public const string PRJ_ADMINOFFICE = "PRJ_AdminOffice";
        public const string PRJ_ADMINPERMISSION = "PRJ_AdminPermission";
        public const string PRJ_ADMINRESPONSIBLE = "PRJ_AdminResponsible";
        public const string PRJ_COMPETENCE = "PRJ_Competence";
        public const string PRJ_REFERENCE = "PRJ_Reference";
        public const string PRJ_REMARKS = "PRJ_Remarks";
        public const string PRJ_MEMO = "PRJ_Memo";
        public const string PRJ_DISCLAIMER = "PRJ_Disclaimer";
        public const string PRJ_VERSION = "PRJ_Version";
        public const string PRJ_SYSTEMORIGIN_REF = "PRJ_SystemOrigin_REF";
        public const string PRJ_METAORIGIN_REF = "PRJ_MetaOrigin_REF";
        public const string PRJ_DEFTEMPLATE_REF = "PRJ_DefTemplate_REF";
        public const string PRJ_FOREIGN_REF = "PRJ_Foreign_REF";
        public const string PRJ_PATH = "PRJ_Path";
        public const string PRJ_LOGOFILE = "PRJ_LogoFile";
        public const string PRJ_LOGOIMAGE = "PRJ_LogoImage";
        public const string PRJ_OVERALLSCORE = "PRJ_OverallScore";
        public const string PRJ_OVERALLGRADE = "PRJ_OverallGrade";
        public const string PRJ_COORDSYS = "PRJ_CoordSys";
        public const string PRJ_SHAPE_WKT = "PRJ_Shape_WKT";
        public const string PRJ_SYSTEMCOORDINATE = "PRJ_SystemCoordinate";
        public const string PRJ_MEDIASETNAME = "PRJ_MediaSetName";
        public const string PRJ_STUDY = "PRJ_Study";
        public const string PRJ_SUMMARY = "PRJ_Summary";
        public const string PRJ_METAWORKSTATION_ID = "PRJ_MetaWorkstation_ID";
        public const string PRJ_METADATABASETYPE = "PRJ_MetaDatabaseType";
        public const string PRJ_METAAUTHENTICATION = "PRJ_MetaAuthentication";
        public const string PRJ_METASERVERORPATH = "PRJ_MetaServerOrPath";
        public const string PRJ_METAPORT = "PRJ_MetaPort";
        public const string PRJ_METASERVICE = "PRJ_MetaService";
        public const string PRJ_METADATABASE = "PRJ_MetaDatabase";
        public const string PRJ_METADATABASEOPTION = "PRJ_MetaDatabaseOption";
        public const string PRJ_METAUSER = "PRJ_MetaUser";
        public const string PRJ_METAPASSWORD = "PRJ_MetaPassword";
        public const string PRJ_METAENCRYPTED = "PRJ_MetaEncrypted";
        public const string PRJ_METAHOSTDIR_REF = "PRJ_MetaHostDir_REF";
        public const string PRJ_ALTMETADATABASETYPE = "PRJ_AltMetaDatabaseType";
        public const string PRJ_ALTMETAAUTHENTICATION = "PRJ_AltMetaAuthentication";
        public const string PRJ_ALTMETASERVERORPATH = "PRJ_AltMetaServerOrPath";
        public const string PRJ_ALTMETAPORT = "PRJ_AltMetaPort";
        public const string PRJ_ALTMETASERVICE = "PRJ_AltMetaService";
        public const string PRJ_ALTMETADATABASE = "PRJ_AltMetaDatabase";
        public const string PRJ_ALTMETADATABASEOPTION = "PRJ_AltMetaDatabaseOption";
        public const string PRJ_ALTMETAUSER = "PRJ_AltMetaUser";
        public const string PRJ_ALTMETAPASSWORD = "PRJ_AltMetaPassword";
        public const string PRJ_ALTMETAENCRYPTED = "PRJ_AltMetaEncrypted";
        public const string PRJ_ALTMETAHOSTDIR_REF = "PRJ_AltMetaHostDir_REF";
        public const string PRJ_MEDIAWORKSTATION_ID = "PRJ_MediaWorkstation_ID";
        public const string PRJ_MEDIASERVICETYPE = "PRJ_MediaServiceType";
        public const string PRJ_MEDIAAUTHENTICATION = "PRJ_MediaAuthentication";
        public const string PRJ_MEDIASERVERORPATH = "PRJ_MediaServerOrPath";
        public const string PRJ_MEDIASERVICE = "PRJ_MediaService";
        public const string PRJ_MEDIAPORT = "PRJ_MediaPort";
        public const string PRJ_MEDIAPROCESS = "PRJ_MediaProcess";
        public const string PRJ_MEDIAROOTDIRECTORY = "PRJ_MediaRootDirectory";
        public const string PRJ_MEDIAUSER = "PRJ_MediaUser";
        public const string PRJ_MEDIAPASSWORD = "PRJ_MediaPassword";
        public const string PRJ_MEDIAENCRYPTED = "PRJ_MediaEncrypted";
        public const string PRJ_MEDIAHOSTDIR_REF = "PRJ_MediaHostDir_REF";
        public const string PRJ_MEDIANAMING = "PRJ_MediaNaming";
        public const string PRJ_WEBLINK = "PRJ_WebLink";
        public const string PRJ_CONTROL = "PRJ_Control";
        public const string PRJ_SYSDATA = "PRJ_SysData";
        public const string PRJ_SYSCONTROL = "PRJ_SysControl";
        public const string PRJ_DELETED = "PRJ_Deleted";
        public const string PRJ_TIMESTAMP = "PRJ_TimeStamp";
        /// <summary>
        /// The V_PRJ_ names use a different prefix from the PRJ_ field names above, and nothing in
        /// this class reads or writes them.
        /// </summary>
        public const string V_PRJ_METADATASOURCE = "V_PRJ_MetaDataSource";
        public const string V_PRJ_ALTMETADATASOURCE = "V_PRJ_AltMetaDataSource";
        public const string V_PRJ_MEDIADATASOURCE = "V_PRJ_MediaDataSource";
        public const string V_PRJ_FILENAME = "V_PRJ_FileName";
        public const string V_PRJ_GROUP = "V_PRJ_Group";

        /// <summary>
        /// The slot the fluent chain is on: 0 after Select(), then 1 to 10 as set by the Where*
        /// methods. AND and OR write into this slot.
        /// </summary>
        private int m_select = 0;
        /// <summary>
        /// Entries start as null, and the Where* methods only write into an entry equal to "".
        /// Nothing is recorded until Select() has reset the array.
        /// </summary>
        private string[] m_where = new string[20];
        /// <summary>
        /// Holds the "AND" or "OR" recorded for each slot, in step with m_where.
        /// </summary>
        private string[] m_operator = new string[20];

        /// <summary>
        /// Builds an unsaved project with a fresh GUID key. Example: new Project() gets PRJ_Key
        /// "New Project" and PRJ_Type "UKN". The single-element array holds the row that Data and
        /// the m_object[0] accesses below work on.
        /// </summary>
        public Project(string key = "New Project", string type = "UKN")
          : base(true)
        {
            m_object = new PROJECT[1];
            m_object[0] = new PROJECT()
            {
                PRJ_PK = Guid.NewGuid(),
                PRJ_Key = key,
                PRJ_Type = type
            };
            // Runs only after m_object[0] holds its PRJ_PK, so the row is in place first.
            CreateEntityKey();
            ObjectState = new ObjectState(true, 1);
        }

        /// <summary>
        /// Returns the first PROJECT the context tracks in any state, or else the first one in the
        /// store. The first tracked entry decides the result: if it is marked Deleted the result is
        /// null and the store is not queried.
        /// </summary>
        public static PROJECT First(WCUSEREntities ent)
        {
            // Including Added entries lets a project that is inserted but not yet saved be found.
            foreach (ObjectStateEntry objectStateEntry in ((ObjectContext)ent).ObjectStateManager.GetObjectStateEntries(EntityState.Added | EntityState.Modified | EntityState.Unchanged | EntityState.Deleted).Where(r => ((object)r.Entity).GetType().Equals(typeof(PROJECT))))
            {
                PROJECT entity = (PROJECT)objectStateEntry.Entity;
                return objectStateEntry.State == EntityState.Deleted ? (PROJECT)null : entity;
            }
            // Reached only when the context tracks no PROJECT entry.
            return ent.PROJECT.FirstOrDefault<PROJECT>();
        }

        /// <summary>
        /// Finds a project by PRJ_Key ignoring case, first among tracked entries and then in the
        /// store. A null or empty key gives null. Example: key "alpha" matches a tracked "ALPHA". A
        /// tracked match marked Deleted gives null instead of falling through, so a row deleted in
        /// this context is not returned from the store.
        /// </summary>
        public static PROJECT FindByKey(WCUSEREntities ent, string key)
        {
            if (string.IsNullOrEmpty(key))
                return (PROJECT)null;
            foreach (ObjectStateEntry objectStateEntry in ((ObjectContext)ent).ObjectStateManager.GetObjectStateEntries(EntityState.Added | EntityState.Modified | EntityState.Unchanged | EntityState.Deleted).Where(r => ((object)r.Entity).GetType().Equals(typeof(PROJECT))))
            {
                PROJECT entity = (PROJECT)objectStateEntry.Entity;
                if (key.Equals(entity.PRJ_Key, StringComparison.OrdinalIgnoreCase))
                    return objectStateEntry.State == EntityState.Deleted ? (PROJECT)null : entity;
            }
            return ent.PROJECT.FirstOrDefault<PROJECT>((System.Linq.Expressions.Expression<Func<PROJECT, bool>>)(r => r.PRJ_Key.Equals(key, StringComparison.OrdinalIgnoreCase)));
        }

        public static ObjectState Insert(WCUSEREntities ent, BaseObjects obj)
        {
            // At most one project row is allowed. When Count over the whole table (null criteria)
            // is above zero, a failed ObjectState carrying an exception is returned, with Executed
            // false and Records 0. Otherwise the generic BaseObjects.Insert adds obj.
            return Project.Count((WCUSEREntities)ent, (string)null) > 0 ? new ObjectState(new Exception("There is only one record allowed for the project table!"))
            {
                Executed = false,
                Records = 0
            } : BaseObjects.Insert((ObjectContext)ent, obj);
        }

        public static ObjectState Delete(ObjectContext ent, BaseObjects obj, DateTime undoPoint, string user, string workstation, int options)
        {
            return new ObjectState(true, 1);
        }

        /// <summary>
        /// Fetches this project's sections through OnSelectCallBack, or returns null when no
        /// callback is set. The callback receives the business type, the combined criteria text,
        /// ordering and paging.
        /// </summary>
        public SECTION[] SECTIONS(string criteria = null, string orderBy = null, int skip = 0, int take = 0)
        {
            if (this.OnSelectCallBack == null)
                return (SECTION[])null;
            // Caller criteria are combined with AND. Example: "T0.X = 1" becomes "(T0.X = 1) AND
            // (T0.OBJ_Project_FK = GUID '<pk>')".
            if (!string.IsNullOrEmpty(criteria))
                criteria = "(" + criteria + ") AND ";
            // With null or empty criteria, only the project filter remains, because concatenating
            // null with a string yields the string.
            criteria = criteria + "(T0.OBJ_Project_FK = GUID '" + this.PrimaryKey.ToString() + "')";
            return (SECTION[])this.OnSelectCallBack.Invoke(typeof(Section), (object)criteria, (object)orderBy, (object)skip, (object)take);
        }

        /// <summary>
        /// Asks OnNewCallBack for a Section, passing an empty first argument, leg, key, type, this
        /// project's key and seekFirst. The foreign key is set afterwards only on a valid result,
        /// so an invalid or error object comes back unchanged.
        /// </summary>
        public Section NewSection(string leg = null, string key = "New Section", string type = "UKN", bool seekFirst = false)
        {
            if (this.OnNewCallBack == null)
                return (Section)null;
            Section section = (Section)this.OnNewCallBack.Invoke(typeof(Section), (object)"", (object)leg, (object)key, (object)type, (object)this.PrimaryKey, (object)seekFirst);
            if (BaseObjects.IsValid((BaseObjects)section))
                section.Data.OBJ_Project_FK = new Guid?(this.PrimaryKey);
            return section;
        }

        /// <summary>
        /// Same pattern as SECTIONS, for nodes filtered on OBJ_Project_FK.
        /// </summary>
        public NODE[] NODES(string criteria = null, string orderBy = null, int skip = 0, int take = 0)
        {
            if (this.OnSelectCallBack == null)
                return (NODE[])null;
            if (!string.IsNullOrEmpty(criteria))
                criteria = "(" + criteria + ") AND ";
            criteria = criteria + "(T0.OBJ_Project_FK = GUID '" + this.PrimaryKey.ToString() + "')";
            return (NODE[])this.OnSelectCallBack.Invoke(typeof(Node), (object)criteria, (object)orderBy, (object)skip, (object)take);
        }

        /// <summary>
        /// Same steps as NewSection, creating a Node and setting its OBJ_Project_FK.
        /// </summary>
        public Node NewNode(string leg = null, string key = "New Node", string type = "UKN", bool seekFirst = false)
        {
            if (this.OnNewCallBack == null)
                return (Node)null;
            Node node = (Node)this.OnNewCallBack.Invoke(typeof(Node), (object)"", (object)leg, (object)key, (object)type, (object)this.PrimaryKey, (object)seekFirst);
            if (BaseObjects.IsValid((BaseObjects)node))
                node.Data.OBJ_Project_FK = new Guid?(this.PrimaryKey);
            return node;
        }

        /// <summary>
        /// Resolves participants through the PROJECTPX link rows in three steps. It selects this
        /// project's links, then selects participants whose P_PK matches any linked reference, then
        /// tags each participant with its link's PPX_Type. Returns null when no callback is set or
        /// the project has no links.
        /// </summary>
        public PARTICIPANT[] PARTICIPANTS(string criteria = null, string orderBy = null, int skip = 0, int take = 0)
        {
            if (this.OnSelectCallBack != null)
            {
                // Links are fetched without ordering or paging; the caller's orderBy, skip and
                // take apply only to the participant query.
                PROJECTPX[] projectpxArray = (PROJECTPX[])this.OnSelectCallBack.Invoke(typeof(ProjectPX), (object)("(T0.PPX_Project_FK = GUID '" + this.PrimaryKey.ToString() + "')"), (object)"", (object)0, (object)0);
                if (projectpxArray.Length != 0)
                {
                    // Example with criteria "X" and links a and b: "(X) AND ((T0.P_PK = GUID 'a')
                    // OR (T0.P_PK = GUID 'b'))". Without criteria, the text starts directly with
                    // the first term.
                    string str1 = string.IsNullOrEmpty(criteria) ? "" : "(" + criteria + ") AND (";
                    foreach (PROJECTPX projectpx in projectpxArray)
                        str1 = str1 + "(T0.P_PK = GUID '" + projectpx.PPX_Participant_REF.ToString() + "') OR ";
                    // Removes the final "OR " but keeps the space before it. The string is not
                    // empty here, because at least one link exists.
                    if (str1 != "")
                        str1 = str1.Substring(0, str1.Length - 3);
                    if (!string.IsNullOrEmpty(criteria))
                        str1 += ")";
                    PARTICIPANT[] participants = (PARTICIPANT[])this.OnSelectCallBack.Invoke(typeof(Participant), (object)str1, (object)orderBy, (object)skip, (object)take);
                    foreach (PARTICIPANT participant in participants)
                    {
                        // Copied into a local so that the lambda below captures the current
                        // participant.
                        PARTICIPANT p = participant;
                        // Takes the PPX_Type of the first link whose participant reference has a
                        // value equal to this participant's P_PK, or null when no link matches.
                        string str2 = ((IEnumerable<PROJECTPX>)projectpxArray).Where<PROJECTPX>((Func<PROJECTPX, bool>)(r =>
                        {
                            Guid? ppxParticipantRef = r.PPX_Participant_REF;
                            Guid pk = p.P_PK;
                            if (!ppxParticipantRef.HasValue)
                                return false;
                            return !ppxParticipantRef.HasValue || ppxParticipantRef.GetValueOrDefault() == pk;
                        })).Select<PROJECTPX, string>((Func<PROJECTPX, string>)(r => r.PPX_Type)).FirstOrDefault<string>();
                        // Written onto the returned entities only; the values are not stored
                        // anywhere else here.
                        p.V_P_AsType = str2;
                    }
                    return participants;
                }
            }
            return (PARTICIPANT[])null;
        }

        /// <summary>
        /// Creates a ProjectPX link between this project and the participant through OnNewCallBack,
        /// with asType as the role and true as the last argument. Returns null when the callback is
        /// missing or the participant is not valid.
        /// </summary>
        public ProjectPX AddParticipantAs(Participant participant, string asType = "UKN")
        {
            return this.OnNewCallBack != null && BaseObjects.IsValid((BaseObjects)participant) ? (ProjectPX)this.OnNewCallBack.Invoke(typeof(ProjectPX), (object)"", (object)this.PrimaryKey, (object)participant.PrimaryKey, (object)asType, (object)true) : (ProjectPX)null;
        }

        public override DOCU[] DOCUMENTS(string criteria = null, string orderBy = null, int skip = 0, int take = 0)
        {
            return base.DOCUMENTS(criteria, orderBy, skip, take);
        }

        public override DocuX AddDocument(Docu obj, bool exclusive)
        {
            return base.AddDocument(obj, exclusive);
        }

        /// <summary>
        /// Stores the location's primary key in PRJ_Location_REF, or clears the reference when obj
        /// is not valid. Does nothing when this project is invalid. Only the reference changes;
        /// nothing is saved here.
        /// </summary>
        public void SetLocation(_Location obj)
        {
            if (!BaseObjects.IsValid((BaseObjects)this))
                return;
            this.Data.PRJ_Location_REF = BaseObjects.IsValid((BaseObjects)obj) ? new Guid?(obj.PrimaryKey) : new Guid?();
        }

        /// <summary>
        /// Loads the referenced location through OnFindCallBack. Returns null when the callback is
        /// missing, the project is invalid, no reference is set, or the found object's Deleted has
        /// a value.
        /// </summary>
        public _Location GetLocation()
        {
            if (this.OnFindCallBack == null || !BaseObjects.IsValid((BaseObjects)this) || !this.Data.PRJ_Location_REF.HasValue)
                return (_Location)null;
            BaseObjects baseObjects = this.OnFindCallBack.Invoke(typeof(_Location), this.Data.PRJ_Location_REF.Value);
            if (baseObjects.Deleted.HasValue)
                return (_Location)null;
            return (_Location)baseObjects;
        }

        /// <summary>
        /// Same pattern as SECTIONS, for history rows filtered on H_Project_FK.
        /// </summary>
        public PROJHIST[] HISTORYS(string criteria = null, string orderBy = null, int skip = 0, int take = 0)
        {
            if (this.OnSelectCallBack == null)
                return (PROJHIST[])null;
            if (!string.IsNullOrEmpty(criteria))
                criteria = "(" + criteria + ") AND ";
            criteria = criteria + "(T0.H_Project_FK = GUID '" + this.PrimaryKey.ToString() + "')";
            return (PROJHIST[])this.OnSelectCallBack.Invoke(typeof(ProjectHistory), (object)criteria, (object)orderBy, (object)skip, (object)take);
        }

        /// <summary>
        /// Passes shortText, type, status, enteringDate, the project key and seekFirst to
        /// OnNewCallBack. H_Project_FK is set only when the result is valid.
        /// </summary>
        public ProjectHistory NewHistory(string shortText = "New History", string type = "UKN", string status = "UKN", DateTime? enteringDate = null, bool seekFirst = false)
        {
            if (this.OnNewCallBack == null)
                return (ProjectHistory)null;
            ProjectHistory projectHistory = (ProjectHistory)this.OnNewCallBack.Invoke(typeof(ProjectHistory), (object)"", (object)shortText, (object)type, (object)status, (object)enteringDate, (object)this.PrimaryKey, (object)seekFirst);
            if (BaseObjects.IsValid((BaseObjects)projectHistory))
                projectHistory.Data.H_Project_FK = this.PrimaryKey;
            return projectHistory;
        }

        /// <summary>
        /// Writes the primary meta connection fields from loose values, and does nothing when the
        /// project is invalid. Authentication goes through CoreLib.ToInt with a fallback of 0.
        /// Service, database and user go through CoreLib.ToNull. GetMetaConnection reads these
        /// fields back.
        /// </summary>
        public void SetMetaConnection(string dbType, string serverOrPath, string service, string database, string userName, string password, int? authentication, bool? encrypted, string options, Guid? workstationID = null)
        {
            if (!BaseObjects.IsValid((BaseObjects)this))
                return;
            this.m_object[0].PRJ_MetaDatabaseType = dbType;
            this.m_object[0].PRJ_MetaAuthentication = new int?(CoreLib.ToInt((object)authentication, 0));
            this.m_object[0].PRJ_MetaServerOrPath = serverOrPath;
            this.m_object[0].PRJ_MetaService = CoreLib.ToNull((object)service);
            this.m_object[0].PRJ_MetaDatabase = CoreLib.ToNull((object)database);
            this.m_object[0].PRJ_MetaUser = CoreLib.ToNull((object)userName);
            // The password is stored through CryptoLib.EncryptString. A null or empty password is
            // stored as null, and GetMetaConnection later returns it as "".
            this.m_object[0].PRJ_MetaPassword = !string.IsNullOrEmpty(password) ? ValvaRiaBusiness.CryptoLib.EncryptString(password, (string)null) : (string)null;
            this.m_object[0].PRJ_MetaEncrypted = new bool?(CoreLib.ToBool((object)encrypted));
            this.m_object[0].PRJ_MetaDatabaseOption = options;
            // Assigned as given, so a null workstationID clears any earlier value.
            this.m_object[0].PRJ_MetaWorkstation_ID = workstationID;
        }

        /// <summary>
        /// Same as the overload above, but reads a ConnectionInfo: Authentication is cast to int
        /// directly and Encrypted is copied as is. info is dereferenced without a null check.
        /// </summary>
        public void SetMetaConnection(ConnectionInfo info, Guid? workstationID = null)
        {
            if (!BaseObjects.IsValid((BaseObjects)this))
                return;
            this.m_object[0].PRJ_MetaDatabaseType = info.DatabaseTypeText;
            this.m_object[0].PRJ_MetaAuthentication = new int?((int)info.Authentication);
            this.m_object[0].PRJ_MetaServerOrPath = info.ServerOrPath;
            this.m_object[0].PRJ_MetaService = CoreLib.ToNull((object)info.Service);
            this.m_object[0].PRJ_MetaDatabase = CoreLib.ToNull((object)info.DatabaseName);
            this.m_object[0].PRJ_MetaUser = CoreLib.ToNull((object)info.UserName);
            this.m_object[0].PRJ_MetaPassword = !string.IsNullOrEmpty(info.Password) ? ValvaRiaBusiness.CryptoLib.EncryptString(info.Password, (string)null) : (string)null;
            this.m_object[0].PRJ_MetaEncrypted = new bool?(info.Encrypted);
            this.m_object[0].PRJ_MetaDatabaseOption = info.Options;
            this.m_object[0].PRJ_MetaWorkstation_ID = workstationID;
        }

        /// <summary>
        /// Rebuilds a ConnectionInfo from the stored meta fields and decrypts the password with the
        /// same null second argument used when it was set. Returns null when the project is
        /// invalid. Covers only the PRJ_Meta* fields, not the PRJ_AltMeta* or PRJ_Media* ones.
        /// </summary>
        public ConnectionInfo GetMetaConnection()
        {
            if (!BaseObjects.IsValid((BaseObjects)this))
                return (ConnectionInfo)null;
            return new ConnectionInfo()
            {
                DatabaseTypeText = this.m_object[0].PRJ_MetaDatabaseType,
                Authentication = (AuthenticationType)CoreLib.ToInt((object)this.m_object[0].PRJ_MetaAuthentication, 0),
                ServerOrPath = this.m_object[0].PRJ_MetaServerOrPath,
                Service = this.m_object[0].PRJ_MetaService,
                DatabaseName = this.m_object[0].PRJ_MetaDatabase,
                UserName = this.m_object[0].PRJ_MetaUser,
                Password = string.IsNullOrEmpty(this.m_object[0].PRJ_MetaPassword) ? "" : ValvaRiaBusiness.CryptoLib.DecryptString(this.m_object[0].PRJ_MetaPassword, (string)null),
                Encrypted = CoreLib.ToBool((object)this.m_object[0].PRJ_MetaEncrypted),
                Options = this.m_object[0].PRJ_MetaDatabaseOption
            };
        }

        /// <summary>
        /// Hands this object and reference to OnAttachCallBack and casts its result to Project;
        /// without a callback, returns this unchanged.
        /// </summary>
        public Project Attach(string reference)
        {
            return this.OnAttachCallBack != null ? (Project)this.OnAttachCallBack.Invoke((BaseObjects)this, reference) : this;
        }

        /// <summary>
        /// Starts a fluent query: clears all 20 slots and sets m_select to 0. Trace:
        /// Select().WhereLeg("X").AND.WhereFromNode("Y") leaves m_where[2]="(X)",
        /// m_operator[2]="AND", m_where[4]="(Y)" and m_select=4, which SECTIONSEx then forwards.
        /// </summary>
        public Project Select()
        {
            for (int index = 0; index < 20; ++index)
            {
                this.m_where[index] = "";
                this.m_operator[index] = "";
            }
            this.m_select = 0;
            return this;
        }

        /// <summary>
        /// Records AND for the current slot unless that slot already has an operator, and returns
        /// this for chaining. Right after Select(), it lands in slot 0.
        /// </summary>
        public Project AND
        {
            get
            {
                if (this.m_operator[this.m_select] == "")
                    this.m_operator[this.m_select] = "AND";
                return this;
            }
            set
            {
            }
        }

        /// <summary>
        /// Counterpart of AND. The first operator written to a slot wins, so .AND.OR leaves "AND".
        /// </summary>
        public Project OR
        {
            get
            {
                if (this.m_operator[this.m_select] == "")
                    this.m_operator[this.m_select] = "OR";
                return this;
            }
            set
            {
            }
        }

        /// <summary>
        /// Moves to slot 1 and stores the criteria in parentheses. A second call for the same slot
        /// keeps the first text. With the default "", the slot becomes "()".
        /// </summary>
        public Project WhereTechAsset(string criteria = "")
        {
            this.m_select = 1;
            if (this.m_where[this.m_select] == "")
                this.m_where[this.m_select] += "(" + criteria + ")";
            return this;
        }

        /// <summary>
        /// Slot 2, with the same rules as WhereTechAsset.
        /// </summary>
        public Project WhereLeg(string criteria = "")
        {
            this.m_select = 2;
            if (this.m_where[this.m_select] == "")
                this.m_where[this.m_select] += "(" + criteria + ")";
            return this;
        }

        /// <summary>
        /// Slot 3, with the same rules as WhereTechAsset.
        /// </summary>
        public Project WhereParentSection(string criteria = "")
        {
            this.m_select = 3;
            if (this.m_where[this.m_select] == "")
                this.m_where[this.m_select] += "(" + criteria + ")";
            return this;
        }

        /// <summary>
        /// Slot 4, with the same rules as WhereTechAsset.
        /// </summary>
        public Project WhereFromNode(string criteria = "")
        {
            this.m_select = 4;
            if (this.m_where[this.m_select] == "")
                this.m_where[this.m_select] += "(" + criteria + ")";
            return this;
        }

        /// <summary>
        /// Slot 5, with the same rules as WhereTechAsset.
        /// </summary>
        public Project WhereToNode(string criteria = "")
        {
            this.m_select = 5;
            if (this.m_where[this.m_select] == "")
                this.m_where[this.m_select] += "(" + criteria + ")";
            return this;
        }

        /// <summary>
        /// Slot 6, with the same rules as WhereTechAsset.
        /// </summary>
        public Project WhereFromLocation(string criteria = "")
        {
            this.m_select = 6;
            if (this.m_where[this.m_select] == "")
                this.m_where[this.m_select] += "(" + criteria + ")";
            return this;
        }

        /// <summary>
        /// Slot 7, with the same rules as WhereTechAsset.
        /// </summary>
        public Project WhereToLocation(string criteria = "")
        {
            this.m_select = 7;
            if (this.m_where[this.m_select] == "")
                this.m_where[this.m_select] += "(" + criteria + ")";
            return this;
        }

        /// <summary>
        /// Slot 8, with the same rules as WhereTechAsset.
        /// </summary>
        public Project WhereFromPoint(string criteria = "")
        {
            this.m_select = 8;
            if (this.m_where[this.m_select] == "")
                this.m_where[this.m_select] += "(" + criteria + ")";
            return this;
        }

        /// <summary>
        /// Slot 9, with the same rules as WhereTechAsset.
        /// </summary>
        public Project WhereMidPoint(string criteria = "")
        {
            this.m_select = 9;
            if (this.m_where[this.m_select] == "")
                this.m_where[this.m_select] += "(" + criteria + ")";
            return this;
        }

        /// <summary>
        /// Slot 10, the highest slot any Where* method uses.
        /// </summary>
        public Project WhereToPoint(string criteria = "")
        {
            this.m_select = 10;
            if (this.m_where[this.m_select] == "")
                this.m_where[this.m_select] += "(" + criteria + ")";
            return this;
        }

        /// <summary>
        /// Like SECTIONS, but it also adds the T0.OBJ_Deleted = Null term and passes m_where,
        /// m_operator and m_select to OnSelectCallBack, which must interpret them. The chain state
        /// is not reset afterwards, so later calls reuse it until Select() runs again.
        /// </summary>
        public SECTION[] SECTIONSEx(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
        {
            if (this.OnSelectCallBack == null)
                return (SECTION[])null;
            if (!string.IsNullOrEmpty(criteria))
                criteria = "(" + criteria + ") AND ";
            criteria = criteria + "((T0.OBJ_Project_FK = GUID '" + this.PrimaryKey.ToString() + "') AND (T0.OBJ_Deleted = Null))";
            return (SECTION[])this.OnSelectCallBack.Invoke(typeof(Section), (object)criteria, (object)orderBy, (object)skip, (object)take, (object)this.m_where, (object)this.m_operator, (object)this.m_select);
        }

        /// <summary>
        /// Creates no PROJECT row here, unlike the constructor that takes key and type.
        /// </summary>
        public Project()
        {
        }

        /// <summary>
        /// Wraps an existing PROJECT row through the base constructor.
        /// </summary>
        public Project(PROJECT obj)
          : base(obj)
        {
        }

        /// <summary>
        /// Wraps an array of PROJECT rows through the base constructor.
        /// </summary>
        public Project(PROJECT[] obj)
          : base(obj)
        {
        }

        /// <summary>
        /// Builds an object that carries err instead of data, through the base constructor.
        /// </summary>
        public Project(Exception err)
          : base(err)
        {
        }

        /// <summary>
        /// Queries PROJECT rows from the context through the generic GetObjects, using raw criteria
        /// text, ordering and paging, with no project filter added.
        /// </summary>
        public static PROJECT[] PROJECTS(WCUSEREntities ent, string criteria, string orderBy, int skip, int take)
        {
            return BaseObjects<Project, PROJECT>.GetObjects((ObjectContext)ent, criteria, orderBy, skip, take);
        }
    }
}

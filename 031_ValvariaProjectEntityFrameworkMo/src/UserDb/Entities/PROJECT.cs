/*
 * Holds one PROJECT row, the parent here of NODE, PROJECTPX, PROJHIST and SECTION, which hang off
 * it as collections. The constructor fills each collection with an empty HashSet so a new PROJECT
 * can take children at once. Beyond descriptive and administrative text, it stores connection
 * settings in three parallel groups, Meta, AltMeta and Media, each with a type, authentication,
 * server or path, port, service, user, password and an encrypted flag.
 */
using System;
using System.Collections.Generic;

namespace Valvaria.Project.EntityFrameworkModel.UserDb.Entities
{
    public partial class PROJECT
    {
        /// <summary>
        /// On a freshly constructed PROJECT the four collections are empty rather than null, so
        /// calling Add on NODE or SECTION works without a prior null check.
        /// </summary>
        public PROJECT()
        {
            // HashSet keeps one entry per equal element, so adding the same NODE instance twice
            // leaves Count at 1.
            NODE = new HashSet<NODE>();
            PROJECTPX = new HashSet<PROJECTPX>();
            PROJHIST = new HashSet<PROJHIST>();
            SECTION = new HashSet<SECTION>();
        }

        /// <summary>
        /// Non-nullable Guid key; Guid.Empty until assigned.
        /// </summary>
        public Guid PRJ_PK { get; set; }
        public string PRJ_Key { get; set; }
        public string PRJ_Type { get; set; }
        public string PRJ_ID { get; set; }
        public string PRJ_Number { get; set; }
        public string PRJ_OfficeId { get; set; }
        public string PRJ_Owner { get; set; }
        public string PRJ_Description { get; set; }
        public DateTime? PRJ_Date { get; set; }
        public string PRJ_Country { get; set; }
        public string PRJ_Language { get; set; }
        public int? PRJ_Population { get; set; }
        public decimal? PRJ_AreaType { get; set; }
        public int? PRJ_GEP_Year { get; set; }
        public Guid? PRJ_Point_REF { get; set; }
        public Guid? PRJ_Location_REF { get; set; }
        public int? PRJ_Usage { get; set; }
        public int? PRJ_Status { get; set; }
        public string PRJ_Perimeter { get; set; }
        public string PRJ_ObjectNumber { get; set; }
        public string PRJ_ObjectDescription { get; set; }
        public string PRJ_ObjectID { get; set; }
        public DateTime? PRJ_ObjectDate { get; set; }
        public string PRJ_ObjectUser { get; set; }
        public string PRJ_AdminDuty { get; set; }
        public string PRJ_AdminExecute { get; set; }
        public string PRJ_AdminInspection { get; set; }
        public string PRJ_AdminManager { get; set; }
        public string PRJ_AdminNo { get; set; }
        public string PRJ_AdminOffice { get; set; }
        public string PRJ_AdminPermission { get; set; }
        public string PRJ_AdminResponsible { get; set; }
        public string PRJ_Competence { get; set; }
        public string PRJ_Reference { get; set; }
        public string PRJ_Remarks { get; set; }
        public string PRJ_Memo { get; set; }
        public string PRJ_Disclaimer { get; set; }
        public string PRJ_Version { get; set; }
        public Guid? PRJ_SystemOrigin_REF { get; set; }
        public Guid? PRJ_MetaOrigin_REF { get; set; }
        public Guid? PRJ_DefTemplate_REF { get; set; }
        public string PRJ_Foreign_REF { get; set; }
        public string PRJ_Path { get; set; }
        public string PRJ_LogoFile { get; set; }
        /// <summary>
        /// Logo bytes sit beside PRJ_LogoFile; they are separate columns and nothing in this class
        /// keeps them in step.
        /// </summary>
        public byte[] PRJ_LogoImage { get; set; }
        public decimal? PRJ_OverallScore { get; set; }
        public decimal? PRJ_OverallGrade { get; set; }
        public string PRJ_CoordSys { get; set; }
        public string PRJ_Shape_WKT { get; set; }
        public string PRJ_SystemCoordinate { get; set; }
        public string PRJ_MediaSetName { get; set; }
        public string PRJ_Study { get; set; }
        public string PRJ_Summary { get; set; }
        /// <summary>
        /// PRJ_MetaWorkstation_ID and PRJ_MediaWorkstation_ID are Guid? values with no navigation
        /// property, like the _REF columns.
        /// </summary>
        public Guid? PRJ_MetaWorkstation_ID { get; set; }
        public string PRJ_MetaDatabaseType { get; set; }
        /// <summary>
        /// Authentication is int? while the port is a string, so a port must be parsed before any
        /// numeric use.
        /// </summary>
        public int? PRJ_MetaAuthentication { get; set; }
        public string PRJ_MetaServerOrPath { get; set; }
        public string PRJ_MetaPort { get; set; }
        public string PRJ_MetaService { get; set; }
        public string PRJ_MetaDatabase { get; set; }
        public string PRJ_MetaDatabaseOption { get; set; }
        public string PRJ_MetaUser { get; set; }
        public string PRJ_MetaPassword { get; set; }
        /// <summary>
        /// bool? has three states, true, false and null; a test for == false does not match null,
        /// so null needs its own branch.
        /// </summary>
        public bool? PRJ_MetaEncrypted { get; set; }
        public Guid? PRJ_MetaHostDir_REF { get; set; }
        /// <summary>
        /// Mirrors the Meta group field for field under AltMeta names; nothing links the two
        /// groups, so each is read and written on its own.
        /// </summary>
        public string PRJ_AltMetaDatabaseType { get; set; }
        public int? PRJ_AltMetaAuthentication { get; set; }
        public string PRJ_AltMetaServerOrPath { get; set; }
        public string PRJ_AltMetaPort { get; set; }
        public string PRJ_AltMetaService { get; set; }
        public string PRJ_AltMetaDatabase { get; set; }
        public string PRJ_AltMetaDatabaseOption { get; set; }
        public string PRJ_AltMetaUser { get; set; }
        public string PRJ_AltMetaPassword { get; set; }
        public bool? PRJ_AltMetaEncrypted { get; set; }
        public Guid? PRJ_AltMetaHostDir_REF { get; set; }
        /// <summary>
        /// The Media group has a service type, process and root directory in place of the Meta
        /// group's database type, database and option.
        /// </summary>
        public Guid? PRJ_MediaWorkstation_ID { get; set; }
        public string PRJ_MediaServiceType { get; set; }
        public int? PRJ_MediaAuthentication { get; set; }
        public string PRJ_MediaServerOrPath { get; set; }
        public string PRJ_MediaService { get; set; }
        public string PRJ_MediaPort { get; set; }
        public string PRJ_MediaProcess { get; set; }
        public string PRJ_MediaRootDirectory { get; set; }
        public string PRJ_MediaUser { get; set; }
        public string PRJ_MediaPassword { get; set; }
        public bool? PRJ_MediaEncrypted { get; set; }
        public Guid? PRJ_MediaHostDir_REF { get; set; }
        public string PRJ_MediaNaming { get; set; }
        public string PRJ_WebLink { get; set; }
        public long? PRJ_Control { get; set; }
        public decimal? PRJ_SysData { get; set; }
        public long? PRJ_SysControl { get; set; }
        public DateTime? PRJ_Deleted { get; set; }
        public DateTime? PRJ_TimeStamp { get; set; }
        /// <summary>
        /// A string, independent of the Guid? PRJ_SystemOrigin_REF; neither column is derived from
        /// the other.
        /// </summary>
        public string PRJ_SystemID { get; set; }

        /// <summary>
        /// Named after its element type; virtual so a lazy-loading proxy, when enabled, can fill it
        /// on first access, otherwise it holds only children loaded or added in the current
        /// context.
        /// </summary>
        public virtual ICollection<NODE> NODE { get; set; }
        public virtual ICollection<PROJECTPX> PROJECTPX { get; set; }
        public virtual ICollection<PROJHIST> PROJHIST { get; set; }
        public virtual ICollection<SECTION> SECTION { get; set; }
    }
}

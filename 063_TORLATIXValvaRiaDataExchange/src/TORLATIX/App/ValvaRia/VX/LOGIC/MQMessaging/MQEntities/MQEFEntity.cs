/*
 * Turns one parsed XML record into a database change. While the tag is parsed, each field is
 * handed to an MQEntity that the subclass supplies. When parsing ends, one action runs against the
 * current project's user database. That action picks create, modify, modify-by-key or delete from
 * the stored operation. If the subclass asks for a commit, it copies the parsed values onto the
 * entity object and saves. The static compiled queries give subclasses fast lookups by primary key
 * or key string, and each one skips rows whose deleted stamp is set.
 */
using System;
using System.Linq;
using System.Data.Entity.Core.Objects.DataClasses;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.MQ;
using System.Xml;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Database;
using System.Data.Entity.Core.Objects;
using System.Data.Entity;
using TORLATIX.ValvaRia.MQData;
using System.Linq.Expressions;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.MQMessaging.MQEntities
{
    /// <summary>
    /// Subclasses supply the MQEntity, the target EntityObject and the operation bodies; the base
    /// class only fixes the order in which they are called.
    /// </summary>
    public abstract class MQEFEntity : XMLParseTagWithFields
    {
        /// <summary>
        /// Not read-only: a modify whose record is not found switches this to create inside
        /// fieldParsingEnd.
        /// </summary>
        protected CMD_op m_operation;

        public MQEFEntity(CMD_op operation)
        {
            m_operation = operation;
        }

        /// <summary>
        /// Public read-only view of needCommit, so callers can ask without being able to override
        /// it.
        /// </summary>
        public bool hasCommit()
        {
            return needCommit();
        }

        /// <summary>
        /// With the default false, fieldParsingEnd still runs the operation but never copies
        /// properties or saves.
        /// </summary>
        protected virtual bool needCommit()
        {
            return false;
        }

        /// <summary>
        /// May be null; delete only marks an object when this returns one, and a commit needs a
        /// non-null object to copy into.
        /// </summary>
        public virtual EntityObject theObject()
        {
            return null;
        }

        /// <summary>
        /// checkInDb is true for a plain create and false when modify has already found no record.
        /// </summary>
        protected virtual void Create(WCUSEREntities context, bool checkInDb = true)
        {
        }

        /// <returns>True wenn dieses Objekt in der Datenbank vorhanden war udn modifiziert wurde. False wenn nicht.</returns>
        protected virtual bool Modify(WCUSEREntities context)
        {
            return true;
        }

        protected virtual void Delete(WCUSEREntities context)
        {
        }

        protected virtual void ModifyByKey(WCUSEREntities context)
        {
        }

        protected virtual void DeleteByKey(WCUSEREntities context)
        {
        }

        /// <summary>
        /// fieldParsingStart dereferences the result at once, so any subclass that gets parsed must
        /// return a non-null entity here.
        /// </summary>
        protected virtual MQEntity getMQEntity()
        {
            return null;
        }

        /// <summary>
        /// Schnittstelle für die Klassen - die Punkte - in der Ableitung PointParsingFile können Nodes Sections oder Observations in der Datenbank liegen
        /// und bearbeitet werden
        /// </summary>
        protected virtual void AfterCopingProperties(WCUSEREntities context)
        {
        }

        /// <summary>
        /// Runs before any field is parsed, so mqentity exists by the time ParseField forwards to
        /// it.
        /// </summary>
        protected override void fieldParsingStart()
        {
            mqentity = getMQEntity();
            mqentity.OnlyModified = true;
            // Carries the id held by this parsed tag over to the MQEntity that collects the field
            // values.
            mqentity.m_id = m_id;
        }

        protected override void fieldParsingEnd()
        {
            // All steps below share the one context given to this action, so the operation, the
            // property copy and the save act on the same tracked objects.
            TORLATIX.ValvaRia.WCProject.CurrentProject.UserDatabase.ExecuteAction((context) =>
            {
                if (m_operation == CMD_op.modifyByKey)
                    ModifyByKey(context);
                else if (m_operation == CMD_op.modify)
                {
                    // A false result means the record was not in the database, for example an
                    // update message for a row that no local database has yet.
                    bool b = Modify(context);

                    if (b == false)
                    {
                        // not in Db, create
                        m_operation = CMD_op.create;
                        // b is always false here, so Create is told not to look in the database
                        // again.
                        Create(context, b);
                    }
                }
                else if (m_operation == CMD_op.create)
                    Create(context, true);
                else if (m_operation == CMD_op.delete)
                {
                    Delete(context);
                    // MarkDeleted runs after the subclass's Delete, with a null parent delete
                    // time.
                    if(theObject()!=null)
                       context.MarkDeleted(theObject(), parentDeleteTime: null);
                }

                // Returning here skips the copy and the save for every operation, including
                // delete.
                if (!needCommit())
                    return;
                // Copies the values gathered while parsing onto the object the subclass prepared
                // during the operation.
                mqentity.CopyPropertiesTo(theObject());
                AfterCopingProperties(context);
                // The predicate is false for entries whose Object is a NODPART or JOBPOS and true
                // for all others.
                context.SaveAndSendMessages(this, x => !(x.Object is NODPART || x.Object is JOBPOS));
            });
        }

        /// <summary>
        /// Parsing is handed to mqentity, so this tag keeps no field values of its own.
        /// </summary>
        public override void ParseField(string fieldName, XmlReader reader)
        {
            mqentity.ParseField(fieldName, reader);
        }

        /// <summary>
        /// Each compiled query takes a context and a value and matches undeleted rows only; callers
        /// still pick the result with First, Single or enumeration.
        /// </summary>
        public static Func<WCUSEREntities, Guid, IQueryable<NODE>> queryNode = CompiledQuery.Compile<WCUSEREntities, Guid, IQueryable<NODE>>((ctx, guid) => ctx.NODE.Where(node=>node.OBJ_PK == guid && node.OBJ_Deleted == null));
        protected static Func<WCUSEREntities, Guid, IQueryable<NODPART>> queryNodePart = CompiledQuery.Compile<WCUSEREntities, Guid, IQueryable<NODPART>>((ctx, guid) => ctx.NODPART.Where(nodePart=>nodePart.NOP_PK==guid && nodePart.NOP_Deleted == null));
        protected static Func<WCUSEREntities, Guid, IQueryable<NODENTRY>> queryNodeEntry = CompiledQuery.Compile<WCUSEREntities, Guid, IQueryable<NODENTRY>>((ctx, guid) => ctx.NODENTRY.Where(nodeEntry => nodeEntry.NOE_PK == guid && nodeEntry.NOE_Deleted == null));
        protected static Func<WCUSEREntities, Guid, IQueryable<SECTION>> querySection = CompiledQuery.Compile<WCUSEREntities, Guid, IQueryable<SECTION>>((ctx, guid) => ctx.SECTION.Where(section => section.OBJ_PK == guid && section.OBJ_Deleted == null));
        protected static Func<WCUSEREntities, Guid, IQueryable<SECINSP>> querySectionInspection = CompiledQuery.Compile<WCUSEREntities, Guid, IQueryable<SECINSP>>((ctx, guid) => ctx.SECINSP.Where(secinsp => secinsp.INS_PK == guid && secinsp.INS_Deleted == null));
        protected static Func<WCUSEREntities, Guid, IQueryable<NODINSP>> queryNodeInspection = CompiledQuery.Compile<WCUSEREntities, Guid, IQueryable<NODINSP>>((ctx, guid) => ctx.NODINSP.Where(nodinsp => nodinsp.INS_PK == guid && nodinsp.INS_Deleted == null));
        protected static Func<WCUSEREntities, Guid, IQueryable<SECOBS>> querySectionObservation = CompiledQuery.Compile<WCUSEREntities, Guid, IQueryable<SECOBS>>((ctx, guid) => ctx.SECOBS.Where(secobs => secobs.OBS_PK == guid && secobs.OBS_Deleted == null));
        protected static Func<WCUSEREntities, Guid, IQueryable<NODOBS>> queryNodeObservation = CompiledQuery.Compile<WCUSEREntities, Guid, IQueryable<NODOBS>>((ctx, guid) => ctx.NODOBS.Where(nodobs => nodobs.OBS_PK == guid && nodobs.OBS_Deleted == null));
        /// <summary>
        /// Matches all undeleted measurements of one inspection that share both the given type and
        /// the given method.
        /// </summary>
        public static Func<WCUSEREntities, Guid, string, string, IQueryable<SECMES>> querySecMesTypeMethod = CompiledQuery.Compile<WCUSEREntities, Guid, string, string, IQueryable<SECMES>>((ctx, guid, typeMes, method) => ctx.SECMES.Where(secmes => secmes.MES_Inspection_FK == guid && secmes.MES_Type == typeMes && secmes.MES_Method == method && secmes.MES_Deleted == null));
        public static Func<WCUSEREntities, Guid, IQueryable<SECMES>> querySecMes = CompiledQuery.Compile<WCUSEREntities, Guid, IQueryable<SECMES>>((ctx, guid) => ctx.SECMES.Where(secmes => secmes.MES_Inspection_FK == guid && secmes.MES_Deleted == null));
        public static Func<WCUSEREntities, Guid, string, string, IQueryable<NODMES>> queryNodMesTypeMethod = CompiledQuery.Compile<WCUSEREntities, Guid, string, string, IQueryable<NODMES>>((ctx, guid, typeMes, method) => ctx.NODMES.Where(nodmes => nodmes.MES_Inspection_FK == guid && nodmes.MES_Type == typeMes && nodmes.MES_Method == method && nodmes.MES_Deleted == null));
        public static Func<WCUSEREntities, Guid, IQueryable<NODMES>> queryNodMes = CompiledQuery.Compile<WCUSEREntities, Guid, IQueryable<NODMES>>((ctx, guid) => ctx.NODMES.Where(nodmes => nodmes.MES_Inspection_FK == guid && nodmes.MES_Deleted == null));
        /// <summary>
        /// Looks up by key string instead of primary key, the kind of lookup the modifyByKey and
        /// deleteByKey paths work with.
        /// </summary>
        public static Func<WCUSEREntities, string, IQueryable<NODE>> QueryNodeByKey = CompiledQuery.Compile<WCUSEREntities, string, IQueryable<NODE>>((ctx, key) => ctx.NODE.Where(node => node.OBJ_Key==key && node.OBJ_Deleted == null));
        public static Func<WCUSEREntities, string, IQueryable<SECTION>> QuerySectionByKey = CompiledQuery.Compile<WCUSEREntities, string, IQueryable<SECTION>>((ctx, key) => ctx.SECTION.Where(section => section.OBJ_Key == key && section.OBJ_Deleted == null));
        protected static Func<WCUSEREntities, Guid, IQueryable<GEOAREA>> queryGeoarea = CompiledQuery.Compile<WCUSEREntities, Guid, IQueryable<GEOAREA>>((ctx, guid) => ctx.GEOAREA.Where(geoarea=>geoarea.GEA_PK == guid && geoarea.GEA_Deleted == null));


        /// <summary>
        /// Set from the application environment when the object is built, separately from the
        /// project database used in fieldParsingEnd.
        /// </summary>
        protected UserDatabase userDb = TORLATIXCommon.Application.Environment.UserDatabase;

        /// <summary>
        /// MQ Entity zum parsen von xml erhalten
        /// </summary>
        protected MQEntity mqentity;

        /// <summary>
        /// Pairs an entity object with the operation to apply to it, so the two can be stored or
        /// passed together.
        /// </summary>
        protected class EFObject_CMDOp
        {
            public EntityObject efObject;
            public CMD_op operation;

            public EFObject_CMDOp(EntityObject obj, CMD_op cmdop)
            {
                efObject = obj;
                operation = cmdop;
            }
        }
    }
}

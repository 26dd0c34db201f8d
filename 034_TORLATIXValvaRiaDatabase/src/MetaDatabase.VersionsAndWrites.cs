/*
 * Wraps entity-framework records for the trash, log and version tables into business objects, and
 * sends generic insert, update, delete, undo-delete and count requests to per-type static methods.
 * Most public methods here share one pattern: the work runs inside a try, the outcome is stored in
 * CurrentState (taken from the new object's own ObjectState, built from a count, or built from the
 * caught exception), DetectError is then called with the method name and arguments, and the result
 * is returned, which is null when the work failed. Exceptions inside those try blocks are
 * therefore reported through CurrentState rather than thrown, so callers must read CurrentState
 * after each call; every call overwrites it. The Cast overloads turn entity records into business
 * objects, and the EntityObject versions of Cast, Insert and Delete pick an overload by exact
 * runtime type before reaching the BaseObjects methods.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;
using System;
using System.Linq;

using System.Data.Entity.Core.Objects;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Database
{
    /// <summary>
    /// Contient les prototypes des méthodes de gestion de la base de donnée métier
    /// </summary>
    public partial class MetaDatabase : Database, IDisposable
    {
        #region MetaTrash

        /// <summary>
        /// Retrouve un objet de type METATRASH grâce à la PK 
        /// </summary>
        public MetaTrash FindMetaTrashByPK(Guid pk)
        {
            // Starts as null so that, if the lookup or the wrapper constructor throws, the caller
            // receives null and the error is found only in CurrentState.
            MetaTrash obj = null;
            try
            {
                // The record found by primary key is wrapped in a MetaTrash, and that wrapper's
                // own ObjectState becomes the database's current state on the next line.
                obj = new MetaTrash(MetaTrash.FindByPK(this.m_entity, pk));
                this.CurrentState = obj.ObjectState;
                // Callbacks are installed only on the success path; when an exception is caught,
                // obj is still null and no callbacks are attached.
                this.InstallCallBacks(obj);
            }
            catch (Exception err)
            {
                // The exception is turned into a state object instead of being rethrown, so the
                // method still reaches DetectError and returns normally.
                this.CurrentState = new ObjectState(err);
            }
            // DetectError runs on both the success and the failure path, and receives the method
            // name plus the arguments so the report can name what was asked for.
            this.DetectError("FindMetaTrashByPK()", pk);
            return obj;
        }

        /// <summary>
        /// Retrouve un objet METATRASH grâce au TableDir et au record
        /// </summary>
        public MetaTrash FindMetaTrashByTableDirAndRecord(Guid tableDir, Guid record)
        {
            // Same null-on-failure rule as the primary-key lookup: a throwing search leaves this
            // null.
            MetaTrash obj = null;
            try
            {
                // Lookup uses the pair of table directory and record identifiers rather than the
                // trash entry's own key; both must be given.
                obj = new MetaTrash(MetaTrash.FindMetaTrashByTableDirAndRecord(this.m_entity, tableDir, record));
                this.CurrentState = obj.ObjectState;
                this.InstallCallBacks(obj);
            }
            catch (Exception err)
            {
                this.CurrentState = new ObjectState(err);
            }
            // Both search identifiers are passed to DetectError so a failure report shows the
            // exact pair.
            this.DetectError("FindMetaTrashByTableDirAndRecord()", tableDir, record);
            return obj;
        }

        /// <summary>
        /// Retourne un nouvel objet MetaTrash depuis le contenu d'un objet de type METATRASH
        /// </summary>
        public MetaTrash NewMetaTrash(METATRASH obj)
        {
            // Stays null if the MetaTrash constructor throws on the given record.
            MetaTrash o = null;
            try
            {
                // Wraps an already-loaded record without querying the database; the state comes
                // from the wrapper itself.
                o = new MetaTrash(obj);
                this.CurrentState = o.ObjectState;
                this.InstallCallBacks(o);
            }
            catch (Exception err)
            {
                this.CurrentState = new ObjectState(err);
            }
            this.DetectError("NewMetaTrash()", obj);
            return o;
        }

        /// <summary>
        /// effectue un cast de type METATRASH->MetaTrash
        /// </summary>
        public MetaTrash Cast(METATRASH obj)
        {
            // Chosen at compile time when the argument is statically a METATRASH; the EntityObject
            // overload of Cast reaches it at run time through its type test.
            return this.NewMetaTrash(obj);
        }

        #endregion

        #region MetaLog

        /// <summary>
        /// Retourne la liste des objets METALOG répondant au criteria défini et rangés dans le bon ordre
        /// </summary>
        public METALOG[] METALOGS(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
        {
            // Left null on failure, so callers receive null rather than an empty array and must
            // check before iterating.
            METALOG[] objs = null;

            try
            {
                // Criteria, ordering and paging values go through unchanged; with the defaults,
                // empty strings and zeros are what the static query receives.
                objs = MetaLog.METALOGS(this.m_entity, criteria, orderBy, skip, take);
                // A successful query reports success together with the number of rows, taken from
                // the array length, e.g. 12 returned logs give a state of (true, 12).
                this.CurrentState = new ObjectState(true, objs.Length);
            }
            catch (Exception err)
            {
                this.CurrentState = new ObjectState(err);
            }

            // Every query argument, including skip and take, is handed to DetectError so a failed
            // query can be identified by its full parameter set.
            this.DetectError("METALOGS()", criteria, orderBy, skip, take);
            return objs;
        }

        /// <summary>
        /// Retrouve un objet de type METALOG grâce au PK 
        /// </summary>
        public MetaLog FindMetaLogByPK(Guid pk)
        {
            // Null until the wrapped lookup succeeds; a throwing lookup leaves it null.
            MetaLog obj = null;
            try
            {
                // The record found by primary key is wrapped, and the wrapper's state becomes
                // CurrentState.
                obj = new MetaLog(MetaLog.FindByPK(this.m_entity, pk));
                this.CurrentState = obj.ObjectState;
                this.InstallCallBacks(obj);
            }
            catch (Exception err)
            {
                this.CurrentState = new ObjectState(err);
            }
            this.DetectError("FindMetaLogByPK()", pk);
            return obj;
        }

        /// <summary>
        /// Retrouve un objet de type METALOG grâce à la key
        /// </summary>
        public MetaLog FindMetaLogByKey(string key)
        {
            // Null on failure, as with the primary-key lookup.
            MetaLog obj = null;
            try
            {
                // Searches by the log's string key instead of its identifier; the key is passed as
                // given.
                obj = new MetaLog(MetaLog.FindByKey(this.m_entity, key));
                this.CurrentState = obj.ObjectState;
                this.InstallCallBacks(obj);
            }
            catch (Exception err)
            {
                this.CurrentState = new ObjectState(err);
            }
            // The searched key is reported to DetectError on both paths.
            this.DetectError("FindMetaLogByKey()", key);
            return obj;
        }

        /// <summary>
        /// Retourne un nouvel objet MetaLog depuis le contenu d'un objet de type METALOG
        /// </summary>
        public MetaLog NewMetaLog(METALOG obj)
        {
            MetaLog o = null;
            try
            {
                // Wraps an existing record without touching the database.
                o = new MetaLog(obj);
                this.CurrentState = o.ObjectState;
                this.InstallCallBacks(o);
            }
            catch (Exception err)
            {
                this.CurrentState = new ObjectState(err);
            }
            this.DetectError("NewMetaLog()", obj);
            return o;
        }

        /// <summary>
        /// Retourne un nouvel objet MetaLog manuellement
        /// </summary>
        public MetaLog NewMetaLog(string key = "New Meta Log", string type = "UKN")
        {
            // Null if the manual constructor throws.
            MetaLog o = null;
            try
            {
                // Builds a log object from a key and a type code; with no arguments it gets the
                // key "New Meta Log" and the type "UKN".
                o = new MetaLog(key, type);
                this.CurrentState = o.ObjectState;
                this.InstallCallBacks(o);
            }
            catch (Exception err)
            {
                this.CurrentState = new ObjectState(err);
            }
            this.DetectError("NewMetaLog()", key, type);
            return o;
        }

        /// <summary>
        /// effectue un cast de type METALOG->MetaLog
        /// </summary>
        public MetaLog Cast(METALOG obj)
        {
            // Used at run time by the EntityObject Cast when the record's exact type is METALOG.
            return this.NewMetaLog(obj);
        }

        #endregion

        #region MetaVers

        /// <summary>
        /// Retourne la liste des objets METAVER répondant au criteria défini et rangés dans le bon ordre
        /// </summary>
        public METAVER[] METAVERS(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
        {
            // Left null on failure so callers receive null, not an empty array.
            METAVER[] objs = null;

            try
            {
                // Same paging and filtering pass-through as the log query, applied to the version
                // table.
                objs = MetaVers.METAVERS(this.m_entity, criteria, orderBy, skip, take);
                // Success state carries the row count from the array length.
                this.CurrentState = new ObjectState(true, objs.Length);
            }
            catch (Exception err)
            {
                this.CurrentState = new ObjectState(err);
            }

            this.DetectError("METAVERS()", criteria, orderBy, skip, take);
            return objs;
        }

        /// <summary>
        /// Retrouve un objet de type METAVER grâce au PK 
        /// </summary>
        public MetaVers FindMetaVersByPK(Guid pk)
        {
            MetaVers obj = null;
            try
            {
                // The record found by key is wrapped and its state copied into CurrentState.
                obj = new MetaVers(MetaVers.FindByPK(this.m_entity, pk));
                this.CurrentState = obj.ObjectState;
                this.InstallCallBacks(obj);
            }
            catch (Exception err)
            {
                this.CurrentState = new ObjectState(err);
            }
            this.DetectError("FindMetaVersByPK()", pk);
            return obj;
        }

        /// <summary>
        /// Retrouve un objet de type METAVER grâce à la version 
        /// </summary>
        public MetaVers FindMetaVersByVersion(string version)
        {
            // Null on failure, as in the other lookups.
            MetaVers obj = null;
            try
            {
                obj = new MetaVers(MetaVers.FindByVersion(this.m_entity, version));
                this.CurrentState = obj.ObjectState;
                this.InstallCallBacks(obj);
            }
            catch (Exception err)
            {
                this.CurrentState = new ObjectState(err);
            }
            this.DetectError("FindMetaVersByVersion()", version);
            return obj;
        }

        /// <summary>
        /// Crée un nouvel objet MetaVers manuellement
        /// </summary>
        /// <param name="version">Version</param>
        /// <param name="seekFirst">Rechecher préalablement si l'objet existe déjà dans la base avant de le créer ?</param>
        public MetaVers NewMetaVers(string version = "1.0.0.0", bool seekFirst = false)
        {
            // Stays null unless a lookup or construction below assigns it.
            MetaVers obj = null;
            try
            {
                // Only when seekFirst is true is the database searched; otherwise obj is still
                // null when DetectDeleted is called.
                if (seekFirst)
                {
                    obj = new MetaVers(MetaVers.FindByVersion(this.m_entity, version));
                }

                // When DetectDeleted returns true, the object found by version is kept and
                // returned; otherwise a fresh MetaVers built from the version string replaces
                // whatever was found.
                if (!this.DetectDeleted("NewMetaVers()", obj))
                {
                    obj = new MetaVers(version);
                }

                // The state comes from whichever object survived the step above, the found one or
                // the newly built one.
                this.CurrentState = obj.ObjectState;
                this.InstallCallBacks(obj);
            }
            catch (Exception err)
            {
                // If the search throws when seekFirst is true, no new object is built and obj
                // stays null.
                this.CurrentState = new ObjectState(err);
            }
            // Both the version and the seekFirst flag are reported, so the report shows whether a
            // search was attempted.
            this.DetectError("NewMetaVers()", version, seekFirst);
            return obj;
        }

        /// <summary>
        /// Crée un nouvel objet MetaVers depuis un objet standard
        /// </summary>
        public MetaVers NewMetaVers(METAVER obj)
        {
            MetaVers o = null;
            try
            {
                // Wraps a loaded version record without querying.
                o = new MetaVers(obj);
                this.CurrentState = o.ObjectState;
                this.InstallCallBacks(o);
            }
            catch (Exception err)
            {
                this.CurrentState = new ObjectState(err);
            }
            this.DetectError("NewMetaVers()", obj);
            return o;
        }

        /// <summary>
        /// Convertit un objet standard en un objet metier de la classe MetaVers
        /// </summary>
        public MetaVers Cast(METAVER obj)
        {
            // Chosen at run time by the EntityObject Cast when the record's exact type is METAVER.
            return this.NewMetaVers(obj);
        }


        #endregion

        /// <summary>
        /// Convertit un objet fonctionnel en un objet de base de donnée
        /// </summary>
        /// <param name="obj">Objet fonctionnel à convertir</param>
        /// <returns>Objet de base de donnée</returns>
        public BaseObjects Cast(EntityObject obj)
        {
            // Calling GetType on a null argument throws, and this method has no try block, so a
            // null entity raises an exception to the caller instead of being recorded in
            // CurrentState.
            Type T = obj.GetType();
            // The test is exact type equality, so a class derived from one of these entity types
            // matches no branch and ends with null.
            if (T.Equals(typeof(DIRECTORY)))
            {
                // The explicit cast gives the argument its concrete static type, so the compiler
                // picks the matching Cast overload instead of calling this method again.
                return this.Cast((DIRECTORY)obj);
            }
            else if (T.Equals(typeof(EQINTX)))
            {
                return this.Cast((EQINTX)obj);
            }
            else if (T.Equals(typeof(EQOPX)))
            {
                return this.Cast((EQOPX)obj);
            }
            else if (T.Equals(typeof(EQSENS)))
            {
                return this.Cast((EQSENS)obj);
            }
            else if (T.Equals(typeof(EQSPSX)))
            {
                return this.Cast((EQSPSX)obj);
            }
            else if (T.Equals(typeof(EQUIPMENT)))
            {
                return this.Cast((EQUIPMENT)obj);
            }
            else if (T.Equals(typeof(INTERFACE)))
            {
                return this.Cast((INTERFACE)obj);
            }
            else if (T.Equals(typeof(METACLASS)))
            {
                return this.Cast((METACLASS)obj);
            }
            else if (T.Equals(typeof(METACOL)))
            {
                return this.Cast((METACOL)obj);
            }
            else if (T.Equals(typeof(METAIDX)))
            {
                return this.Cast((METAIDX)obj);
            }
            else if (T.Equals(typeof(METAOBJ)))
            {
                return this.Cast((METAOBJ)obj);
            }
            else if (T.Equals(typeof(METATRASH)))
            {
                // Trash records go to the MetaTrash Cast defined in this file.
                return this.Cast((METATRASH)obj);
            }
            else if (T.Equals(typeof(OPERATOR)))
            {
                return this.Cast((OPERATOR)obj);
            }
            else if (T.Equals(typeof(PACKER)))
            {
                return this.Cast((PACKER)obj);
            }
            else if (T.Equals(typeof(PARTHIST)))
            {
                return this.Cast((PARTHIST)obj);
            }
            else if (T.Equals(typeof(PARTICIPANT)))
            {
                return this.Cast((PARTICIPANT)obj);
            }
            else if (T.Equals(typeof(PITSTD)))
            {
                return this.Cast((PITSTD)obj);
            }
            else if (T.Equals(typeof(TOFP)))
            {
                return this.Cast((TOFP)obj);
            }
            else if (T.Equals(typeof(METALOG)))
            {
                // Log records go to the MetaLog Cast defined in this file.
                return this.Cast((METALOG)obj);
            }
            else if (T.Equals(typeof(METAVER)))
            {
                // Version records go to the MetaVers Cast defined in this file.
                return this.Cast((METAVER)obj);
            }
            else if (T.Equals(typeof(WORKGROUP)))
            {
                return this.Cast((WORKGROUP)obj);
            }
            else if (T.Equals(typeof(WORKPROC)))
            {
                return this.Cast((WORKPROC)obj);
            }

            // Any entity type not listed above is not converted and null is returned without
            // changing CurrentState.
            return null;
        }

        /// <summary>
        /// Inserer un objet dans la base de donnée mais de type EntityObject
        /// </summary>
        /// <param name="obj">Objet à insérer</param>
        /// <returns>Objet inséré</returns>
        public BaseObjects Insert(EntityObject obj)
        {
            // Conversion uses the exact-type dispatch of Cast, so an unsupported entity yields
            // null.
            BaseObjects o = this.Cast(obj);
            if (o == null)
            {
                // Nothing is inserted and CurrentState is left as the previous call set it.
                return null;
            }

            // The converted object is marked insertable before it is handed to the BaseObjects
            // Insert.
            o.Insertable = true;
            // The undo option is not passed here, so the BaseObjects Insert uses its default of 1.
            return this.Insert(o);
        }

        #region IDatabase

        /// <summary>
        /// Insert un objet dans la base. Spécialisé pour MetaVers
        /// </summary>
        /// <param name="obj">Objet à insérer</param>
        /// <param name="options">option de gestion de l'undo</param>
        /// <returns>Objet inséré</returns>
        public override BaseObjects Insert(BaseObjects obj, int options = 1)
        {
            // A null argument is returned as is, without touching CurrentState.
            if (obj != null)
            {
                try
                {
                    // The object's state is cleared here and set again from CurrentState at the
                    // end, so after the call it holds this insert's outcome.
                    obj.ObjectState = null;
                    // Only the exact MetaVers type gets its own insert; every other type,
                    // including any class derived from MetaVers, uses the generic BaseObjects
                    // insert.
                    if (obj.GetType().Equals(typeof(MetaVers)))
                    {
                        this.CurrentState = MetaVers.Insert(this.m_entity, obj);
                    }
                    else
                    {
                        this.CurrentState = BaseObjects.Insert(this.m_entity, obj);
                    }

                    // Sort order and system data are copied back from the state only when the
                    // insert executed; on failure the object keeps its earlier values.
                    if (this.CurrentState.Executed)
                    {
                        // These values come from the database side, so callers read them from the
                        // object after the insert rather than setting them beforehand.
                        obj.SortOrder = this.CurrentState.SortOrder;
                        obj.SysData = this.CurrentState.SysData;
                    }
                }
                catch (Exception err)
                {
                    this.CurrentState = new ObjectState(err);
                }

                // DetectError is called before the outcome is attached to the object on the next
                // line.
                this.DetectError("Insert()", obj, options);
                // Attaching the state lets callers check the result on the returned object as well
                // as on CurrentState.
                obj.ObjectState = this.CurrentState;
            }

            // The same instance that was passed in is returned, updated in place.
            return obj;
        }

        /// <summary>
        /// Met à jour un objet dans la base
        /// </summary>
        /// <param name="obj">Objet à mettre à jour</param>
        /// <param name="options">option de gestion de l'undo</param>
        /// <returns>true si Ok, false Si pas Ok </returns>
        public override bool Update(BaseObjects obj, int options = 1)
        {
            // A null argument returns false without changing CurrentState.
            if (obj != null)
            {
                try
                {
                    // Unlike Insert, the object's state is cleared and not set again here, so the
                    // outcome is found only in CurrentState and the return value.
                    obj.ObjectState = null;
                    // Every type goes through the generic BaseObjects update; there is no per-type
                    // branch.
                    this.CurrentState = BaseObjects.Update(this.m_entity, obj);
                }
                catch (Exception err)
                {
                    this.CurrentState = new ObjectState(err);
                }
                this.DetectError("Update()", obj, options);


                // True only when the stored state says the update executed; a caught exception
                // gives a state that decides this result.
                return this.CurrentState.Executed;
            }

            return false;
        }
        
        

        /// <summary>
        /// Détruit définitivement un objet dans la base association de détails.
        /// La destruction concerne l'objet de la liste et/ou l'objet mère lui-même
        /// </summary>
        /// <param name="obj">Objet à détruire</param>
        /// <param name="options">option de gestion de l'undo</param>
        /// <param name="reference">référence d'appel de l'undo. Fixé par le contexte pour les appels d'opérations globales</param>
        /// <returns>true si Ok, false Si pas Ok</returns>
        public override bool Delete(BaseObjects obj, int options = 1, Guid? reference = null)
        {
            if (obj != null)
            {
                try
                {
                    Type T = obj.GetType();
                    // The undo point, user name and workstation name are read once, before
                    // dispatch, and the same values go to whichever static Delete is chosen.
                    DateTime unpoint = this.UndoPoint;
                    string ouser = TORLATIX.Core.Core.Application.UserName;
                    string ocomput = TORLATIX.Core.Core.Application.WorkstationName;

                    // The object's state is cleared before deletion and is not set again
                    // afterwards in this method.
                    obj.ObjectState = null;
                    /*###DELETE*/
                    if (T.Equals(typeof(TermsOfPayment)))
                    {
                        this.CurrentState = TermsOfPayment.Delete(this.m_entity, obj, unpoint, ouser, ocomput, options);
                    }
                    else if (T.Equals(typeof(Participant)))
                    {
                        this.CurrentState = Participant.Delete(this.m_entity, obj, unpoint, ouser, ocomput, options);
                    }
                    else if (T.Equals(typeof(PartHistory)))
                    {
                        this.CurrentState = PartHistory.Delete(this.m_entity, obj, unpoint, ouser, ocomput, options);
                    }
                    else if (T.Equals(typeof(_Operator)))
                    {
                        this.CurrentState = _Operator.Delete(this.m_entity, obj, unpoint, ouser, ocomput, options);
                    }
                    else if (T.Equals(typeof(Equipment)))
                    {
                        this.CurrentState = Equipment.Delete(this.m_entity, obj, unpoint, ouser, ocomput, options);
                    }
                    else if (T.Equals(typeof(EqOpX)))
                    {
                        this.CurrentState = EqOpX.Delete(this.m_entity, obj, unpoint, ouser, ocomput, options);
                    }
                    else if (T.Equals(typeof(EqSensor)))
                    {
                        this.CurrentState = EqSensor.Delete(this.m_entity, obj, unpoint, ouser, ocomput, options);
                    }
                    else if (T.Equals(typeof(PitStandard)))
                    {
                        this.CurrentState = PitStandard.Delete(this.m_entity, obj, unpoint, ouser, ocomput, options);
                    }
                    else if (T.Equals(typeof(_Interface)))
                    {
                        this.CurrentState = _Interface.Delete(this.m_entity, obj, unpoint, ouser, ocomput, options);
                    }
                    else if (T.Equals(typeof(EqIntX)))
                    {
                        this.CurrentState = EqIntX.Delete(this.m_entity, obj, unpoint, ouser, ocomput, options);
                    }
                    else if (T.Equals(typeof(EqSPsX)))
                    {
                        this.CurrentState = EqSPsX.Delete(this.m_entity, obj, unpoint, ouser, ocomput, options);
                    }
                    else if (T.Equals(typeof(Packer)))
                    {
                        this.CurrentState = Packer.Delete(this.m_entity, obj, unpoint, ouser, ocomput, options);
                    }
                    else if (T.Equals(typeof(_Directory)))
                    {
                        this.CurrentState = _Directory.Delete(this.m_entity, obj, unpoint, ouser, ocomput, options);
                    }
                    else if (T.Equals(typeof(MetaColumn)))
                    {
                        this.CurrentState = MetaColumn.Delete(this.m_entity, obj, unpoint, ouser, ocomput, options);
                    }
                    else if (T.Equals(typeof(MetaIndex)))
                    {
                        this.CurrentState = MetaIndex.Delete(this.m_entity, obj, unpoint, ouser, ocomput, options);
                    }
                    else if (T.Equals(typeof(MetaClass)))
                    {
                        this.CurrentState = MetaClass.Delete(this.m_entity, obj, unpoint, ouser, ocomput, options);
                    }
                    else if (T.Equals(typeof(MetaVers)))
                    {
                        this.CurrentState = MetaVers.Delete(this.m_entity, obj, unpoint, ouser, ocomput, options);
                    }
                    else if (T.Equals(typeof(WorkGroup)))
                    {
                        this.CurrentState = WorkGroup.Delete(this.m_entity, obj, unpoint, ouser, ocomput, options);
                    }
                    else if (T.Equals(typeof(WorkProcess)))
                    {
                        this.CurrentState = WorkProcess.Delete(this.m_entity, obj, unpoint, ouser, ocomput, options);
                    }
                    else if (T.Equals(typeof(GOpX)))
                    {
                        // These two types use the generic BaseObjects delete rather than a
                        // type-specific one.
                        this.CurrentState = BaseObjects.Delete(this.m_entity, obj, unpoint, ouser, ocomput, options);
                    }
                    else if (T.Equals(typeof(GEqX)))
                    {
                        this.CurrentState = BaseObjects.Delete(this.m_entity, obj, unpoint, ouser, ocomput, options);
                    }
                    else
                    {
                        // Any other type, including MetaTrash, MetaLog and MetaObject, gets a
                        // not-executed state with zero records, so the method returns false
                        // without deleting anything or throwing.
                        this.CurrentState = new ObjectState(false, 0);
                    }
                    /*###DELETE*/
                }
                catch (Exception err)
                {
                    this.CurrentState = new ObjectState(err);
                }
                // The reference argument reaches only DetectError here; it plays no part in
                // choosing or running the deletion.
                this.DetectError("Delete()", obj, options, reference);


                // True only when the chosen Delete reported execution.
                return this.CurrentState.Executed;
            }

            return false;
        }

        /// <summary>
        /// supprime l'objet original dans la base de donnée
        /// </summary>
        /// <param name="obj">objet à détruire</param>
        /// <param name="options">option de gestion de l'undo</param>
        /// <returns>true si Ok, false Si pas Ok</returns>
        public bool Delete(EntityObject obj, int options = 1)
        {
            // Converts through the exact-type Cast, so the entity must be one of the types Cast
            // handles.
            BaseObjects baseObj = this.Cast(obj);
            if (baseObj == null)
            {
                // An unsupported entity gives false without calling Delete, and CurrentState stays
                // as before.
                return false;
            }

            // The reference argument is not given, so it stays null in the BaseObjects Delete.
            return this.Delete(baseObj, options);
        }

        /// <summary>
        /// Restitue un objet supprimé de la base de donnée, seul l'objet lui-même est restitué 
        /// les objets liés ne le sont pas 
        /// </summary>
        /// <param name="obj">Objet à restituer</param>
        /// <returns>l'objet passé en paramètre, l'état de la restitution est dans CurrentState</returns>	
        public override BaseObjects UndoDelete(BaseObjects obj)
        {
            // A null argument is returned as null with CurrentState unchanged.
            if (obj != null)
            {
                // Unlike the other methods there is no try block here, so an exception from the
                // restore call goes straight to the caller and DetectError is not called.
                ObjectState E = null;

                DateTime unpoint = this.UndoPoint;
                string ouser = TORLATIX.Core.Core.Application.UserName;
                string ocomput = TORLATIX.Core.Core.Application.WorkstationName;
                // The undo option is fixed at 1; callers cannot choose another value.
                int options = 1;

                // Every type is restored through MetaTrash.UndoDelete, which receives the same
                // undo point, user and workstation values that Delete uses.
                E = MetaTrash.UndoDelete(this.m_entity, obj, unpoint, ouser, ocomput, options);

                this.CurrentState = E;
                // Callbacks are installed whatever the restore outcome was; success or failure
                // must be read from CurrentState.
                this.InstallCallBacks(obj);
            }

            // Returns the same instance it received; its ObjectState is not updated here.
            return obj;
        }

        /// <summary>
        /// Retourne le nombre enregisré en base
        /// </summary>
        /// <param name="T">Type d'objet qui sert de référence pour le comptage</param>
        /// <param name="criteria">critère optionnel</param>
        public override int Count(Type T, string criteria = "")
        {
            try
            {
                // Starts from a success state with zero records, so a type that matches no branch
                // below returns 0 and still reports success.
                this.CurrentState = new ObjectState(true, 0);
                /*###COUNT*/
                if (T.Equals(typeof(WorkGroup)))
                {
                    // Each branch stores the count from the type's static Count in the state's
                    // Records field, filtered by the optional criteria.
                    this.CurrentState.Records = WorkGroup.Count(this.m_entity, criteria);
                }
                else if (T.Equals(typeof(WorkProcess)))
                {
                    this.CurrentState.Records = WorkProcess.Count(this.m_entity, criteria);
                }
                else if (T.Equals(typeof(TermsOfPayment)))
                {
                    this.CurrentState.Records = TermsOfPayment.Count(this.m_entity, criteria);
                }
                else if (T.Equals(typeof(Participant)))
                {
                    this.CurrentState.Records = Participant.Count(this.m_entity, criteria);
                }
                else if (T.Equals(typeof(PartHistory)))
                {
                    this.CurrentState.Records = PartHistory.Count(this.m_entity, criteria);
                }
                else if (T.Equals(typeof(_Operator)))
                {
                    this.CurrentState.Records = _Operator.Count(this.m_entity, criteria);
                }
                else if (T.Equals(typeof(Equipment)))
                {
                    this.CurrentState.Records = Equipment.Count(this.m_entity, criteria);
                }
                else if (T.Equals(typeof(EqOpX)))
                {
                    this.CurrentState.Records = EqOpX.Count(this.m_entity, criteria);
                }
                else if (T.Equals(typeof(EqSensor)))
                {
                    this.CurrentState.Records = EqSensor.Count(this.m_entity, criteria);
                }
                else if (T.Equals(typeof(PitStandard)))
                {
                    this.CurrentState.Records = PitStandard.Count(this.m_entity, criteria);
                }
                else if (T.Equals(typeof(_Interface)))
                {
                    this.CurrentState.Records = _Interface.Count(this.m_entity, criteria);
                }
                else if (T.Equals(typeof(EqIntX)))
                {
                    this.CurrentState.Records = EqIntX.Count(this.m_entity, criteria);
                }
                else if (T.Equals(typeof(EqSPsX)))
                {
                    this.CurrentState.Records = EqSPsX.Count(this.m_entity, criteria);
                }
                else if (T.Equals(typeof(Packer)))
                {
                    this.CurrentState.Records = Packer.Count(this.m_entity, criteria);
                }
                else if (T.Equals(typeof(_Directory)))
                {
                    this.CurrentState.Records = _Directory.Count(this.m_entity, criteria);
                }
                else if (T.Equals(typeof(MetaColumn)))
                {
                    this.CurrentState.Records = MetaColumn.Count(this.m_entity, criteria);
                }
                else if (T.Equals(typeof(MetaIndex)))
                {
                    this.CurrentState.Records = MetaIndex.Count(this.m_entity, criteria);
                }
                else if (T.Equals(typeof(MetaObject)))
                {
                    // MetaObject is counted here, although Delete has no branch for it.
                    this.CurrentState.Records = MetaObject.Count(this.m_entity, criteria);
                }
                else if (T.Equals(typeof(MetaClass)))
                {
                    this.CurrentState.Records = MetaClass.Count(this.m_entity, criteria);
                }
                else if (T.Equals(typeof(MetaTrash)))
                {
                    // MetaTrash is counted here, although Delete has no branch for it.
                    this.CurrentState.Records = MetaTrash.Count(this.m_entity, criteria);
                }
                else if (T.Equals(typeof(MetaVers)))
                {
                    this.CurrentState.Records = MetaVers.Count(this.m_entity, criteria);
                }
                /*###COUNT*/
            }
            catch (Exception err)
            {
                // On an exception the whole state is replaced, so any count already stored is
                // lost.
                this.CurrentState = new ObjectState(err);
            }

            // DetectError receives the type and the criteria so a failed count can be traced to
            // its query.
            this.DetectError("Count()", T, criteria);
            // Returns the Records value of whatever state is current, whether it was set by a
            // branch, left at zero, or built from an exception.
            return this.CurrentState.Records;
        }
        #endregion
    }
}

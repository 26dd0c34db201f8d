/*
 * Maps a runtime Type to its pair of business class and Entity Framework entity class, and uses
 * that pairing in the system database context both to count stored records and to build business
 * objects. Count walks an if-else chain over the business types. It calls the generic static Count
 * of BaseObjects (BaseVersionObjects for SysVers, BaseTrashObjects for SysTrash) with the shared
 * m_entity context and the criteria string, and reports through the CurrentState field, which each
 * call overwrites. Attach and Detach pass objects with the same m_entity context to static helpers
 * on BaseObjects. NewCB dispatches on the type the same way and either wraps an already loaded
 * entity passed first or builds a new object from the remaining items by position through the
 * type-specific New methods.
 */
using System;
using System.Linq;
using System.Data.Entity;
using System.Data.Entity.ModelConfiguration;
using System.Data.Entity.Infrastructure;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Core.Metadata.Edm;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Business;

namespace TORLATIX.ValvaRia.Database
{
    /// <summary>Kontextklasse für die Verwaltung der Systemdaten gekapselt. <para/>
    /// <para/>
    /// Contextclass for the management of the systemdata encapsulated.
    /// <para/>
    /// <para/>
    /// 
    /// </summary>
    public partial class SystemDatabase : Database, IDisposable
    {
        /// <summary>Gibt die Anzahl der Objekte des angegebenen Typs zurück, die in der Datenbank vorhanden sind. <para/>
        /// Der Inhalt des Rückgabewert repräsentiert die Anzahl der Objekte beim letzten Zugriff auf die Datenbank und spiegelt  nicht zwigend die Anzahl zum Abfragezeitpunkt wieder.<para/>
        /// <para/>
        /// Returns the number of objects of the specified type that are available in the database.<para/>
        /// The content of the return value represents the number of the objects at the last access to the database and does not necessarily mirror the number to be queried.
        /// <para/>
        /// <para/>
        /// 
        /// </summary>
        /// <param name="T">Auszuwertender Objekt-Datentyp<para/>
        /// Evaluating object data type
        /// <para/>
        /// <para/>
        /// </param>
        /// <param name="criteria">Bedingung gemäß SQL-WHERE-Klausel<para/>
        /// Condition according to SQL WHERE clause
        /// <para/>
        /// <para/>
        /// </param>
        /// <returns>Anzahl der Datensätze in der Datenbank.<para/>
        /// Number of data sets in the database.
        /// <para/>
        /// <para/>
        /// </returns>
		public override int Count(Type T, string criteria = "")
        {
            // Every branch and the catch write only into CurrentState, and the result is read back
            // from it after the try, so the success and failure paths share one exit.
            try
            {
                // Resetting to a success state with zero records before dispatching means a Type
                // that matches no branch returns 0 rather than the count from an earlier call. For
                // example, Count(typeof(string)) passes every condition untouched and ends with
                // Records still 0.
                CurrentState = new ObjectState(true, (int)0);

                // T.Equals(typeof(...)) tests exact type identity, so a class derived from
                // Mandator does not match and falls through the whole chain. Each branch pairs a
                // business type with an entity type, and NewCB uses the same pairs, so keep both
                // methods consistent when adding a type.
                if (T.Equals(typeof(TORLATIX.ValvaRia.Business.Mandator)))
                {
                    // The second type argument selects the entity set counted through m_entity.
                    // The criteria string is passed on unchanged and is interpreted only inside
                    // the generic Count.
                    CurrentState.Records = BaseObjects<TORLATIX.ValvaRia.Business.Mandator, TORLATIX.ValvaRia.Data.EF.MANDATOR>.Count(m_entity, criteria);
                }

                else if (T.Equals(typeof(TORLATIX.ValvaRia.Business.ProjectDir)))
                {
                    CurrentState.Records = BaseObjects<TORLATIX.ValvaRia.Business.ProjectDir, TORLATIX.ValvaRia.Data.EF.PROJDIR>.Count(m_entity, criteria);
                }

                else if (T.Equals(typeof(TORLATIX.ValvaRia.Business.ProjectUX)))
                {
                    // The UX types (ProjectUX, HostUX, MetaUX, CatalogUX) are counted the same way
                    // as their Dir counterparts, each against its own entity set.
                    CurrentState.Records = BaseObjects<TORLATIX.ValvaRia.Business.ProjectUX, TORLATIX.ValvaRia.Data.EF.PROJUX>.Count(m_entity, criteria);
                }

                else if (T.Equals(typeof(TORLATIX.ValvaRia.Business.HostDir)))
                {
                    CurrentState.Records = BaseObjects<TORLATIX.ValvaRia.Business.HostDir, TORLATIX.ValvaRia.Data.EF.HOSTDIR>.Count(m_entity, criteria);
                }

                else if (T.Equals(typeof(TORLATIX.ValvaRia.Business.HostUX)))
                {
                    CurrentState.Records = BaseObjects<TORLATIX.ValvaRia.Business.HostUX, TORLATIX.ValvaRia.Data.EF.HOSTUX>.Count(m_entity, criteria);
                }

                else if (T.Equals(typeof(TORLATIX.ValvaRia.Business.MetaDir)))
                {
                    CurrentState.Records = BaseObjects<TORLATIX.ValvaRia.Business.MetaDir, TORLATIX.ValvaRia.Data.EF.METADIR>.Count(m_entity, criteria);
                }

                else if (T.Equals(typeof(TORLATIX.ValvaRia.Business.MetaUX)))
                {
                    CurrentState.Records = BaseObjects<TORLATIX.ValvaRia.Business.MetaUX, TORLATIX.ValvaRia.Data.EF.METAUX>.Count(m_entity, criteria);
                }

                else if (T.Equals(typeof(TORLATIX.ValvaRia.Business.CatalogDir)))
                {
                    CurrentState.Records = BaseObjects<TORLATIX.ValvaRia.Business.CatalogDir, TORLATIX.ValvaRia.Data.EF.CATDIR>.Count(m_entity, criteria);
                }

                else if (T.Equals(typeof(TORLATIX.ValvaRia.Business.CatalogUX)))
                {
                    CurrentState.Records = BaseObjects<TORLATIX.ValvaRia.Business.CatalogUX, TORLATIX.ValvaRia.Data.EF.CATUX>.Count(m_entity, criteria);
                }

                else if (T.Equals(typeof(TORLATIX.ValvaRia.Business.TableDir)))
                {
                    CurrentState.Records = BaseObjects<TORLATIX.ValvaRia.Business.TableDir, TORLATIX.ValvaRia.Data.EF.TABLEDIR>.Count(m_entity, criteria);
                }

                else if (T.Equals(typeof(TORLATIX.ValvaRia.Business.UserGroup)))
                {
                    CurrentState.Records = BaseObjects<TORLATIX.ValvaRia.Business.UserGroup, TORLATIX.ValvaRia.Data.EF.UGROUP>.Count(m_entity, criteria);
                }

                else if (T.Equals(typeof(TORLATIX.ValvaRia.Business.User)))
                {
                    CurrentState.Records = BaseObjects<TORLATIX.ValvaRia.Business.User, TORLATIX.ValvaRia.Data.EF.USER>.Count(m_entity, criteria);
                }

                else if (T.Equals(typeof(TORLATIX.ValvaRia.Business._Program)))
                {
                    // The leading underscore is part of the business class name; its paired entity
                    // is PROGRAM.
                    CurrentState.Records = BaseObjects<TORLATIX.ValvaRia.Business._Program, TORLATIX.ValvaRia.Data.EF.PROGRAM>.Count(m_entity, criteria);
                }

                else if (T.Equals(typeof(TORLATIX.ValvaRia.Business.ProgView)))
                {
                    CurrentState.Records = BaseObjects<TORLATIX.ValvaRia.Business.ProgView, TORLATIX.ValvaRia.Data.EF.PROGVIEW>.Count(m_entity, criteria);
                }

                else if (T.Equals(typeof(TORLATIX.ValvaRia.Business._Type)))
                {
                    CurrentState.Records = BaseObjects<TORLATIX.ValvaRia.Business._Type, TORLATIX.ValvaRia.Data.EF.TYPE>.Count(m_entity, criteria);
                }
                else if (T.Equals(typeof(TORLATIX.ValvaRia.Business.CryptoRule)))
                {
                    CurrentState.Records = BaseObjects<TORLATIX.ValvaRia.Business.CryptoRule, TORLATIX.ValvaRia.Data.EF.CR>.Count(m_entity, criteria);
                }

                else if (T.Equals(typeof(TORLATIX.ValvaRia.Business.Initialize)))
                {
                    CurrentState.Records = BaseObjects<TORLATIX.ValvaRia.Business.Initialize, TORLATIX.ValvaRia.Data.EF.INI>.Count(m_entity, criteria);
                }
                else if (T.Equals(typeof(TORLATIX.ValvaRia.Business.Language)))
                {
                    CurrentState.Records = BaseObjects<TORLATIX.ValvaRia.Business.Language, TORLATIX.ValvaRia.Data.EF.LANG>.Count(m_entity, criteria);
                }
                else if (T.Equals(typeof(TORLATIX.ValvaRia.Business.SysDAT)))
                {
                    CurrentState.Records = BaseObjects<TORLATIX.ValvaRia.Business.SysDAT, TORLATIX.ValvaRia.Data.EF.SYSDAT>.Count(m_entity, criteria);
                }
                else if (T.Equals(typeof(TORLATIX.ValvaRia.Business.SysTemplate)))
                {
                    CurrentState.Records = BaseObjects<TORLATIX.ValvaRia.Business.SysTemplate, TORLATIX.ValvaRia.Data.EF.SYSTPL>.Count(m_entity, criteria);
                }
                else if (T.Equals(typeof(TORLATIX.ValvaRia.Business.SysVariant)))
                {
                    CurrentState.Records = BaseObjects<TORLATIX.ValvaRia.Business.SysVariant, TORLATIX.ValvaRia.Data.EF.SYSVAR>.Count(m_entity, criteria);
                }
                else if (T.Equals(typeof(TORLATIX.ValvaRia.Business.SysColumn)))
                {
                    CurrentState.Records = BaseObjects<TORLATIX.ValvaRia.Business.SysColumn, TORLATIX.ValvaRia.Data.EF.SYSCOL>.Count(m_entity, criteria);
                }
                else if (T.Equals(typeof(TORLATIX.ValvaRia.Business.SysColExt)))
                {
                    // SysColExt and SysColCond can be counted here, but NewCB has no branch for
                    // them and returns null when asked to build one.
                    CurrentState.Records = BaseObjects<TORLATIX.ValvaRia.Business.SysColExt, TORLATIX.ValvaRia.Data.EF.SYSCOLEXT>.Count(m_entity, criteria);
                }
                else if (T.Equals(typeof(TORLATIX.ValvaRia.Business.SysColCond)))
                {
                    CurrentState.Records = BaseObjects<TORLATIX.ValvaRia.Business.SysColCond, TORLATIX.ValvaRia.Data.EF.SYSCOLCOND>.Count(m_entity, criteria);
                }
                else if (T.Equals(typeof(TORLATIX.ValvaRia.Business.SysClass)))
                {
                    CurrentState.Records = BaseObjects<TORLATIX.ValvaRia.Business.SysClass, TORLATIX.ValvaRia.Data.EF.SYSCLASS>.Count(m_entity, criteria);
                }
                else if (T.Equals(typeof(TORLATIX.ValvaRia.Business.SysSymbol)))
                {
                    CurrentState.Records = BaseObjects<TORLATIX.ValvaRia.Business.SysSymbol, TORLATIX.ValvaRia.Data.EF.SYSSYMBOL>.Count(m_entity, criteria);
                }
                else if (T.Equals(typeof(TORLATIX.ValvaRia.Business.SysListItem)))
                {
                    CurrentState.Records = BaseObjects<TORLATIX.ValvaRia.Business.SysListItem, TORLATIX.ValvaRia.Data.EF.SYSLIST>.Count(m_entity, criteria);
                }

                else if (T.Equals(typeof(TORLATIX.ValvaRia.Business.VxConfig)))
                {
                    // The Vx business types are counted the same way; in NewCB they can only be
                    // built by wrapping an existing entity.
                    CurrentState.Records = BaseObjects<TORLATIX.ValvaRia.Business.VxConfig, TORLATIX.ValvaRia.Data.EF.VXCFG>.Count(m_entity, criteria);
                }

                else if (T.Equals(typeof(TORLATIX.ValvaRia.Business.VxDataType)))
                {
                    CurrentState.Records = BaseObjects<TORLATIX.ValvaRia.Business.VxDataType, TORLATIX.ValvaRia.Data.EF.VXDT>.Count(m_entity, criteria);
                }

                else if (T.Equals(typeof(TORLATIX.ValvaRia.Business.VxTable)))
                {
                    CurrentState.Records = BaseObjects<TORLATIX.ValvaRia.Business.VxTable, TORLATIX.ValvaRia.Data.EF.VXTABLE>.Count(m_entity, criteria);
                }

                else if (T.Equals(typeof(TORLATIX.ValvaRia.Business.VxColumn)))
                {
                    CurrentState.Records = BaseObjects<TORLATIX.ValvaRia.Business.VxColumn, TORLATIX.ValvaRia.Data.EF.VXCOLUMN>.Count(m_entity, criteria);
                }

                else if (T.Equals(typeof(TORLATIX.ValvaRia.Business.VxConstraint)))
                {
                    CurrentState.Records = BaseObjects<TORLATIX.ValvaRia.Business.VxConstraint, TORLATIX.ValvaRia.Data.EF.VXCONSTRAINT>.Count(m_entity, criteria);
                }

                else if (T.Equals(typeof(TORLATIX.ValvaRia.Business.VxVersion)))
                {
                    CurrentState.Records = BaseObjects<TORLATIX.ValvaRia.Business.VxVersion, TORLATIX.ValvaRia.Data.EF.VXVERSION>.Count(m_entity, criteria);
                }


                else if (T.Equals(typeof(TORLATIX.ValvaRia.Business.SysVers)))
                {
                    // SysVers is counted through BaseVersionObjects instead of BaseObjects, with
                    // the same arguments of m_entity and criteria.
                    CurrentState.Records = BaseVersionObjects<TORLATIX.ValvaRia.Business.SysVers, TORLATIX.ValvaRia.Data.EF.SYSVER>.Count(m_entity, criteria);
                }
                else if (T.Equals(typeof(TORLATIX.ValvaRia.Business.SysLog)))
                {
                    // SysLog, like SysTrash below, is counted here but has no branch in NewCB.
                    CurrentState.Records = TORLATIX.ValvaRia.Business.BaseObjects<TORLATIX.ValvaRia.Business.SysLog, TORLATIX.ValvaRia.Data.EF.SYSLOG>.Count(m_entity, criteria);
                }
                else if ( T.Equals(typeof( SysTrash )) )
                {
                    // SysTrash is counted through BaseTrashObjects. It is the last test, so a type
                    // that fails it leaves Records at the 0 set by the reset.
                    CurrentState.Records = TORLATIX.ValvaRia.Business.BaseTrashObjects<TORLATIX.ValvaRia.Business.SysTrash, TORLATIX.ValvaRia.Data.EF.SYSTRASH>.Count(m_entity, criteria);
                }
            }

            catch (Exception X)
            {
                // Any exception raised during dispatch, whether in the generic Count or in the
                // database access beneath it, replaces the whole state object. The Records value
                // returned then comes from the state built from X and not from the reset above.
                CurrentState = new ObjectState(X);
            }

            // DetectError runs after both the success and the error path. It receives the method
            // label, the requested type and the criteria string as context for the state that was
            // just set.
            DetectError("Count()", T, criteria);
            // The count is read from CurrentState after DetectError has run, so the caller gets
            // whatever CurrentState holds at that point rather than a value saved earlier.
            return CurrentState.Records;
        }

		/// <summary>
		/// obj is passed by ref because the object returned by BaseObjects.Attach is assigned back
		/// to it, so afterwards the caller's variable holds the returned instance. referenceNames
		/// is handed on unchanged.
		/// </summary>
		public override void Attach(ref TORLATIX.ValvaRia.Business.BaseObjects obj, string[] referenceNames)
        {
            obj = TORLATIX.ValvaRia.Business.BaseObjects.Attach(m_entity, obj, referenceNames );
        }

		/// <summary>
		/// This works like the overload above, but chooses what to load by an integer loadingLevel
		/// instead of a list of reference names. The meaning of the level is decided inside
		/// BaseObjects.Attach.
		/// </summary>
		public override void Attach(ref TORLATIX.ValvaRia.Business.BaseObjects obj, int loadingLevel)
        {
            obj = TORLATIX.ValvaRia.Business.BaseObjects.Attach(m_entity, obj, loadingLevel);
        }

		/// <summary>
		/// obj is taken by value here, so the caller's variable is never reassigned; the object is
		/// only forwarded with m_entity to BaseObjects.Detach.
		/// </summary>
		public override void Detach(TORLATIX.ValvaRia.Business.BaseObjects obj)
        {
            TORLATIX.ValvaRia.Business.BaseObjects.Detach(m_entity, obj);
        }

        /// <summary>
        /// T selects the business type and items is read by position. When items[0] is exactly the
        /// entity class paired with T, that entity is wrapped by the matching New method.
        /// Otherwise, types with a second overload unbox items[1] onward as its arguments and the
        /// others get null. Types with no branch, such as SysColExt, SysColCond, SysLog and
        /// SysTrash, also get null.
        /// </summary>
        private BaseObjects NewCB(System.Type T, params object[] items)
		{
            // Each block returns in both of its arms, so these separate if statements behave like
            // an else-if chain: the first matching type wins and the later tests are never
            // reached.
            if (T.Equals(typeof(TORLATIX.ValvaRia.Business.Mandator)))
            {
                // GetType() is called on items[0] before any cast in every branch, so an empty
                // items array throws IndexOutOfRangeException and a null first item throws
                // NullReferenceException. The test is exact: an instance of a class derived from
                // MANDATOR does not count as a MANDATOR.
                if (items[0].GetType().Equals(typeof(TORLATIX.ValvaRia.Data.EF.MANDATOR)))
                {
                    return NewMandator((TORLATIX.ValvaRia.Data.EF.MANDATOR)items[0]);
                }
                else
                {
                    // Mandator cannot be built from values, so any first item that is not a
                    // MANDATOR entity gives null.
                    return null;
                }
            }

            if (T.Equals(typeof(TORLATIX.ValvaRia.Business.ProjectDir)))
            {
                if (items[0].GetType().Equals(typeof(TORLATIX.ValvaRia.Data.EF.PROJDIR)))
                {
                    return NewProjectDir((TORLATIX.ValvaRia.Data.EF.PROJDIR)items[0]);
                }
                else
                {
                    return null;
                }
            }

            if (T.Equals(typeof(TORLATIX.ValvaRia.Business.ProjectUX)))
            {
                if (items[0].GetType().Equals(typeof(TORLATIX.ValvaRia.Data.EF.PROJUX)))
                {
                    return NewProjectUX((TORLATIX.ValvaRia.Data.EF.PROJUX)items[0]);
                }
                else
                {
                    // The values path ignores items[0] apart from the type test, unboxes items[1]
                    // and items[2] as Guid and items[3] as Boolean. For example, items = { x, g1,
                    // g2, true } calls NewProjectUX(g1, g2, true). Unboxing needs the exact boxed
                    // type, so an int where a Boolean is expected throws InvalidCastException, and
                    // a null in a Guid slot throws NullReferenceException.
                    return NewProjectUX((Guid)items[1], (Guid)items[2], (Boolean)items[3]);
                }
            }

            if (T.Equals(typeof(TORLATIX.ValvaRia.Business.HostDir)))
            {
                if (items[0].GetType().Equals(typeof(TORLATIX.ValvaRia.Data.EF.HOSTDIR)))
                {
                    return NewHostDir((TORLATIX.ValvaRia.Data.EF.HOSTDIR)items[0]);
                }
                else
                {
                    return null;
                }
            }

            if (T.Equals(typeof(TORLATIX.ValvaRia.Business.HostUX)))
            {
                if (items[0].GetType().Equals(typeof(TORLATIX.ValvaRia.Data.EF.HOSTUX)))
                {
                    return NewHostUX((TORLATIX.ValvaRia.Data.EF.HOSTUX)items[0]);
                }
                else
                {
                    // HostUX has the same three-value shape as ProjectUX, so items needs at least
                    // four elements on this path.
                    return NewHostUX((Guid)items[1], (Guid)items[2], (Boolean)items[3]);
                }
            }

            if (T.Equals(typeof(TORLATIX.ValvaRia.Business.MetaDir)))
            {
                if (items[0].GetType().Equals(typeof(TORLATIX.ValvaRia.Data.EF.METADIR)))
                {
                    return NewMetaDir((TORLATIX.ValvaRia.Data.EF.METADIR)items[0]);
                }
                else
                {
                    return null;
                }
            }

            if (T.Equals(typeof(TORLATIX.ValvaRia.Business.MetaUX)))
            {
                if (items[0].GetType().Equals(typeof(TORLATIX.ValvaRia.Data.EF.METAUX)))
                {
                    return NewMetaUX((TORLATIX.ValvaRia.Data.EF.METAUX)items[0]);
                }
                else
                {
                    // MetaUX reads the same Guid, Guid, Boolean sequence from items[1] to
                    // items[3].
                    return NewMetaUX((Guid)items[1], (Guid)items[2], (Boolean)items[3]);
                }
            }

            if (T.Equals(typeof(TORLATIX.ValvaRia.Business.CatalogDir)))
            {
                if (items[0].GetType().Equals(typeof(TORLATIX.ValvaRia.Data.EF.CATDIR)))
                {
                    return NewCatalogDir((TORLATIX.ValvaRia.Data.EF.CATDIR)items[0]);
                }
                else
                {
                    return null;
                }
            }

            if (T.Equals(typeof(TORLATIX.ValvaRia.Business.CatalogUX)))
            {
                if (items[0].GetType().Equals(typeof(TORLATIX.ValvaRia.Data.EF.CATUX)))
                {
                    return NewCatalogUX((TORLATIX.ValvaRia.Data.EF.CATUX)items[0]);
                }
                else
                {
                    // CatalogUX also uses the Guid, Guid, Boolean sequence. It is the last of the
                    // UX types that can be built from values.
                    return NewCatalogUX((Guid)items[1], (Guid)items[2], (Boolean)items[3]);
                }
            }
            if (T.Equals(typeof(TORLATIX.ValvaRia.Business.TableDir)))
            {
                if (items[0].GetType().Equals(typeof(TORLATIX.ValvaRia.Data.EF.TABLEDIR)))
                {
                    return NewTableDir((TORLATIX.ValvaRia.Data.EF.TABLEDIR)items[0]);
                }
                else
                {
                    // TableDir, like the Dir types above, can only be created by wrapping an
                    // existing TABLEDIR entity.
                    return null;
                }
            }
            if (T.Equals(typeof(TORLATIX.ValvaRia.Business.UserGroup)))
            {
                if (items[0].GetType().Equals(typeof(TORLATIX.ValvaRia.Data.EF.UGROUP)))
                {
                    return NewUserGroup((TORLATIX.ValvaRia.Data.EF.UGROUP)items[0]);
                }
                else
                {
                    return null;
                }
            }
            if (T.Equals(typeof(TORLATIX.ValvaRia.Business.User)))
            {
                if (items[0].GetType().Equals(typeof(TORLATIX.ValvaRia.Data.EF.USER)))
                {
                    return NewUser((TORLATIX.ValvaRia.Data.EF.USER)items[0]);
                }
                else
                {
                    // User reads five values: strings from items[1] to items[3], a Guid at
                    // items[4] and a Boolean at items[5], so items needs at least six elements.
                    // The string casts accept null, but the Guid and Boolean slots do not.
                    return NewUser((String)items[1], (String)items[2], (String)items[3], (Guid)items[4], (Boolean)items[5]);
                }
            }
            if (T.Equals(typeof(TORLATIX.ValvaRia.Business._Program)))
            {
                if (items[0].GetType().Equals(typeof(TORLATIX.ValvaRia.Data.EF.PROGRAM)))
                {
                    return NewProgram((TORLATIX.ValvaRia.Data.EF.PROGRAM)items[0]);
                }
                else
                {
                    return null;
                }
            }
            if (T.Equals(typeof(TORLATIX.ValvaRia.Business.ProgView)))
            {
                if (items[0].GetType().Equals(typeof(TORLATIX.ValvaRia.Data.EF.PROGVIEW)))
                {
                    return NewProgView((TORLATIX.ValvaRia.Data.EF.PROGVIEW)items[0]);
                }
                else
                {
                    // ProgView reads two strings, a Guid and a Boolean from items[1] to items[4],
                    // so items needs at least five elements.
                    return NewProgView((String)items[1], (String)items[2], (Guid)items[3], (Boolean)items[4]);
                }
            }
            if (T.Equals(typeof(TORLATIX.ValvaRia.Business._Type)))
            {
                if (items[0].GetType().Equals(typeof(TORLATIX.ValvaRia.Data.EF.TYPE)))
                {
                    return NewType((TORLATIX.ValvaRia.Data.EF.TYPE)items[0]);
                }
                else
                {
                    return null;
                }
            }

            if (T.Equals(typeof(TORLATIX.ValvaRia.Business.Initialize)))
            {
                if (items[0].GetType().Equals(typeof(TORLATIX.ValvaRia.Data.EF.INI)))
                {
                    return NewInitialize((TORLATIX.ValvaRia.Data.EF.INI)items[0]);
                }
                else
                {
                    // The Nullable<Guid> slots accept either a boxed Guid or null. A null in
                    // items[3] or items[4] reaches NewInitialize as an absent value instead of
                    // throwing, unlike the plain Guid slots in other branches.
                    return NewInitialize((String)items[1], (String)items[2], (Nullable<Guid>)items[3], (Nullable<Guid>)items[4], (Boolean)items[5]);
                }
            }
            if (T.Equals(typeof(TORLATIX.ValvaRia.Business.Language)))
            {
                if (items[0].GetType().Equals(typeof(TORLATIX.ValvaRia.Data.EF.LANG)))
                {
                    return NewLanguage((TORLATIX.ValvaRia.Data.EF.LANG)items[0]);
                }
                else
                {
                    // Language reads three strings, two nullable Guids and a Boolean from items[1]
                    // to items[6], so items needs at least seven elements.
                    return NewLanguage((String)items[1], (String)items[2], (String)items[3], (Nullable<Guid>)items[4], (Nullable<Guid>)items[5], (Boolean)items[6]);
                }
            }
            if (T.Equals(typeof(TORLATIX.ValvaRia.Business.CryptoRule)))
            {
                if (items[0].GetType().Equals(typeof(TORLATIX.ValvaRia.Data.EF.CR)))
                {
                    return NewCryptoRule((TORLATIX.ValvaRia.Data.EF.CR)items[0]);
                }
                else
                {
                    // CryptoRule reads two strings, a Guid and a Boolean in item order from
                    // items[1] to items[4].
                    return NewCryptoRule((String)items[1], (String)items[2], (Guid)items[3], (Boolean)items[4]);
                }
            }
            if (T.Equals(typeof(TORLATIX.ValvaRia.Business.SysDAT)))
            {
                if (items[0].GetType().Equals(typeof(TORLATIX.ValvaRia.Data.EF.SYSDAT)))
                {
                    return NewSysDAT((TORLATIX.ValvaRia.Data.EF.SYSDAT)items[0]);
                }
                else
                {
                    return null;
                }
            }
            if (T.Equals(typeof(TORLATIX.ValvaRia.Business.SysTemplate)))
            {
                if (items[0].GetType().Equals(typeof(TORLATIX.ValvaRia.Data.EF.SYSTPL)))
                {
                    return NewSysTemplate((TORLATIX.ValvaRia.Data.EF.SYSTPL)items[0]);
                }
                else
                {
                    return null;
                }
            }
            if (T.Equals(typeof(TORLATIX.ValvaRia.Business.SysVariant)))
            {
                if (items[0].GetType().Equals(typeof(TORLATIX.ValvaRia.Data.EF.SYSVAR)))
                {
                    return NewSysVariant((TORLATIX.ValvaRia.Data.EF.SYSVAR)items[0]);
                }
                else
                {
                    // SysVariant is the only branch that does not take its arguments in item
                    // order. items[3] (Guid) goes first, then items[1] and items[2] as strings and
                    // items[4] as Boolean. With items = { x, "a", "b", g, true }, the call is
                    // NewSysVariant(g, "a", "b", true).
                    return NewSysVariant((Guid)items[3], (String)items[1], (String)items[2], (Boolean)items[4]);
                }
            }
            if (T.Equals(typeof(TORLATIX.ValvaRia.Business.SysClass)))
            {
                if (items[0].GetType().Equals(typeof(TORLATIX.ValvaRia.Data.EF.SYSCLASS)))
                {
                    return NewSysClass((TORLATIX.ValvaRia.Data.EF.SYSCLASS)items[0]);
                }
                else
                {
                    // items[3] must be a boxed decimal. A boxed int or double in that slot throws
                    // InvalidCastException even though the number could convert, so 1 fails where
                    // 1m succeeds.
                    return NewSysClass((String)items[1], (String)items[2], (Decimal)items[3], (Guid)items[4], (Boolean)items[5]);
                }
            }
            if (T.Equals(typeof(TORLATIX.ValvaRia.Business.SysSymbol)))
            {
                if (items[0].GetType().Equals(typeof(TORLATIX.ValvaRia.Data.EF.SYSSYMBOL)))
                {
                    return NewSysSymbol((TORLATIX.ValvaRia.Data.EF.SYSSYMBOL)items[0]);
                }
                else
                {
                    // SysSymbol reads strings from items[1] to items[3], then a Guid and a
                    // Boolean, so items needs at least six elements.
                    return NewSysSymbol((String)items[1], (String)items[2], (String)items[3], (Guid)items[4], (Boolean)items[5]);
                }
            }
            if (T.Equals(typeof(TORLATIX.ValvaRia.Business.SysColumn)))
            {
                if (items[0].GetType().Equals(typeof(TORLATIX.ValvaRia.Data.EF.SYSCOL)))
                {
                    return NewSysColumn((TORLATIX.ValvaRia.Data.EF.SYSCOL)items[0]);
                }
                else
                {
                    // SysColumn starts with a Nullable<Guid> at items[1], so that slot may hold
                    // null. It continues with two strings, two Guids and a Boolean, which needs
                    // seven elements in all.
                    return NewSysColumn((Nullable<Guid>)items[1], (String)items[2], (String)items[3], (Guid)items[4], (Guid)items[5], (Boolean)items[6]);
                }
            }
            if (T.Equals(typeof(TORLATIX.ValvaRia.Business.SysListItem)))
            {
                if (items[0].GetType().Equals(typeof(TORLATIX.ValvaRia.Data.EF.SYSLIST)))
                {
                    return NewSysListItem((TORLATIX.ValvaRia.Data.EF.SYSLIST)items[0]);
                }
                else
                {
                    // SysListItem mixes types: a string, then a Nullable<Guid> at items[2], then
                    // two strings and a Boolean. Passing the values in a different order throws
                    // InvalidCastException at the first mismatched slot.
                    return NewSysListItem((String)items[1], (Nullable<Guid>)items[2], (String)items[3], (String)items[4], (Boolean)items[5]);
                }
            }


            if (T.Equals(typeof(TORLATIX.ValvaRia.Business.VxConfig)))
            {
                if (items[0].GetType().Equals(typeof(TORLATIX.ValvaRia.Data.EF.VXCFG)))
                {
                    return NewVxConfig((TORLATIX.ValvaRia.Data.EF.VXCFG)items[0]);
                }
                else
                {
                    // VxConfig and the Vx types after it have no values path, so a first item that
                    // is not the paired entity gives null.
                    return null;
                }
            }
            if (T.Equals(typeof(TORLATIX.ValvaRia.Business.VxDataType)))
            {
                if (items[0].GetType().Equals(typeof(TORLATIX.ValvaRia.Data.EF.VXDT)))
                {
                    return NewVxDataType((TORLATIX.ValvaRia.Data.EF.VXDT)items[0]);
                }
                else
                {
                    return null;
                }
            }
            if (T.Equals(typeof(TORLATIX.ValvaRia.Business.VxTable)))
            {
                if (items[0].GetType().Equals(typeof(TORLATIX.ValvaRia.Data.EF.VXTABLE)))
                {
                    return NewVxTable((TORLATIX.ValvaRia.Data.EF.VXTABLE)items[0]);
                }
                else
                {
                    return null;
                }
            }
            if (T.Equals(typeof(TORLATIX.ValvaRia.Business.VxColumn)))
            {
                if (items[0].GetType().Equals(typeof(TORLATIX.ValvaRia.Data.EF.VXCOLUMN)))
                {
                    return NewVxColumn((TORLATIX.ValvaRia.Data.EF.VXCOLUMN)items[0]);
                }
                else
                {
                    return null;
                }
            }
            if (T.Equals(typeof(TORLATIX.ValvaRia.Business.VxConstraint)))
            {
                if (items[0].GetType().Equals(typeof(TORLATIX.ValvaRia.Data.EF.VXCONSTRAINT)))
                {
                    return NewVxConstraint((TORLATIX.ValvaRia.Data.EF.VXCONSTRAINT)items[0]);
                }
                else
                {
                    return null;
                }
            }
            if (T.Equals(typeof(TORLATIX.ValvaRia.Business.VxVersion)))
            {
                if (items[0].GetType().Equals(typeof(TORLATIX.ValvaRia.Data.EF.VXVERSION)))
                {
                    return NewVxVersion((TORLATIX.ValvaRia.Data.EF.VXVERSION)items[0]);
                }
                else
                {
                    return null;
                }
            }

            if (T.Equals(typeof(TORLATIX.ValvaRia.Business.SysVers)))
            {
                if (items[0].GetType().Equals(typeof(TORLATIX.ValvaRia.Data.EF.SYSVER)))
                {
                    // SysVers, like the Vx types, can only be wrapped from an existing SYSVER
                    // entity.
                    return NewSysVers((TORLATIX.ValvaRia.Data.EF.SYSVER)items[0]);
                }
                else
                {
                    return null;
                }
            }

			// This is reached only when T matches none of the types tested above. items is never
			// read in that case, so an empty or null-filled array does not throw here.
			return null;
        }
    }
}
